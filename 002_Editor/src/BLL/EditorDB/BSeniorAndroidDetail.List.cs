using System;
using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The list with report figures by UUIDs that BSeniorAndroidDetail.5's grid load reads; the
    /// first commit's BSeniorAndroidDetail.6 holds it among members written for columns the
    /// Android detail table lacks, so it is put here beside .5's union list by UUIDs.
    /// </summary>
    public partial class BSeniorAndroidDetail
    {
        public static List<MSeniorAndroidDetail> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0) return new List<MSeniorAndroidDetail>();
                List<SqlWhere> wheres = new List<SqlWhere> { fDal.GetWhereContain(ESqlConnectionSign.And, nameof(MSeniorAndroidDetail.UUID), aUUIDs) };
                return GetListFull(aKey, wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }
    }
}
