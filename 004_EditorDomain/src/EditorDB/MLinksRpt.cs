using Editor.Domain.CommEnum;
using Editor.Domain.Config;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 本地结构体记录
    /// </summary>
    public class MLinksRpt : JW_LinksRpt
    {

    }
}
