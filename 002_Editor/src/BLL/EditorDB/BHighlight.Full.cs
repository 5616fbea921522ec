using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高亮: the grid's rows with their report figures (GridLoadData's report view), which no piece
    /// holds: as GetListUnion, through the full select over the filter's dates.
    /// </summary>
    public partial class BHighlight
    {
        /// <summary>
        /// 根据UUID获取数据关联表及报表列表; null when loading fails.
        /// </summary>
        public static List<MHighlight> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                List<MHighlight> vResults = new List<MHighlight>();
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return vResults;
                }
                List<SqlWhere> vWheres = new List<SqlWhere>() { highlight.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs) };
                DBHelper vDBHelper = new DBHelper(aKey);
                using (DbCommand vCmd = highlight.GetSelectFullCommand(vDBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, vWheres, null, null, aColumns))
                using (DbDataReader vReader = highlight.ExecuteReader(vCmd))
                {
                    while (vReader != null && vReader.Read())
                    {
                        MHighlight vModel = new MHighlight();
                        ReaderToModel(vReader, vModel, aColumns);
                        object v;
                        if ((v = vReader[nameof(MHighlight.PName)]) != DBNull.Value) { vModel.PName = v.ToString(); }
                        if ((v = vReader[nameof(MHighlight.PPause)]) != DBNull.Value) { vModel.PPause = (Domain.CommEnum.EPause)MyConvert.ToShort(v); }
                        if ((v = vReader[nameof(MHighlight.GName)]) != DBNull.Value) { vModel.GName = v.ToString(); }
                        if ((v = vReader[nameof(MHighlight.GPause)]) != DBNull.Value) { vModel.GPause = (Domain.CommEnum.EPause)MyConvert.ToShort(v); }
                        if ((v = vReader[nameof(MHighlight.PPlanOnlineStatus)]) != DBNull.Value) { vModel.PPlanOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(v); }
                        if ((v = vReader[nameof(MHighlight.GGroupOnlineStatus)]) != DBNull.Value) { vModel.GGroupOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(v); }
                        vModel.RClick = MyConvert.ToLong(vReader[nameof(MHighlight.RClick)]);
                        vModel.RImpression = MyConvert.ToLong(vReader[nameof(MHighlight.RImpression)]);
                        vModel.RCost = MyConvert.ToDouble(vReader[nameof(MHighlight.RCost)]);
                        vModel.RCtr = MyConvert.ToDouble(vReader[nameof(MHighlight.RCtr)]);
                        vModel.RCpc = MyConvert.ToDouble(vReader[nameof(MHighlight.RCpc)]);
                        vModel.SetViewValue();
                        vResults.Add(vModel);
                    }
                }
                return vResults;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
