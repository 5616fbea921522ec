/*
 * Builds the SQL statement that writes one row of the senior goods window table in SQLite. The
 * statement lists the item number, name, ten price and description pairs, and stock, style and
 * unit fields. Each column gets a matching @-named placeholder. The command is handed back
 * unexecuted and without parameter values, so the caller must bind them and run it.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
	public partial class DSeniorGoodsWindow : DBasic, ISeniorGoodsWindow
	{
		public DbCommand GetReplaceCommand(DbConnection aConn)
		{
			StringBuilder strb = new StringBuilder();
			// In SQLite, REPLACE deletes any row that conflicts on a unique key and then inserts
			// the new one. Columns left out of the statement therefore lose their old values.
			strb.Append("REPLACE INTO " + JW_SeniorGoodsWindow.TableName + " (");
			strb.Append("ITEMNO,");
			strb.Append("ITEMNAME,");
			strb.Append("PRICE1,");
			strb.Append("PRICE1DESC,");
			strb.Append("PRICE2,");
			strb.Append("PRICE2DESC,");
			strb.Append("PRICE3,");
			strb.Append("PRICE3DESC,");
			strb.Append("PRICE4,");
			strb.Append("PRICE4DESC,");
			strb.Append("PRICE5,");
			strb.Append("PRICE5DESC,");
			strb.Append("PRICE6,");
			strb.Append("PRICE6DESC,");
			strb.Append("PRICE7,");
			strb.Append("PRICE7DESC,");
			strb.Append("PRICE8,");
			strb.Append("PRICE8DESC,");
			strb.Append("PRICE9,");
			strb.Append("PRICE9DESC,");
			strb.Append("PRICE10,");
			strb.Append("PRICE10DESC,");
			strb.Append("SALES,");
			strb.Append("STOCK,");
			strb.Append("SINGLE,");
			strb.Append("WHOLE,");
			strb.Append("DISCOUNT,");
			strb.Append("BAR,");
			strb.Append("DLP,");
			strb.Append("CATEGORY,");
			strb.Append("MODDATE,");
			strb.Append("VERSION,");
			strb.Append("SMODEL,");
			strb.Append("STOCKFLAG,");
			strb.Append("STYLENO,");
			strb.Append("STYLENAME,");
			strb.Append("BACKCOLORNO,");
			strb.Append("UNITNAME10,");
			// The last column has no trailing comma. If a column is added, the same position in
			// the values list below must get a placeholder.
			strb.Append("UNITQTY10");
			strb.Append(") values(");
			strb.Append("@ITEMNO,");
			strb.Append("@ITEMNAME,");
			strb.Append("@PRICE1,");
			strb.Append("@PRICE1DESC,");
			strb.Append("@PRICE2,");
			strb.Append("@PRICE2DESC,");
			strb.Append("@PRICE3,");
			strb.Append("@PRICE3DESC,");
			strb.Append("@PRICE4,");
			strb.Append("@PRICE4DESC,");
			strb.Append("@PRICE5,");
			strb.Append("@PRICE5DESC,");
			strb.Append("@PRICE6,");
			strb.Append("@PRICE6DESC,");
			strb.Append("@PRICE7,");
			strb.Append("@PRICE7DESC,");
			strb.Append("@PRICE8,");
			strb.Append("@PRICE8DESC,");
			strb.Append("@PRICE9,");
			strb.Append("@PRICE9DESC,");
			strb.Append("@PRICE10,");
			strb.Append("@PRICE10DESC,");
			strb.Append("@SALES,");
			strb.Append("@STOCK,");
			strb.Append("@SINGLE,");
			strb.Append("@WHOLE,");
			strb.Append("@DISCOUNT,");
			strb.Append("@BAR,");
			strb.Append("@DLP,");
			strb.Append("@CATEGORY,");
			strb.Append("@MODDATE,");
			strb.Append("@VERSION,");
			strb.Append("@SMODEL,");
			strb.Append("@STOCKFLAG,");
			strb.Append("@STYLENO,");
			strb.Append("@STYLENAME,");
			strb.Append("@BACKCOLORNO,");
			strb.Append("@UNITNAME10,");
			// This list must match the column list above in order and in count.
			strb.Append("@UNITQTY10");
			strb.Append(");");
			// Creating the command does not open aConn.
			DbCommand lCmd = new SQLiteCommand();
			lCmd.Connection = aConn;
			lCmd.CommandText = strb.ToString();
			return lCmd;
		}
	}
}
