/*
 * Holds one saved combination: a server id, its btnType state, ordered CjgSample slots with item
 * id and flags, and the result of comparing them with server items.
 */
using System.Collections.Generic;

public class CjgSample
{
    public bool isHave = false;
    public bool suo;
    public bool isZJ = false;
    public int iteam;
}

public class MyCjgSampleGroup
{
    public long indexID;//自增 ID
    public BtnType btnType;
    public List<CjgSample> cjgSamples = new List<CjgSample>();
    public CheckSampleResul sampleResult = new CheckSampleResul() { isZJ = false, isGet = false, indexList = new List<int>()};
}

public class CheckSampleResul
{
    public bool isZJ = false;
    public  bool isGet= false ;
    public List<int> indexList = new List<int>();
}
