using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// The joined select that BSeniorHunter.BatchTasks's URL edit worker reads (GetSelectUnionComm), which no piece holds: every
    /// column of the row with its group's name as ParentName and its plan's name as Name (the worker hands them on as
    /// the unit and plan names of the tracking template).
    /// </summary>
    public partial class DSeniorHunter
    {
        public DbCommand GetSelectUnionComm(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("SELECT " + JW_SeniorHunter.TableName + ".*," + JW_Group.TableName + ".Name AS ParentName," + JW_Plan.TableName + ".Name AS Name");
            sbCmd.Append(" FROM " + JW_SeniorHunter.TableName
                + " LEFT JOIN " + JW_Plan.TableName + " ON " + JW_SeniorHunter.TableName + ".PlanUUID=" + JW_Plan.TableName + ".UUID"
                + " LEFT JOIN " + JW_Group.TableName + " ON " + JW_SeniorHunter.TableName + ".GroupUUID=" + JW_Group.TableName + ".UUID ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            sbCmd.Append(";");
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());
            return oRst;
        }
    }
}
