/*
 * Moves the object in a straight line at constant speed toward a set point, turning to face it
 * each physics tick. The script removes itself once the object is within 0.3 units.
 */
using UnityEngine;

public class ScrEff_sheji : MonoBehaviour
{
    public float jianTime = 3f; //所要的时间
    Vector3 jianSpeed;
    Vector3 目标pos;

    const int timeSpanMs = 200;
    int nextSendTickCount = System.Environment.TickCount;
    void Update()
    {
        if (System.Environment.TickCount <= this.nextSendTickCount)
        {
            return;
        }
        if (Vector3.Distance(目标pos, transform.position) > 0.3f)
        {
            return;
        }
        Destroy(this);
        nextSendTickCount = System.Environment.TickCount + timeSpanMs;
    }
    void FixedUpdate()
    {
        transform.LookAt(目标pos);
        transform.Translate(jianSpeed * Time.fixedDeltaTime, Space.World);
    }
    public void 设置落脚点坐标(Vector3 vector3)
    {
        目标pos.x = vector3.x;
        目标pos.y = vector3.y;
        目标pos.z = vector3.z;
        // Velocity is taken from the current position, so the object must already be placed; the
        // trip then lasts jianTime seconds.
        jianSpeed = (目标pos - transform.position) / jianTime;
    }
}
