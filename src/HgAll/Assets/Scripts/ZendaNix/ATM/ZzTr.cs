/// <summary>
/// 塔的资质 (当前值/上限)
/// </summary>
public class ZzTr
{
    /// <summary>
    /// Each stat is a current value paired with a matching Max field.
    /// </summary>
    public double Hp;
    public double HpMax;
    public double Atk;
    public double AtkMax;
    public double AtkSP;
    public double AtkSPMax;
    public double AtkRG;
    public double AtkRGMax;
}
