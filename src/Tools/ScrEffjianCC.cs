/*
 * Arrow projectile reused through ScrPoolManger's pool. SetJian所有属性_新建 picks the visual variant
 * and, by distance, the flight time, gravity and scatter, then computes the launch velocity.
 * FixedUpdate integrates the arc, grows the arrow and turns it. Once the arrow is below 0.55,
 * Update damages the nearest enemy within bombRG, removes the entry whose index matches the
 * arrow's name from bulletPool_work, plays the landing animation and schedules WaitForSecond,
 * which parks the arrow and returns it to the pool. OnEnable clears the landed flag so a reused
 * arrow can land again.
 */
using UnityEngine;

public class ScrEffjianCC : MonoBehaviour
{
    private float jianTime; //所要的时间
    private Vector3 jianSpeed;
    private Vector3 direction;
    private Vector3 enemyPos;
    private float bombRG;
    public int 箭的类型;
    public Animator _animator_默认箭;
    public int TrId = 2;// 英雄 1, 塔 2, 金币 3 龙 4 翅膀 5
    private float dTime = 0; //落体时间
    private Vector3 Gravity; //重力
    private float c敌人_我的距离;
    private float 精准度 = 2; //随机范围
    private float 重力 = -10f; //弹道的弧度高低
    /// <summary>
    /// Delay before a landed arrow is pooled; it is set to 0 after a hit so the arrow is pooled
    /// right away.
    /// </summary>
    private float 箭消失的时间 = 3f;//地上的箭消失的时间
    /// <summary>
    /// Interval between the position samples used to aim the arrow; raised to 0.15 when
    /// DF.Eff_弓箭高渲染 is off.
    /// </summary>
    private float 弓箭变动时间范围 = 0.05f;
    private int 箭已经执行过了的阀 = 0;//如果箭反复进出，会造成数据混乱，所以有这个东西

    private ScrEnemyManageCC enemyManager;
    private ScrTowerCC target;
    //记录上次位置        
    private Vector3 ls_记录上一次transfrom位置;
    //记录旋转时间
    private float ls_time;
    //记录开始时间
    private float ls_开始时间;

    public GameObject[] 弓箭类型的数组;
    private float ls_float;

    private int nextSendTickCount = System.Environment.TickCount;
    const int timeSpanMs = 200;

    void Awake()
    {
        this.enemyManager = ScrEnemyManageCC.Instance;
        transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        // Target scale from 0.7 to 1.3. FixedUpdate grows the arrow from 0.1 by 0.04 per tick, so
        // passing 1.0 takes 23 ticks.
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
        if (enemyManager.AllEnemys.Count >= 1)
        {
            // Sorts the shared AllEnemys list in place by distance to this arrow, so index 0 is
            // the nearest enemy; only that one can be hit.
            enemyManager.AllEnemys.Sort((ScrEnemy_1CC a, ScrEnemy_1CC b) => 
            {
                return
                        (Vector3.Distance(a.transform.position, transform.position).CompareTo
                        (Vector3.Distance(b.transform.position, transform.position)));
            });
            if (Vector3.Distance(enemyManager.AllEnemys[0].transform.position, transform.position) < bombRG)
            {
                enemyManager.AllEnemys[0].transform.GetComponent<ScrEnemy_1CC>().SetHp(TrId, 1, 0);
                箭消失的时间 = 0;
            }
        }
        for (int i = 0; i < ScrTrManageCC.Instance.bulletPool_work.Count; i++)
        {
            // The arrow's name is compared with the index as text, so an arrow named "5" removes
            // entry 5.
            if(gameObject.name == i + "")
            {
                ScrTrManageCC.Instance.bulletPool_work.RemoveAt(i);
                break;
            }
        }
        // Latched before scheduling, so later Update calls skip the landing until OnEnable clears
        // the flag.
        箭已经执行过了的阀 = 1;
        _animator_默认箭.enabled = true;
        Invoke("WaitForSecond", 箭消失的时间);
        nextSendTickCount = System.Environment.TickCount + timeSpanMs;
    }
    private void WaitForSecond()
    {
        _animator_默认箭.enabled = false;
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

        if (ls_time >= 弓箭变动时间范围)
        {
            ls_time = 0;
            ls_记录上一次transfrom位置 = transform.position;
        }

        // High in flight, the arrow looks at its position sampled up to one interval ago. Below
        // that height, during the first 0.3 s, it looks at the point where WaitForSecond parks it.
        if (ls_记录上一次transfrom位置.y >= 1.75f)
        {
            transform.LookAt(ls_记录上一次transfrom位置);
        }
        else if (ls_开始时间 <= 0.3f)
        {
            transform.LookAt(new Vector3(1.1f, 1.55f, 0.2f));
        }
    }





    public void SetJian所有属性_新建(Transform cEnemypos,float cBombRG ,
        int c弓箭类型)
    {
        bombRG = cBombRG;
        TrId = 2;
        箭的类型 = c弓箭类型;
        // The chosen index must lie within 弓箭类型的数组; every other active variant is switched off.
        弓箭类型的数组[箭的类型].SetActive(true);
        for (int i = 0; i < 弓箭类型的数组.Length; i++)
        {
            if(i != 箭的类型)
            {
                if(弓箭类型的数组[i].activeInHierarchy)
                {
                    弓箭类型的数组[i].SetActive(false);
                }
            }
        }
        enemyPos = cEnemypos.position;


        c敌人_我的距离 = Vector3.Distance(transform.position, enemyPos);
        // Distance bands work as follows. Up to 5 gives scatter 1, time 0.5±0.2 and gravity -90.
        // Up to 10 gives 2.5, 1±0.3 and -30. Up to 15 gives 4, 2±0.5 and -10. Beyond that gives 6,
        // 3±1 and -5.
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
        // The velocity makes the arrow land on the scattered aim after jianTime. For example, 8
        // units away with T = 1, g = -30 and the same height gives vy = 15 and an apex 3.75 high
        // at 0.5 s. Clearing Gravity and dTime drops state left from the previous flight.
        Gravity = Vector3.zero;
        dTime = 0;
        if(!DF.Eff_弓箭高渲染)
        {
            弓箭变动时间范围 = 0.15f;
        }
    }
}
