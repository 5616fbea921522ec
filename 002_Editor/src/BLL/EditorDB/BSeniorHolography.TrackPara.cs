using Editor.Domain.CommEnum;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// What BSeniorHolography.10 calls and no piece holds (caller's names kept): GetListByCondition, the rows
    /// TrackURL edits (the given UUIDs' rows through the run's connection; one page holds them all), and
    /// UpdateTrackPara's two steps over the address columns TargetUrl and ProUrl (tracking parameter removed,
    /// then the conversion parameter added), as BSeniorHotspotGuide.TrackPara.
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

        private static void PC4Change(MSeniorHolography aModel, List<string> aColumns)
        {
            EditUrls(aModel, aColumns, aUrl => UrlParameterEditor.RemoveUrlParameter(aUrl));
        }

        private static void TrackChange(MSeniorHolography aModel, List<string> aColumns, string aPCPara)
        {
            EditUrls(aModel, aColumns, aUrl => UrlParameterEditor.AddUrlParameter(aUrl, aPCPara));
        }

        private static void EditUrls(MSeniorHolography aModel, List<string> aColumns, Func<string, URLEditResult> aEdit)
        {
            foreach (string _Column in aColumns)
            {
                URLEditResult _Edit;
                switch (_Column)
                {
                    case nameof(MSeniorHolography.TargetUrl): _Edit = aEdit(aModel.TargetUrl); if (_Edit.Result) aModel.TargetUrl = _Edit.NewValue; break;
                    case nameof(MSeniorHolography.ProUrl): _Edit = aEdit(aModel.ProUrl); if (_Edit.Result) aModel.ProUrl = _Edit.NewValue; break;
                }
            }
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
