using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System.Collections.Generic;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The two steps of BSeniorHeaderAtlas.TrackUrlCheck's UpdateTrackPara: the tracking parameter
    /// removed from (.ValidTrackAdd's ChangeTrackPara), then the conversion parameter added to (.TrackUrlCheck's FindAndReplace),
    /// the address column TargetUrl when it is named.
    /// </summary>
    public partial class BSeniorHeaderAtlas
    {
        private static void RemoveTrackParaFromColumns(MSeniorHeaderAtlas aModel, List<string> aColumns)
        {
            ChangeTrackPara(aModel, aColumns);
        }

        private static void AddTrackParaToColumns(MSeniorHeaderAtlas aModel, List<string> aColumns, string aPCPara)
        {
            FindAndReplace(aModel, aPCPara, aColumns);
        }

        /// <summary>
        /// 批量增加/删除追踪参数 (the calls of the batch tracking commands, which no piece of this kind holds):
        /// over TrackParaEdit, on the kind's address columns.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorHeaderAtlas.TargetUrl) };

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorHeaderAtlas.TableName, EDataType.SeniorHeaderAtlas, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorHeaderAtlas.TableName, EDataType.SeniorHeaderAtlas, TrackUrlColumns, false);
        }
    }
}
