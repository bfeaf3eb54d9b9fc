using System.Collections.Generic;

/// <summary>
/// HpMax is a float and cMoveSP is a long. Moving a fractional value into cMoveSP needs an explicit
/// cast, which drops the fraction.
/// </summary>
public class XHQEnemySX
{
    public int c敌人类型ID { get; set; }
    public float HpMax { get; set; }
    public long cMoveSP { get; set; }
    public int DataDie { get; set; }

}

/// <summary>
/// SkIds is null until assigned. HpMax and HpCur are float here but double in TempTowerAttr, so
/// copying back from there needs a cast.
/// </summary>
public class TrAttr
{
    public TowerType Type { get; set; }
    public int Family { get; set; }  //种族
    public float HpMax { get; set; } //当前生命值上限
    public float HpCur { get; set; } //当前生命值
    public int AtkAA { get; set; } //物理伤害
    public float AtkSP { get; set; }
    public float AtkRG { get; set; }
    public List<int> SkIds { get; set; }
    public long DataAtk { get; set; }
    public int DataDie { get; set; }

}


/// <summary>
/// Every member except Type is a double.
/// </summary>
public class TempTowerAttr
{
    public TowerType Type { get; set; }

    /// <summary>
    /// 当前生命值
    /// </summary>
    public double HpCur { get; set; }

    /// <summary>
    /// 攻击力
    /// </summary>
    public double Atk { get; set; }

    /// <summary>
    /// 特殊攻击力
    /// </summary>
    public double AtkSP { get; set; }

    /// <summary>
    /// 范围
    /// </summary>
    public double AtkRG { get; set; }

    /// <summary>
    /// 物理防御
    /// </summary>
    public double Def { get; set; }

    /// <summary>
    /// 魔法防御
    /// </summary>
    public double Mdef { get; set; }

    /// <summary>
    /// 攻击间隔
    /// </summary>
    public double AtkCD { get; set; }

    /// <summary>
    /// 当前生命值上限
    /// </summary>
    public double HpMax { get; set; }

    /// <summary>
    /// 子弹飞行速度
    /// </summary>
    public double BulletMoveSpeed { get; set; }

    /// <summary>
    /// 精准度 0~1
    /// </summary>
    public double 精准度 { get; set; }

    /// <summary>
    /// 爆炸范围
    /// </summary>
    public double BombRG { get; set; }
}
