/*
 * Builds SQLite commands for the JW_SeniorBooth table: a SELECT with an optional column list,
 * grouping and sorting; UPDATE statements that set named columns; and "restore" updates that reset
 * a fixed set of columns. Each method builds SQL text in a StringBuilder and collects
 * SQLiteParameter objects in a list. It then creates a new SQLiteCommand on the given connection,
 * attaches the text and parameters, and returns the command without running it. Overloads taking a
 * List<SqlWhere> pass the WHERE clause and its parameters to Sql.SqlClauseBuilder, while overloads
 * taking a long key write a fixed equality filter with a @Uuid parameter. No state is shared
 * between calls.
 */
#region using Zone
using Editor.DalSQLite.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
#endregion

namespace Editor.DalSQLite.EditorDB
{
    public  partial class DSeniorBooth : DBasic, ISeniorBooth
    {
        /// <summary>
        /// 获取Select指令
        /// <param name="aConn">当前连接会话</param>
        /// <param name="aWhere">where条件数组</param>
        /// <param name="aSorts">排序条件数组</param>
        /// <param name="aGroups">分组条件数组</param>
        /// <param name="aColumns">要查询的字段</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups,params SqlColumn[] aColumns)
        {
        	// The SQL text and the parameter list are built side by side, and the parameters are
        	// attached to the command only at the end, after every clause has been written.
        	StringBuilder _Sql = new StringBuilder();
        	List<SQLiteParameter> _Param = new List<SQLiteParameter>();
        	#region select
        	_Sql.Append("SELECT ");
        	// With no columns given, the query selects every column of the table as "<table>.*".
        	if (aColumns == null || aColumns.Length == 0)
        	{
        		_Sql.Append(JW_SeniorBooth.TableName+".*");
        	}
        	else {
        		foreach (SqlColumn item in aColumns) 
        		{
        			// Columns without a table name are written bare and the others are qualified.
        			// Example: Name with no table and Price on table T give "Name,T.Price," before
        			// trimming.
        			if (string.IsNullOrEmpty(item.TableName))
        			{
        				_Sql.Append(item.ColumnName+",");
        			}else{
        				_Sql.Append(item.TableName+"."+item.ColumnName+",");
        			}
        		}
        		// This branch runs only for a non-empty array, so at least one trailing comma
        		// exists; removing it turns "Name,T.Price," into "Name,T.Price".
        		_Sql.Remove(_Sql.Length-1,1);
        	}
        	#endregion
        	#region from
        	// The spaces on both sides separate FROM from the column list and from whichever
        	// clause the builder appends next.
        	_Sql.Append(" FROM "+JW_SeniorBooth.TableName+" ");
        	#endregion
        	#region 条件

        	// The where clause is appended first, followed by the group and sort clauses in that
        	// order. Only the where conversion adds parameters to the list.
        	Sql.SqlClauseBuilder.AppendWhere(_Sql,aWhere,_Param);
        	Sql.SqlClauseBuilder.AppendGroupBy(_Sql,aGroups);
        	Sql.SqlClauseBuilder.AppendOrderBy(_Sql,aSorts);
        	#endregion
        	_Sql.Append(";");
        	// A fresh command is created for each call; the connection is only assigned here, not
        	// opened, and nothing is executed.
        	DbCommand _Cmd = new SQLiteCommand();
        	_Cmd.Connection = aConn;
        	_Cmd.CommandText = _Sql.ToString();
        	_Cmd.Parameters.AddRange(_Param.ToArray());
        	return _Cmd;
        }
        /// <summary>
        /// 获取Update的命令
        /// <param name="aConn">当前连接会话</param>
        /// <param name="aWhere">条件数组</param>
        /// <param name="aColumns">要修改的列名</param>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
        	// With no columns there is nothing to SET, so a command holding only ";" is returned
        	// instead of an UPDATE with an empty SET list. The cast requires aConn to be a
        	// SQLiteConnection; any other type throws InvalidCastException.
        	if (aColumns == null || aColumns.Length == 0)
        	{
        		return new SQLiteCommand(){ Connection = (SQLiteConnection)aConn, CommandText = ";" };
        	}
        	StringBuilder _Sql = new StringBuilder();
        	List<SQLiteParameter> _Param = new List<SQLiteParameter>();
        	_Sql.Append("UPDATE " + JW_SeniorBooth.TableName + " SET ");
        	// Each column becomes "name = @name", so every placeholder carries its column's name.
        	// Example: Price and Pay give "Price = @Price,Pay = @Pay,". No values are added here
        	// for these placeholders, so they must be put on the returned command before it runs.
        	foreach (string item in aColumns) 
        	{
        		_Sql.Append(item+" = @"+item+",");
        	}
        	// Drops the comma after the last assignment so the WHERE clause follows a complete SET
        	// list.
        	_Sql.Remove(_Sql.Length-1,1);
        	// Parameters for the SET placeholders are not in _Param, so after this call the list
        	// holds only the WHERE parameters.
        	Sql.SqlClauseBuilder.AppendWhere(_Sql,aWhere,_Param);
        	_Sql.Append(";");
        	DbCommand _Cmd = new SQLiteCommand();
        	_Cmd.Connection = aConn;
        	_Cmd.CommandText = _Sql.ToString();
        	_Cmd.Parameters.AddRange(_Param.ToArray());
        	return _Cmd;
        }
        /// <summary>
        /// 获取Update的命令
        /// <param name="aConn">当前连接会话</param>
        /// <param name="aUuid">uuid</param>
        /// <param name="aColumns">要修改的列名</param>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid,params string[] aColumns)
        {
        	// Same empty-column short cut as the list-based overload, including the cast that
        	// requires a SQLiteConnection.
        	if (aColumns == null || aColumns.Length == 0)
        	{
        		return new SQLiteCommand(){ Connection = (SQLiteConnection)aConn, CommandText = ";" };
        	}
        	StringBuilder _Sql = new StringBuilder();
        	List<SQLiteParameter> _Param = new List<SQLiteParameter>();
        	_Sql.Append("UPDATE " + JW_SeniorBooth.TableName + " SET ");
        	// Uses the same "name = @name" pattern as the other overload, so values for these
        	// placeholders also have to be added to the returned command.
        	foreach (string item in aColumns) 
        	{
        		_Sql.Append(item+" = @"+item+",");
        	}
        	_Sql.Remove(_Sql.Length-1,1);
        	// The key filter is built from CSeniorBooth.UUID, so the statement always targets
        	// one key value. For example, with column Price: "UPDATE <table> SET Price = @Price
        	// WHERE <Uuid> = @Uuid ;".
        	_Sql.Append(" WHERE " + CSeniorBooth.UUID + " = @Uuid ");
        	_Sql.Append(";");
        	// The key is the only parameter this overload adds itself; its name matches the
        	// placeholder written in the filter above.
        	_Param.Add(new SQLiteParameter(){ ParameterName = "@Uuid", Value = aUuid });
        	DbCommand _Cmd = new SQLiteCommand();
        	_Cmd.Connection = aConn;
        	_Cmd.CommandText = _Sql.ToString();
        	_Cmd.Parameters.AddRange(_Param.ToArray());
        	return _Cmd;
        }
        /// <summary>
        /// 获取恢复卡墙字段语句
        /// <param name="aConn">连接会话</param>
        /// <param name="aWhere">条件</param>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            // Writes a fixed SET list of 25 columns, each bound to a placeholder of the same name,
            // and ignores any column list from the caller.
            StringBuilder _Sql = new StringBuilder();
            List<SQLiteParameter> _Param = new List<SQLiteParameter>();
            _Sql.Append("UPDATE " + JW_SeniorBooth.TableName + " SET ");
            _Sql.Append("ExType = @ExType,");
            _Sql.Append("Suspension = @Suspension,");
            _Sql.Append("EVNumber = @EVNumber,");
            _Sql.Append("MainPrice = @MainPrice,");
            _Sql.Append("MainDiscount = @MainDiscount,");
            _Sql.Append("MainPay = @MainPay,");
            _Sql.Append("MainVAT = @MainVAT,");
            _Sql.Append("MainBusinessTax = @MainBusinessTax,");
            _Sql.Append("MainCityTax = @MainCityTax,");
            _Sql.Append("MainEduTax = @MainEduTax,");
            _Sql.Append("MainPayVAT = @MainPayVAT,");
            _Sql.Append("MainPayBusinessTax = @MainPayBusinessTax,");
            _Sql.Append("MainPayCityTax = @MainPayCityTax,");
            _Sql.Append("MainPayEduTax = @MainPayEduTax,");
            _Sql.Append("MainReceivableVAT = @MainReceivableVAT,");
            _Sql.Append("MainReceivableBusinessTax = @MainReceivableBusinessTax,");
            _Sql.Append("MainReceivableCityTax = @MainReceivableCityTax,");
            _Sql.Append("MainReceivableEduTax = @MainReceivableEduTax,");
            _Sql.Append("MainTax = @MainTax,");
            _Sql.Append("financeExecuteVAT = @financeExecuteVAT,");
            _Sql.Append("financeExecuteBusinessTax = @financeExecuteBusinessTax,");
            _Sql.Append("financeExecuteCityTax = @financeExecuteCityTax,");
            _Sql.Append("financeExecuteEduTax = @financeExecuteEduTax,");
            _Sql.Append("financeConfirmVAT = @financeConfirmVAT,");
            _Sql.Append("SeninumA = @SeninumA,");
            // Removes the comma left after SeninumA so that the WHERE clause follows directly.
            _Sql.Remove(_Sql.Length-1,1);
            // The WHERE clause goes after SET and before the semicolon, and its parameters enter
            // the list ahead of the fixed ones added below. Binding is by name, so this order does
            // not matter.
            Sql.SqlClauseBuilder.AppendWhere(_Sql,aWhere,_Param);
            _Sql.Append(";");
            // ExType and Suspension are reset to 0 and EVNumber to an empty string. SeninumA gets
            // the time from MyTools.CurrentDateTime() taken when the command is built, not when it
            // is executed.
            _Param.Add(new SQLiteParameter(){ ParameterName = "@ExType", Value = 0 });
            _Param.Add(new SQLiteParameter(){ ParameterName = "@Suspension", Value = 0 });
            _Param.Add(new SQLiteParameter(){ ParameterName = "@EVNumber", Value = string.Empty });
            _Param.Add(new SQLiteParameter(){ ParameterName = "@SeninumA", Value = MyTools.CurrentDateTime() });
            DbCommand _Cmd = new SQLiteCommand();
            _Cmd.Connection = aConn;
            _Cmd.CommandText = _Sql.ToString();
            _Cmd.Parameters.AddRange(_Param.ToArray());
            return _Cmd;
        }
        /// <summary>
        /// 获取恢复卡墙字段语句
        /// <param name="aConn">当前连接会话</param>
        /// <param name="aUuid">唯一键</param>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            // Builds the same SET list as the list-based overload but restricts the update to rows
            // matching one key value.
            StringBuilder _Sql = new StringBuilder();
            List<SQLiteParameter> _Param = new List<SQLiteParameter>();
            _Sql.Append("UPDATE " + JW_SeniorBooth.TableName + " SET ");
            _Sql.Append("ExType = @ExType,");
            _Sql.Append("Suspension = @Suspension,");
            _Sql.Append("EVNumber = @EVNumber,");
            _Sql.Append("MainPrice = @MainPrice,");
            _Sql.Append("MainDiscount = @MainDiscount,");
            _Sql.Append("MainPay = @MainPay,");
            _Sql.Append("MainVAT = @MainVAT,");
            _Sql.Append("MainBusinessTax = @MainBusinessTax,");
            _Sql.Append("MainCityTax = @MainCityTax,");
            _Sql.Append("MainEduTax = @MainEduTax,");
            _Sql.Append("MainPayVAT = @MainPayVAT,");
            _Sql.Append("MainPayBusinessTax = @MainPayBusinessTax,");
            _Sql.Append("MainPayCityTax = @MainPayCityTax,");
            _Sql.Append("MainPayEduTax = @MainPayEduTax,");
            _Sql.Append("MainReceivableVAT = @MainReceivableVAT,");
            _Sql.Append("MainReceivableBusinessTax = @MainReceivableBusinessTax,");
            _Sql.Append("MainReceivableCityTax = @MainReceivableCityTax,");
            _Sql.Append("MainReceivableEduTax = @MainReceivableEduTax,");
            _Sql.Append("MainTax = @MainTax,");
            _Sql.Append("financeExecuteVAT = @financeExecuteVAT,");
            _Sql.Append("financeExecuteBusinessTax = @financeExecuteBusinessTax,");
            _Sql.Append("financeExecuteCityTax = @financeExecuteCityTax,");
            _Sql.Append("financeExecuteEduTax = @financeExecuteEduTax,");
            _Sql.Append("financeConfirmVAT = @financeConfirmVAT,");
            _Sql.Append("SeninumA = @SeninumA,");
            _Sql.Remove(_Sql.Length-1,1);
            // The filter uses a single @Uuid placeholder, whose value is added after the fixed
            // restore values below.
            _Sql.Append(" WHERE Uuid = @Uuid ");
            _Sql.Append(";");
            _Param.Add(new SQLiteParameter(){ ParameterName = "@ExType", Value = 0 });
            _Param.Add(new SQLiteParameter(){ ParameterName = "@Suspension", Value = 0 });
            _Param.Add(new SQLiteParameter(){ ParameterName = "@EVNumber", Value = string.Empty });
            _Param.Add(new SQLiteParameter(){ ParameterName = "@SeninumA", Value = MyTools.CurrentDateTime() });
            // Binding the key last is fine because parameters are matched by name, not by
            // position.
            _Param.Add(new SQLiteParameter(){ ParameterName = "@Uuid", Value = aUuid });
            DbCommand _Cmd = new SQLiteCommand();
            _Cmd.Connection = aConn;
            _Cmd.CommandText = _Sql.ToString();
            _Cmd.Parameters.AddRange(_Param.ToArray());
            return _Cmd;
        }
    }
}
