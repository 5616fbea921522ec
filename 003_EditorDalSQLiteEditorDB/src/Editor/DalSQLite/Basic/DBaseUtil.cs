using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using Editor.Domain.SQL.Model;

namespace Editor.DalSQLite.Basic
{
    /// <summary>
    /// Where-clause helper that DSeniorHolography's commands call: the conditions through the
    /// project's clause builder, then the end of the statement (the callers append a second
    /// statement after it).
    /// </summary>
    internal static class DBaseUtil
    {
        public static void InitWhere(StringBuilder aSql, List<SqlWhere> aWhere, List<SQLiteParameter> aParameters)
        {
            Sql.SqlClauseBuilder.AppendWhere(aSql, aWhere, aParameters);
            aSql.Append(";");
        }
    }
}
