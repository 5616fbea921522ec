using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Editor.Util;
using PRIVONEX.MainSDK.V2.DataManage.RPTSqlJson;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 本地结构体记录
    /// </summary>
    public class MLinksRpt : JW_LinksRpt
    {

    }
}
