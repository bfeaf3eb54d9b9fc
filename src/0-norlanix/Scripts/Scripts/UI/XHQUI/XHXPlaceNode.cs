/*
 * Makes a placement cube clickable: until ChangeState marks it built, a click opens
 * TownerSelectBuildPanel and passes it this cube and its local position, while ChoseChange and
 * IntState tint the cube per tower type or back to white.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class XHXCubeClickEvent : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
	private bool isBuild;

	private void Start()
	{
		isBuild = false;
	}

	public void ChangeState(bool tog)
	{
		isBuild = tog;
	}

	public void ChoseChange(TowerType type)
	{
		// Renderer.materials returns per-renderer instances, so the tint changes only this cube.
		Material material = transform.GetComponent<MeshRenderer>().materials[0];
		switch (type)
		{
			case TowerType.太阳塔:
				material.color = Color.green;
				break;
			case TowerType.魔法塔:
				material.color = Color.blue;
				break;
			case TowerType.弓箭塔:
				material.color = Color.red;
				break;
			case TowerType.大炮塔:
				material.color = Color.gray;
				break;
		}
	}

	public void IntState()
	{
		transform.GetComponent<MeshRenderer>().materials[0].color = Color.white;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		print("点击了：：" + base.name);
		if (!isBuild)
		{
			TownerSelectBuildPanel.Instance.PanelShowToggle(true);
			TownerSelectBuildPanel.Instance.GetMapInfo(base.transform.localPosition, this);
			TownerSelectBuildPanel.Instance.ChangeTransform();
		}
	}
}
