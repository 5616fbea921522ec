namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 审核状态的显示颜色（V...OnlineStatusColor）：有效为黑色，其他状态为红色
    /// </summary>
    public enum EOnlineStatusColor
    {
        Black = 0,
        Red = 1
    }
}
