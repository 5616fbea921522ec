using System.Collections.Generic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 创意 批量增加/删除追踪参数 (the calls of BatchTrackPara and TrackParaTasks): the computer and
    /// mobile visit addresses (TrackParaEdit).
    /// </summary>
    public partial class BIdea
    {
        public static bool IdeaAddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_Idea.TableName, EDataType.Idea, new Dictionary<string, string> { { nameof(MIdea.VisitUrl), TrackParaEdit.Para(aKey, 1) }, { nameof(MIdea.MobileVisitUrl), TrackParaEdit.Para(aKey, 2) } }, true);
        }

        public static bool IdeaDelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_Idea.TableName, EDataType.Idea, new Dictionary<string, string> { { nameof(MIdea.VisitUrl), null }, { nameof(MIdea.MobileVisitUrl), null } }, false);
        }
    }
}
