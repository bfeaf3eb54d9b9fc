/*
 * Plain data record of five fields with no behavior.
 */
using System.Collections.Generic;

public class VipSample
{
    public int lv;
    public int timeScale;
    public int DHQCoast;
    public int NextCoast;
    public List<string> vipInfo;

}
