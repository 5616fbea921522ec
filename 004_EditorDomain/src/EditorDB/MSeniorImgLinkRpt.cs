using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 报告数据
    /// </summary>
    public class MSeniorImgLinkRpt : JW_SeniorImgLinkRpt
    {
    }
}
