using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The atlas lists with plan and group names (and report figures) that BSeniorAtlas.3's
    /// GridLoadData reads; the first commit's BSeniorAtlas.4 holds them for another product's
    /// tables (ReqPlan, ReqGroup, S_Index), so they are read here over the atlas's own union and
    /// full selects, in the form of BSeniorBooth's.
    /// </summary>
    public partial class BSeniorAtlas
    {
        public static List<MSeniorAtlas> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            return ReadList(aKey, aUUIDs, null, aColumns);
        }

        public static List<MSeniorAtlas> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            return ReadList(aKey, aUUIDs, aRecordReportFilter, aColumns);
        }

        private static List<MSeniorAtlas> ReadList(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorAtlas> result = new List<MSeniorAtlas>();
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return result;
                }
                List<SqlWhere> wheres = new List<SqlWhere> { _Interface.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAtlas.UUID), aUUIDs) };
                DBHelper dbh = new DBHelper(aKey);
                using (DbCommand cmd = aRecordReportFilter == null
                    ? _Interface.GetSelectUnionCommand(dbh.Conn, wheres, null, null, aColumns)
                    : _Interface.GetSelectFullCommand(dbh.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, wheres, null, null, aColumns))
                using (DbDataReader dr = _Interface.ExecuteReader(cmd))
                {
                    while (dr != null && dr.Read())
                    {
                        MSeniorAtlas model = new MSeniorAtlas();
                        ReaderToModel(dr, model, aColumns);
                        object value = dr["PName"];
                        if (value != DBNull.Value) model.PName = value.ToString();
                        value = dr["PPause"];
                        if (value != DBNull.Value) model.PPause = (EPause)MyConvert.ToShort(value);
                        value = dr["GName"];
                        if (value != DBNull.Value) model.GName = value.ToString();
                        value = dr["GPause"];
                        if (value != DBNull.Value) model.GPause = (EPause)MyConvert.ToShort(value);
                        value = dr["PPlanOnlineStatus"];
                        if (value != DBNull.Value) model.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(value);
                        value = dr["GGroupOnlineStatus"];
                        if (value != DBNull.Value) model.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(value);
                        if (aRecordReportFilter != null)
                        {
                            value = dr["RCtr"];
                            if (value != DBNull.Value) model.RCtr = MyConvert.ToDouble(value);
                            value = dr["RImpression"];
                            if (value != DBNull.Value) model.RImpression = MyConvert.ToLong(value);
                            value = dr["RClick"];
                            if (value != DBNull.Value) model.RClick = MyConvert.ToLong(value);
                            value = dr["RCpc"];
                            if (value != DBNull.Value) model.RCpc = MyConvert.ToDouble(value);
                            value = dr["RCost"];
                            if (value != DBNull.Value) model.RCost = MyConvert.ToDouble(value);
                        }
                        model.SetViewValue();
                        result.Add(model);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
