using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Editor.Domain.Common.Report;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The list with report figures by UUIDs that the grid load of BSeniorIosMultiSupremacy.5 calls; the first
    /// commit's stands in BSeniorIosMultiSupremacy.6, which is written for fields that the model does not hold
    /// and stays out. When that piece comes in, this one goes.
    /// </summary>
    public partial class BSeniorIosMultiSupremacy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorIosMultiSupremacy> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorIosMultiSupremacy>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    wheres.Add(_Dal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIosMultiSupremacy.UUID), aUUIDs[0]));
                }
                else
                {
                    wheres.Add(_Dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIosMultiSupremacy.UUID), aUUIDs));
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
