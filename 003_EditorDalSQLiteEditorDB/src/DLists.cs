/*
 * Builds, without running them, SQLite delete commands for the JW_Lists table: one overload takes
 * a list of SqlWhere conditions, the other a single UUID. Each overload writes the SQL text in a
 * StringBuilder, collects SQLiteParameter values alongside it, and returns a SQLiteCommand bound
 * to the caller's connection, which the caller must open, execute and dispose.
 */
#region using

using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Sql;

#endregion

namespace Editor.DalSQLite.EditorDB
{
    //------------------------------------------------------------
    //---------------------数据交互模型---------------------------
    //------------------------------------------------------------
	///<summary>
    ///数据交互模型
    ///</summary>
    public partial class DLists : DBasic, ILists
    {
		//------------------------------------------------------------
        //---------------------删-表格数据----------------------------
        //------------------------------------------------------------
		///<summary>
		///按删除条件   (根据"删除条件"创建"删除数据DbCommand")
		///</summary>
		///<remarks>
		///aWhere不能为null或没有条件、不可为null且不可空;
		///aConn需要手工Open打开
		///</remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
		{
		    var sqlStrBuilder = new StringBuilder();		
	 
			// The table name is joined into the text because SQL parameters cannot stand for table
			// names; the trailing space keeps it apart from the Where clause.
			sqlStrBuilder.Append("Delete From " + JW_Lists.TableName + " ");
			var parameters = new List<SQLiteParameter>();
			// AppendWhere gets both the builder and the parameter list, and whatever it adds to
			// the list is attached at the end, so names in the text and the list must agree.
			SqlClauseBuilder.AppendWhere(sqlStrBuilder, aWhere, parameters);

			sqlStrBuilder.Append("; ");
							
	
			// Only the connection is set here; nothing opens the connection or executes the
			// command.
			DbCommand cmd = new SQLiteCommand();
			cmd.Connection = aConn;
			cmd.CommandText = sqlStrBuilder.ToString();
			cmd.Parameters.AddRange(parameters.ToArray());
			return cmd;
		}
		
        //------------------------------------------------------------
        //---------------------删-表格数据----------------------------
        //------------------------------------------------------------
		///<summary>
		///按UUID   (根据"UUID"创建"删除数据DbCommand")
		///</summary>
		///<remarks>
		///aConn需要手工Open打开
		///</remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
		{
		    var sqlStrBuilder = new StringBuilder();		

			sqlStrBuilder.Append("Delete From " + JW_Lists.TableName + " ");
			var parameters = new List<SQLiteParameter>();
			// The @UUID placeholder must match the ParameterName added below; if no row has that
			// UUID, the delete removes nothing and raises no error.
			sqlStrBuilder.Append("Where  UUID = @UUID");
			sqlStrBuilder.Append("; ");
			parameters.Add(new SQLiteParameter() { ParameterName = "@UUID", Value = aUuid });				
	
			DbCommand cmd = new SQLiteCommand();
			cmd.Connection = aConn;
			cmd.CommandText = sqlStrBuilder.ToString();
			cmd.Parameters.AddRange(parameters.ToArray());
			return cmd;
		}		

    }    
}
