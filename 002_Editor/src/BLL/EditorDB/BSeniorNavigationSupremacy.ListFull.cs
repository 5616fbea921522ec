using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The lists with report figures that the grid load of BSeniorNavigationSupremacy.5 calls; the
    /// first commit's stand in BSeniorNavigationSupremacy.6, which is written for fields that the
    /// model does not hold and stays out. They read as GetListUnion of .5 does, through the full
    /// select. When that piece comes in, this one goes.
    /// </summary>
    public partial class BSeniorNavigationSupremacy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorNavigationSupremacy> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorNavigationSupremacy> result = new List<MSeniorNavigationSupremacy>();
                DBHelper helper = new DBHelper(aKey);
                using (DbCommand cmd = SeniorNavigationSupremacy.GetSelectFullCommand(helper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                using (DbDataReader reader = SeniorNavigationSupremacy.ExecuteReader(cmd))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MSeniorNavigationSupremacy info = new MSeniorNavigationSupremacy();
                            ReaderToModel(reader, info, aColumns);
                            object value = reader[nameof(MSeniorNavigationSupremacy.PName)];
                            if (value != DBNull.Value) { info.PName = value.ToString(); }
                            value = reader[nameof(MSeniorNavigationSupremacy.PPause)];
                            if (value != DBNull.Value) { info.PPause = (EPause)MyConvert.ToShort(value); }
                            value = reader[nameof(MSeniorNavigationSupremacy.GName)];
                            if (value != DBNull.Value) { info.GName = value.ToString(); }
                            value = reader[nameof(MSeniorNavigationSupremacy.GPause)];
                            if (value != DBNull.Value) { info.GPause = (EPause)MyConvert.ToShort(value); }
                            value = reader[nameof(MSeniorNavigationSupremacy.PPlanOnlineStatus)];
                            if (value != DBNull.Value) { info.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(value); }
                            value = reader[nameof(MSeniorNavigationSupremacy.GGroupOnlineStatus)];
                            if (value != DBNull.Value) { info.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(value); }
                            info.SetViewValue();
                            result.Add(info);
                        }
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorNavigationSupremacy> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorNavigationSupremacy>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    wheres.Add(SeniorNavigationSupremacy.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorNavigationSupremacy.UUID), aUUIDs[0]));
                }
                else
                {
                    wheres.Add(SeniorNavigationSupremacy.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorNavigationSupremacy.UUID), aUUIDs));
                }
                return GetListFull(aKey, wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
