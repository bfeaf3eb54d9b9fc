/*
 * Arrow fired by one tower at rival ScrTower2CC towers, reused through ScrPoolManger.
 * SetJian所有属性_新建 takes the target, the candidate tower list and the shooter, biases the aim toward
 * the shooter, picks flight time, gravity and scatter by distance, and computes the launch
 * velocity. FixedUpdate flies, grows and turns the arrow. Once the arrow lands below 0.55, Update
 * hits the nearest living tower within 3 units, removes its bulletPool_work entry, starts the
 * landing animation and pools the arrow three seconds later.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScrEffjianCC_2 : MonoBehaviour
{
    private float jianTime; //所要的时间
    private Vector3 jianSpeed;
    private Vector3 enemyPos;
    private float bombRG;
    private Animator _animator;
    private float Atk;
    private float dTime = 0; //落体时间
    private Vector3 Gravity; //重力
    private float c敌人_我的距离;
    private float 精准度 = 2; //随机范围
    private float 重力 = -10f; //弹道的弧度高低
    private int 箭已经执行过了的阀 = 0;//如果箭反复进出，会造成数据混乱，所以有这个东西
    private int Family;
    private List<ScrTower2CC> EyTrList = new List<ScrTower2CC>();
    private float ls_float;
    private ScrTower2CC ScrTower2CC本体;
    //记录上次位置        
    private Vector3 ls_记录上一次transfrom位置;
    //记录旋转时间
    private float ls_time;
    //记录开始时间
    private float ls_开始时间;
    private int nextSendTickCount = System.Environment.TickCount;
    const int timeSpanMs = 200;

    void Awake()
    {
        // Needs a child named eff_jian that carries an Animator.
        _animator = transform.Find("eff_jian").GetComponent<Animator>();
        transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        ls_float = ZendaNix.Utils.GetR(0.7f, 1.3f);
    }
    void OnEnable()
    {
        箭已经执行过了的阀 = 0;

    }
    void Update()
    {
        if (System.Environment.TickCount <= this.nextSendTickCount)
        {
            return;
        }

        if(箭已经执行过了的阀==1)
        {
            return;
        }
        if ((this.transform.position.y >= 0.55f))
        {
            return;
        }
        if (EyTrList.Count >= 1)
        {
            // Picks the closest tower whose Trdf.HpCur is above 0; because the test is <=, a later
            // tower at equal distance wins.
            float ls_dis = 100000000000;
            int ls_eNumber = 0;
            for (int ls_i = 0; ls_i < EyTrList.Count; ls_i++)
            {
                if (EyTrList[ls_i].Trdf.HpCur <= 0)
                {
                    continue;
                }
                float ls_dis2 = Vector3.Distance (EyTrList[ls_i].transform.position, transform.position);
                if(ls_dis2 <= ls_dis)
                {
                    ls_dis = ls_dis2;
                    ls_eNumber = ls_i;
                }
            }
            if (Vector3.Distance(EyTrList[ls_eNumber].transform.position, transform.position) < bombRG)
            {
                // Damage goes through OOSetHpCur, passing the firing tower.
                EyTrList[ls_eNumber].transform.GetComponent<ScrTower2CC>().OOSetHpCur(ScrTower2CC本体);
            }
        }
        for (int i = 0; i < ScrTrManageCC.Instance.bulletPool_work.Count; i++)
        {
            if(gameObject.name == i + "")
            {
                ScrTrManageCC.Instance.bulletPool_work.RemoveAt(i);
                break;
            }
        }
        // Latched so the landing runs once per activation; OnEnable clears it when the arrow is
        // reused.
        箭已经执行过了的阀 = 1;
        _animator.enabled = true;
        Invoke("WaitForSecond", 3);
        nextSendTickCount = System.Environment.TickCount + timeSpanMs;
    }
    private void WaitForSecond()
    {
        _animator.enabled = false;
        transform.position = new Vector3(1.1f, 1.55f, 0.2f);
        ScrPoolManger.instance.JoinPool(gameObject);
    }
    void FixedUpdate()
    {
        if (this.transform.position.y <= 0.5f)//小于这个值的时候就不要再执着于飞行了，赶快结束运动，看着恶心
        {
            return;
        }
        //更新箭的状态
        Gravity.y = 重力 * (dTime += Time.fixedDeltaTime); //v=gt
        //更新箭的位置
        this.transform.Translate(jianSpeed * Time.fixedDeltaTime, Space.World);
        //落体
        this.transform.Translate(Gravity * Time.fixedDeltaTime, Space.World);
        if (transform.localScale.x <= ls_float)
        {
            transform.localScale += new Vector3(0.04f, 0.04f, 0.04f);
        }

        ls_time += Time.fixedDeltaTime;
        ls_开始时间 += Time.fixedDeltaTime;

        if (ls_time >= 0.05f)
        {
            ls_time = 0;
            ls_记录上一次transfrom位置 = transform.position;
        }

        // Facing uses the position sampled every 0.05 s, with the same rules as ScrEffjianCC.
        if (ls_记录上一次transfrom位置.y >= 1.75f)
        {
            transform.LookAt(ls_记录上一次transfrom位置);
        }
        else if (ls_开始时间 <= 0.3f)
        {
            transform.LookAt(new Vector3(1.1f, 1.55f, 0.2f));
        }
    }





    public void SetJian所有属性_新建(Transform cEnemypos, List<ScrTower2CC> ls_TrCC, ScrTower2CC scrTower2CC)
    {
        // Horizontal offset from target to shooter. A sixth of it shifts the aim toward the
        // shooter: with the shooter at x = 12 and the target at x = 0, the aim moves to x = 2.
        float ls_Tr = scrTower2CC.transform.position.x - cEnemypos.position.x;
        ScrTower2CC本体 = scrTower2CC;
        Family = scrTower2CC.Trdf.Family;
        // Keeps the caller's list itself, so changes made to it before landing are seen when
        // picking the tower to hit.
        EyTrList = ls_TrCC;
        Atk = scrTower2CC.Trdf.AtkAA;
        bombRG = 3f;
        enemyPos = cEnemypos.position + new Vector3(ls_Tr / 6, 0, 0);
        c敌人_我的距离 = Vector3.Distance(transform.position, enemyPos);
        // Same distance bands as ScrEffjianCC: up to 5, 10, 15 and beyond, with scatter 1, 2.5, 4
        // and 6, base time 0.5, 1, 2 and 3 with jitter, and gravity -90, -30, -10 and -5.
        if (c敌人_我的距离 <= 5)
        {
            精准度 = 1;
            jianTime = 0.5f + ZendaNix.Utils.GetR(-0.2f, 0.2f);
            重力 = -90f;
        }
        else if (c敌人_我的距离 <= 10)
        {
            精准度 = 2.5f;
            jianTime = 1 + ZendaNix.Utils.GetR(-0.3f, 0.3f);
            重力 = -30f;
        }
        else if (c敌人_我的距离 <= 15)
        {
            精准度 = 4;
            jianTime = 2 + ZendaNix.Utils.GetR(-0.5f, 0.5f);
            重力 = -10f;
        }
        else
        {
            精准度 = 6;
            jianTime = 3 + ZendaNix.Utils.GetR(-1f, 1f);
            重力 = -5f;
        }
        //加入随机
        enemyPos += new Vector3(ZendaNix.Utils.GetR(-精准度, 精准度), 0, ZendaNix.Utils.GetR(-精准度, 精准度));

        //计算初速度
        this.jianSpeed = new Vector3(
            (enemyPos.x - this.transform.position.x) / jianTime,
            (enemyPos.y - this.transform.position.y) / jianTime - 0.5f * this.重力 * jianTime,
             (enemyPos.z - this.transform.position.z) / jianTime);
        // Clears fall state left from this pooled arrow's previous flight.
        Gravity = Vector3.zero;
        dTime = 0;
    }
}
