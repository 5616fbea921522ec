using System.Collections.Generic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 关键词 批量增加/删除追踪参数 (the calls of BatchTrackPara and TrackParaTasks): the computer and
    /// mobile visit addresses (TrackParaEdit).
    /// </summary>
    public partial class BKeyword
    {
        public static bool KeywordAddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_Keyword.TableName, EDataType.Keyword, new Dictionary<string, string> { { nameof(MKeyword.VisitUrl), TrackParaEdit.Para(aKey, 1) }, { nameof(MKeyword.MobileVisitUrl), TrackParaEdit.Para(aKey, 2) } }, true);
        }

        public static bool KeywordDelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_Keyword.TableName, EDataType.Keyword, new Dictionary<string, string> { { nameof(MKeyword.VisitUrl), null }, { nameof(MKeyword.MobileVisitUrl), null } }, false);
        }
    }
}
