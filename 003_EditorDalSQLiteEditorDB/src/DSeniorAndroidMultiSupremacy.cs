/*
 * Builds the text of a parameterized SQLite INSERT for the table named by
 * JW_SeniorAndroidMultiSupremacy.TableName and wraps it in an unexecuted command bound to the
 * caller's connection. A StringBuilder first receives the 31 column names, then the 31 matching
 * @-prefixed placeholders in the same order. No parameter values are attached here, so the caller
 * must add one parameter per placeholder and then execute the returned command.
 */
using System.Data.SQLite;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Pro.Common;
namespace Editor.DalSQLite.EditorDB
{
		/// <summary>
	/// The implement of the DSeniorAndroidMultiSupremacy using SQLite.
	/// </summary>
    public partial class DSeniorAndroidMultiSupremacy:DBasic,ISeniorAndroidMultiSupremacy
    {
		
		#region Insert

		/// <summary>
		/// Gets the insert command.
		/// </summary>
		/// <param name="aConn">The connection that is used to create the DbCommand.</param>
		/// <returns>
		/// Return the command that is used to insert.
		/// </returns>
		public DbCommand GetInsertCommand(DbConnection aConn)
		{
			var sqlString = new System.Text.StringBuilder();
            // The table name is concatenated into the text rather than passed as a parameter,
            // because SQL parameters can only stand for values, not identifiers. With the trailing
            // space this yields "INSERT INTO <table>  ( ", and the doubled space is harmless to
            // SQLite.
            sqlString.Append("INSERT INTO " + JW_SeniorAndroidMultiSupremacy.TableName + " ");
            sqlString.Append(" ( ");
			// Column order here must match the placeholder order after VALUES; reordering one list
			// without the other would put each value into a different column.
			sqlString.Append("GuidId");
            sqlString.Append(" , ");
			sqlString.Append("ModelCode");
            sqlString.Append(" , ");
			sqlString.Append("ModelName");
            sqlString.Append(" , ");
			sqlString.Append("Enable");
            sqlString.Append(" , ");
			sqlString.Append("OrderNo");
            sqlString.Append(" , ");
			// AutoID is written explicitly, so its value comes from the caller's @AutoID parameter
			// rather than being left for the database to fill.
			sqlString.Append("AutoID");
            sqlString.Append(" , ");
			sqlString.Append("L1");
            sqlString.Append(" , ");
			sqlString.Append("L2");
            sqlString.Append(" , ");
			sqlString.Append("L3");
            sqlString.Append(" , ");
			sqlString.Append("L4");
            sqlString.Append(" , ");
			sqlString.Append("L5");
            sqlString.Append(" , ");
			sqlString.Append("D01");
            sqlString.Append(" , ");
			sqlString.Append("D02");
            sqlString.Append(" , ");
			sqlString.Append("D03");
            sqlString.Append(" , ");
			sqlString.Append("D04");
            sqlString.Append(" , ");
			sqlString.Append("D05");
            sqlString.Append(" , ");
			sqlString.Append("T01");
            sqlString.Append(" , ");
			sqlString.Append("T02");
            sqlString.Append(" , ");
			sqlString.Append("T03");
            sqlString.Append(" , ");
			sqlString.Append("T04");
            sqlString.Append(" , ");
			sqlString.Append("T05");
            sqlString.Append(" , ");
			sqlString.Append("T06");
            sqlString.Append(" , ");
			sqlString.Append("T07");
            sqlString.Append(" , ");
			sqlString.Append("T08");
            sqlString.Append(" , ");
			sqlString.Append("T09");
            sqlString.Append(" , ");
			sqlString.Append("T10");
            sqlString.Append(" , ");
			sqlString.Append("State");
            sqlString.Append(" , ");
			sqlString.Append("Remark");
            sqlString.Append(" , ");
			sqlString.Append("LastSavedBy");
            sqlString.Append(" , ");
			sqlString.Append("LastSavedTime");
            sqlString.Append(" , ");
			sqlString.Append("CreateTime");
            sqlString.Append(" ) ");
            // Every column above gets exactly one placeholder below, so both lists must keep the
            // same length of 31 entries. A mismatch makes SQLite reject the statement.
            sqlString.Append(" VALUES ");
            sqlString.Append("( ");
			// Each placeholder is the column name with an @ prefix, for example GuidId becomes
			// @GuidId. Callers must use these exact names when they add parameters, or the value
			// stays unbound.
			sqlString.Append("@GuidId");
            sqlString.Append(" , ");
			sqlString.Append("@ModelCode");
            sqlString.Append(" , ");
			sqlString.Append("@ModelName");
            sqlString.Append(" , ");
			sqlString.Append("@Enable");
            sqlString.Append(" , ");
			sqlString.Append("@OrderNo");
            sqlString.Append(" , ");
			sqlString.Append("@AutoID");
            sqlString.Append(" , ");
			sqlString.Append("@L1");
            sqlString.Append(" , ");
			sqlString.Append("@L2");
            sqlString.Append(" , ");
			sqlString.Append("@L3");
            sqlString.Append(" , ");
			sqlString.Append("@L4");
            sqlString.Append(" , ");
			sqlString.Append("@L5");
            sqlString.Append(" , ");
			sqlString.Append("@D01");
            sqlString.Append(" , ");
			sqlString.Append("@D02");
            sqlString.Append(" , ");
			sqlString.Append("@D03");
            sqlString.Append(" , ");
			sqlString.Append("@D04");
            sqlString.Append(" , ");
			sqlString.Append("@D05");
            sqlString.Append(" , ");
			sqlString.Append("@T01");
            sqlString.Append(" , ");
			sqlString.Append("@T02");
            sqlString.Append(" , ");
			sqlString.Append("@T03");
            sqlString.Append(" , ");
			sqlString.Append("@T04");
            sqlString.Append(" , ");
			sqlString.Append("@T05");
            sqlString.Append(" , ");
			sqlString.Append("@T06");
            sqlString.Append(" , ");
			sqlString.Append("@T07");
            sqlString.Append(" , ");
			sqlString.Append("@T08");
            sqlString.Append(" , ");
			sqlString.Append("@T09");
            sqlString.Append(" , ");
			sqlString.Append("@T10");
            sqlString.Append(" , ");
			sqlString.Append("@State");
            sqlString.Append(" , ");
			sqlString.Append("@Remark");
            sqlString.Append(" , ");
			sqlString.Append("@LastSavedBy");
            sqlString.Append(" , ");
			sqlString.Append("@LastSavedTime");
            sqlString.Append(" , ");
			sqlString.Append("@CreateTime");
            sqlString.Append(" ) ");

            // A SQLiteCommand is created directly, so this method only works with a SQLite
            // provider even though it returns the general DbCommand type.
            DbCommand dbCommand = new SQLiteCommand();
			// The connection is only assigned, not opened. The caller must open it before
			// executing, and it may also attach a transaction.
			dbCommand.Connection=aConn;
            dbCommand.CommandText = sqlString.ToString();

			// The command is returned without being executed or disposed, so the caller owns it
			// and is responsible for disposing it.
			return dbCommand;
		}

		#endregion

		
    }
}
