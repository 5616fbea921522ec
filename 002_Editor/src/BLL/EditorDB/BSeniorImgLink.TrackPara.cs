using System.Collections.Generic;
using System.Linq;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorImgLink: 设置Url追踪、批量增加/删除追踪参数 (the calls of the batch tracking commands, which no piece of this kind holds):
    /// over TrackParaEdit, on the kind's address columns.
    /// </summary>
    public partial class BSeniorImgLink
    {
        /// <summary>
        /// The address columns the tracking edits work on.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorImgLink.TargetUrl), nameof(JW_SeniorImgLink.SubpathUrl1), nameof(JW_SeniorImgLink.SubpathUrl2) };

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorImgLink.TableName, EDataType.SeniorImgLink, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorImgLink.TableName, EDataType.SeniorImgLink, TrackUrlColumns, false);
        }
    }
}
