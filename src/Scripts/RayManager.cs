/*
 * Selects towers by click. Each frame it first raycasts the UI through the GraphicRaycaster on
 * this object and stops when any graphic lies under the pointer. Otherwise, on left-button
 * release, it casts a physics ray from the main camera up to 1000 units and passes a hit tagged
 * "Tower" whose name also contains "Tower" to the right panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;

public class RayManager : MonoBehaviour
{
    public EventSystem eventSystem;  
	GraphicRaycaster RaycastInCanvas;
	void Start()
	{
		RaycastInCanvas=gameObject.GetComponent<GraphicRaycaster>();
	}
	void Update()
	{
		if(CheckGuiRaycastObjects())return;//UGUI拦截
		if(Input.GetMouseButtonUp(0))
		{
			Vector3 v3Input = Input.mousePosition;
			RaycastHit objHit;
			if(Camera.main&&Physics.Raycast(Camera.main.ScreenPointToRay(v3Input), out objHit,1000))
			{
				if( objHit.transform.gameObject.name.Contains("Tower")&&
                    objHit.transform.gameObject.CompareTag("Tower"))
                {
					ScrUIRightPanle.Instance.OnTrClick(objHit.transform);
				}
			}
		}
	}
	
	//是否点击UI
	public bool CheckGuiRaycastObjects()
	{
		// Both positions take the current mouse position, so the check runs every frame, not only
		// on clicks.
		PointerEventData eventData = new PointerEventData(eventSystem) { pressPosition = Input.mousePosition, position = Input.mousePosition };
		List<RaycastResult> list = new List<RaycastResult>();
		RaycastInCanvas.Raycast(eventData, list);
		return list.Count > 0;
	}
}
