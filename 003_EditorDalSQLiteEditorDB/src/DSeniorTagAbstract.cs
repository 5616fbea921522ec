/*
 * Builds SQLite commands for one table without opening the connection or running them. The REPLACE
 * command carries only named placeholders, so the caller must add the matching parameters before
 * it runs. The SELECT command is assembled from optional columns, then filter, grouping and sort
 * lists, with its filter parameters collected along the way and attached to the command.
 */
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data.SQLite;
using Editor.DalSQLite.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
  public partial class DSeniorTagAbstract : DBasic, ISeniorTagAbstract
  {
    public DbCommand GetReplaceCommand(DbConnection aConn)
    {
      StringBuilder SqlText = new StringBuilder();
      SqlText.Append(@"REPLACE INTO ");
      SqlText.Append(JW_SeniorTagAbstract.TableName + @"(");
      SqlText.Append(@" F_Id");
      SqlText.Append(@" ,F_Name");
      SqlText.Append(@" ,F_Time");
      SqlText.Append(@" ,F_TagName");
      SqlText.Append(@" ,F_TagType");
      SqlText.Append(@" ,F_FileAppendix");
      SqlText.Append(@" ,F_TagValue");
      SqlText.Append(@" ,F_ResultPath");
      SqlText.Append(@" ,F_SentenceFlag");
      SqlText.Append(@" ,F_ReStartTime");
      SqlText.Append(@" ,F_ReEndTime");
      SqlText.Append(@" )");
      SqlText.Append(@"VALUES(");
      SqlText.Append(@" @F_Id");
      SqlText.Append(@" ,@F_Name");
      SqlText.Append(@" ,@F_Time");
      SqlText.Append(@" ,@F_TagName");
      SqlText.Append(@" ,@F_TagType");
      SqlText.Append(@" ,@F_FileAppendix");
      SqlText.Append(@" ,@F_TagValue");
      SqlText.Append(@" ,@F_ResultPath");
      SqlText.Append(@" ,@F_SentenceFlag");
      SqlText.Append(@" ,@F_ReStartTime");
      SqlText.Append(@" ,@F_ReEndTime");
      SqlText.Append(@")");
      SqlText.Append(@";");


      // The command is bound to aConn but never opens it, so the caller owns the connection's
      // state.
      DbCommand Command = new SQLiteCommand();
      Command.Connection = aConn;
      Command.CommandText = SqlText.ToString();
      return Command;
    }
    
    public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
    {
      StringBuilder SqlText = new StringBuilder();
      List<SQLiteParameter> ParamList = new List<SQLiteParameter>();

      SqlText.Append("SELECT ");
      // With no columns given, the query falls back to every column of the table.
      if (aColumns == null || aColumns.Length == 0)
      {
        SqlText.Append(JW_SeniorTagAbstract.TableName + @".*");
      }
      else
      {
        foreach (SqlColumn Column in aColumns)
        {
          if(string.IsNullOrEmpty(Column.TableName))
          {
            SqlText.Append(Column.ColumnName + ",");
          }
          else
          {
            SqlText.Append(Column.TableName + "." + Column.ColumnName + ",");
          }
        }
        // Drops the comma left after the last column, for example "T.A,T.B," becomes "T.A,T.B".
        SqlText.Remove(SqlText.Length - 1, 1);//删除尾部,
      }

      SqlText.Append(" FROM " + JW_SeniorTagAbstract.TableName);
      Sql.SqlClauseBuilder.AppendWhere(SqlText, aWhere, ParamList);
      Sql.SqlClauseBuilder.AppendGroupBy(SqlText, aGroups);
      Sql.SqlClauseBuilder.AppendOrderBy(SqlText, aSorts);
      SqlText.Append(@";");

      DbCommand Command = new SQLiteCommand();
      Command.Connection = aConn;
      Command.CommandText = SqlText.ToString();
      Command.Parameters.AddRange(ParamList.ToArray());
      return Command;
    }
  }
}
