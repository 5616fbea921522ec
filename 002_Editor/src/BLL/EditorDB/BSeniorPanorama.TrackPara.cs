using System.Collections.Generic;
using System.Linq;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorPanorama: 批量增加/删除追踪参数, which 001's BatchTrackPara calls and no piece of this kind holds: over
    /// TrackParaEdit on the address column its URL edit works on (TargetUrl), as BSeniorPanorama.TrackPara.
    /// </summary>
    public partial class BSeniorPanorama
    {
        /// <summary>
        /// The address columns the tracking edits work on.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorPanorama.TargetUrl) };

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorPanorama.TableName, EDataType.SeniorPanorama, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorPanorama.TableName, EDataType.SeniorPanorama, TrackUrlColumns, false);
        }
    }
}
