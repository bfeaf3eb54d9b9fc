/// <summary>
/// 弹窗的字号 (GameManager.OpenMessageBox 的 sizi)
/// </summary>
public static class TipsEnum
{
    public const int 活动商品 = 40;
}
