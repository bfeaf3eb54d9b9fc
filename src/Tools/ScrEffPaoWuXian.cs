/*
 * Flies the object along a gravity arc toward x = 0, z = 0, ending at height 1.5 after jianTime
 * seconds. It starts only once the ZendaNix.Utils timer keyed by "BiaoYanYuLiuTime" plus the
 * object's name reports zero or less. FixedUpdate then steps the motion each physics tick until
 * the object is at or below 0.5, and Update removes this component once it is below 0.55.
 */
using UnityEngine;

public class ScrEffPaoWuXian : MonoBehaviour
{
    public float jianTime = 3f; //所要的时间
    Vector3 jianSpeed;
    public float 重力 = -10f; //弹道的弧度高低

    float dTime = 0; //落体时间
    Vector3 Gravity; //重力
    const int timeSpanMs = 200;
    int nextSendTickCount = System.Environment.TickCount;
    float BiaoYanYuLiuTime = 0.4f;//表演剩余时间百分比 
    bool BiaoYanStar = false;

    void Update()
    {
        if (System.Environment.TickCount <= this.nextSendTickCount)
        {
            return;
        }

        if ((this.transform.position.y >= 0.55f))
        {
            return;
        }
        // Destroy(this) removes only this script, so the object stays where it stopped.
        Destroy(this);
        nextSendTickCount = System.Environment.TickCount + timeSpanMs;
    }

    void FixedUpdate()
    {
        if(!BiaoYanStar)
        {
            if (ZendaNix.Utils.GetTimeDicByKey("BiaoYanYuLiuTime" + gameObject.name, BiaoYanYuLiuTime, "剩余时间百分比") <= 0.0f)
            {
                // This runs once. x and z cover the distance to zero in jianTime, and y adds
                // -0.5·g·T so gravity brings it to 1.5 at T. For example, y = 0, T = 3 and g = -10
                // give vy = 0.5 + 15 = 15.5.
                BiaoYanStar = true;
                ZendaNix.Utils.GetTimeDicByKey("BiaoYanYuLiuTime" + gameObject.name, BiaoYanYuLiuTime, "删除key");
                //计算初速度
                this.jianSpeed = new Vector3(
                -this.transform.position.x / jianTime,
                (1.5f - this.transform.position.y) / jianTime - 0.5f * this.重力 * jianTime,
                 -this.transform.position.z / jianTime);
            }
            else
            {
                return;
            }
        }
        if(this.transform.position.y <= 0.5f)
        {
            return;
        }
        //更新箭的状态
        Gravity.y = 重力 * (dTime += Time.fixedDeltaTime); //v=gt
        //更新箭的位置
        this.transform.Translate(jianSpeed * Time.fixedDeltaTime);
        //落体
        this.transform.Translate(Gravity * Time.fixedDeltaTime);
    }
}
