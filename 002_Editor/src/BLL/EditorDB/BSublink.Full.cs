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
    /// 子链接: the grid's rows with their report figures (BSublink.3's GridLoadData, report view). The first
    /// commit's GetListFull stands in BSublink.4, which stays out (another framework's checks and columns); this
    /// one follows it through DSublink's full select, reading the names that select gives (PName, GName, ...)
    /// and filtering on UUID, the key GridLoadData sorts the rows by.
    /// </summary>
    public partial class BSublink
    {
        /// <summary>
        /// 根据UUID获取数据关联表及报表列表; null when loading fails.
        /// </summary>
        public static List<MSublink> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSublink> vResults = new List<MSublink>();
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return vResults;
                }
                List<SqlWhere> vWheres = new List<SqlWhere>() { sublinkDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Sublink.UUID), aUUIDs) };
                DBHelper vDBHelper = new DBHelper(aKey);
                using (DbCommand vCmd = sublinkDal.GetSelectFullCommand(vDBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, vWheres, null, null, aColumns))
                using (DbDataReader vReader = sublinkDal.ExecuteReader(vCmd))
                {
                    while (vReader != null && vReader.Read())
                    {
                        MSublink vModel = new MSublink();
                        ReaderToModel(vReader, vModel, aColumns);
                        object v;
                        if ((v = vReader[nameof(MSublink.PName)]) != DBNull.Value) { vModel.PName = v.ToString(); }
                        if ((v = vReader[nameof(MSublink.PPause)]) != DBNull.Value) { vModel.PPause = (Domain.CommEnum.EPause)MyConvert.ToShort(v); }
                        if ((v = vReader[nameof(MSublink.GName)]) != DBNull.Value) { vModel.GName = v.ToString(); }
                        if ((v = vReader[nameof(MSublink.GPause)]) != DBNull.Value) { vModel.GPause = (Domain.CommEnum.EPause)MyConvert.ToShort(v); }
                        if ((v = vReader[nameof(MSublink.PPlanOnlineStatus)]) != DBNull.Value) { vModel.PPlanOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(v); }
                        if ((v = vReader[nameof(MSublink.GGroupOnlineStatus)]) != DBNull.Value) { vModel.GGroupOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(v); }
                        vModel.RClick = MyConvert.ToLong(vReader[nameof(MSublink.RClick)]);
                        vModel.RImpression = MyConvert.ToLong(vReader[nameof(MSublink.RImpression)]);
                        vModel.RCost = MyConvert.ToDouble(vReader[nameof(MSublink.RCost)]);
                        vModel.RCtr = MyConvert.ToDouble(vReader[nameof(MSublink.RCtr)]);
                        vModel.RCpc = MyConvert.ToDouble(vReader[nameof(MSublink.RCpc)]);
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
