/*
 * Plain data holder; Award starts as an empty array, not null.
 */
using UnityEngine;

public class KacData
{
    public int KacID;
    public string Name;
    public double Price;
    public int[] Award = new int[0];
    public int Layer;
    public int CDT;
    public string introduce;
}
