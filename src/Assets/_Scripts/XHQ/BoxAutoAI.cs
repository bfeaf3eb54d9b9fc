/*
 * Moves this object toward the scene object named ArrowTower_ and removes it on arrival. Movement
 * starts 3 seconds after Start; each frame the object faces the target and advances 1000 units per
 * second, and it is destroyed once within 100 units.
 */
using UnityEngine;

public class BoxAutoAI : MonoBehaviour
{
    private Transform target;
    private bool toggle;
    private void Start()
    {
        target = GameObject.Find("ArrowTower_").transform;
        Invoke("ToggleChange",3);
    }

    private void Update()
    {
        if (toggle)
        {
            AutoRecycleBox();
        }
    }

    private void ToggleChange()
    {
        toggle = true;
    }

    private void AutoRecycleBox()
    {
        if (Vector3.Distance(this.transform.position, target.position)<=100)
        {
            Destroy(this.gameObject);
            return;
        }
        this.transform.LookAt(target);
        this.transform.Translate(Vector3.forward* Time.deltaTime*1000);
    }
}
