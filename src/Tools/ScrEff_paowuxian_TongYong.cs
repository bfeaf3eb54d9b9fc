/*
 * Throws the object on a gravity arc toward a jittered target's x and z, ending at height 1.5, and
 * destroys the whole GameObject shortly after launch. 设置落脚点坐标 must run before the first
 * FixedUpdate, because the launch velocity is computed only while dTime is still 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScrEff_paowuxian_TongYong : MonoBehaviour
{
    public float jianTime = 3f; //所要的时间
    Vector3 jianSpeed;
    public float 重力 = -10f; //弹道的弧度高低

    float dTime = 0; //落体时间
    Vector3 Gravity; //重力
    public int oder;
    Vector3 目标Pos;
    //记录上次位置        
    Vector3 ls_记录上一次transfrom位置;
    //记录旋转时间
    float ls_time;
    //记录开始时间
    float ls_开始时间;

    void Start()
    {
        float ls_speed = ZendaNix.Utils.GetR(1f, 1.25f);
        // A random factor from 1 to 1.25 shortens the flight and also sets the lifetime: 1.0 gives
        // about 0.35 s and 1.25 about 0.44 s.
        jianTime /= ls_speed;
        Invoke("删除自己",ls_speed/ 2.857f);
    }
    public void 删除自己()
    {
        Destroy(this.gameObject);
    }
    void FixedUpdate()
    {
        //计算初速度
        if (dTime == 0) this.jianSpeed = new Vector3(
        (目标Pos.x - this.transform.position.x) / jianTime,
        (1.5f - this.transform.position.y) / jianTime - 0.5f * this.重力 * jianTime,
         (目标Pos.z - this.transform.position.z) / jianTime);
        //更新箭的状态
        Gravity.y = 重力 * (dTime += Time.fixedDeltaTime); //v=gt
        //更新箭的位置
        this.transform.Translate(jianSpeed * Time.fixedDeltaTime, Space.World);
       //落体
        this.transform.Translate(Gravity * Time.fixedDeltaTime, Space.World);
      
        this.transform.LookAt(目标Pos);
    }
    /// <summary>
    /// Waits 0.2 seconds, then hands the GameObject to ScrPoolManger's pool.
    /// </summary>
    IEnumerator 把箭放回原处并延迟1秒再放进池子里()
    {      
        yield return new WaitForSeconds(0.2f);
        ScrPoolManger.instance.JoinPool(gameObject);
    }
    public void 设置落脚点坐标(Vector3 vector3)
    {
        // Each axis gets its own independent offset of up to ±1.5.
        目标Pos.x = vector3.x + ZendaNix.Utils.GetR(-1.5f, 1.5f);
        目标Pos.y = vector3.y + ZendaNix.Utils.GetR(-1.5f, 1.5f);
        目标Pos.z = vector3.z + ZendaNix.Utils.GetR(-1.5f, 1.5f);
    }
}
