namespace GameEnum
{
    /// <summary>
    /// 刷波类型 (ScrEnemyCreateCC.自动组装生成敌人 的 cType)
    /// </summary>
    public static class BtnState
    {
        //GoBoss
        public const int 加速1 = 1;
    }
}
