/*
 * Static integer counts, one per button, with their starting values; no behaviour is attached
 * here.
 */
using UnityEngine;
using UnityEngine.UI;
public class RedPotManger
{
    public static int shopBtnNum = 1;
    public static int marketBtnNum = 2;
    public static int fubenBtnNum = 1;
    public static int pvpBtnNum = 1;
    public static int rankBtnNum = 2;
    public static int activityBtnNum = 1;
    public static int cjgBtnNum = 2;
}
