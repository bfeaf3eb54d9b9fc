/*
 * Plain data holder for a performance type, a selected id list and a total score.
 */
using System.Collections.Generic;

public class 服务器返回跑马灯
{
    public int 表演类型;
    public List<int> 选中的idList = new List<int>();
    public int 玩家总分;
}
