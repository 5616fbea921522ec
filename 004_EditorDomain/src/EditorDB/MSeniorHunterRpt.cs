using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 报告数据
    /// </summary>
    public class MSeniorHunterRpt : JW_SeniorHunterRpt
    {
    }
}
