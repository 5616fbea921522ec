using System.Collections.Generic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 子链 批量增加/删除追踪参数 (the calls of BatchTrackPara): the address column DescUrl (TrackParaEdit).
    /// </summary>
    public partial class BSublink
    {
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_Sublink.TableName, EDataType.Sublink, new Dictionary<string, string> { { nameof(MSublink.DescUrl), TrackParaEdit.Para(aKey, 1) } }, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_Sublink.TableName, EDataType.Sublink, new Dictionary<string, string> { { nameof(MSublink.DescUrl), null } }, false);
        }
    }
}
