namespace GameMessage.SendMsgByClient
{
    /// <summary>
    /// 星回潜塔的功效类型 (XHQTower.TrType)
    /// </summary>
    public enum XHQEfficacyType
    {
        /// <summary>
        /// Matches TrType 2, which the build panel assigns to XHQArrowTr1 towers.
        /// </summary>
        减速度 = 2
    }
}
