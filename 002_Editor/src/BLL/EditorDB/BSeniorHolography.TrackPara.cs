using Editor.Domain.CommEnum;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.Collections.Generic;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// What BSeniorHolography.WordTrackCheck calls: GetListByCondition, the rows
    /// TrackURL edits (the given UUIDs' rows through the run's connection and the class's GetList; one page
    /// holds them all), and UpdateTrackPara's two steps over TargetUrl and ProUrl: the tracking parameter
    /// removed (.ValidTrackAdd's _RemoveValue), then the conversion parameter added (.WordTrackCheck's CheckCPNC).
    /// </summary>
    public partial class BSeniorHolography
    {
        private static List<MSeniorHolography> GetListByCondition(DBHelper aHelper, List<long> aUUIDs, MConditionTemplate aTemplate, int aPage)
        {
            if (aPage != 1)
            {
                return new List<MSeniorHolography>();
            }
            List<SqlWhere> _Wheres = new List<SqlWhere>() { dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorHolography.UUID), aUUIDs) };
            return GetList(aHelper.Conn, _Wheres, null, null);
        }

        private static void RemoveTrackParaFromColumns(MSeniorHolography aModel, List<string> aColumns)
        {
            _RemoveValue(aModel, aColumns);
        }

        private static void AddTrackParaToColumns(MSeniorHolography aModel, List<string> aColumns, string aPCPara)
        {
            CheckCPNC(aModel, aPCPara, aColumns);
        }

        /// <summary>
        /// 批量增加/删除追踪参数 (the calls of the batch tracking commands, which no piece of this kind holds):
        /// over TrackParaEdit, on the kind's address columns.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorHolography.TargetUrl), nameof(JW_SeniorHolography.ProUrl) };

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorHolography.TableName, EDataType.SeniorHolography, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorHolography.TableName, EDataType.SeniorHolography, TrackUrlColumns, false);
        }
    }
}
