/*
 * Builds an SQLite command whose text is an INSERT into the sublinks table. The column list has
 * fixed names plus extra entries resolved from the string table, with placeholders in the same
 * order. Only the connection and text are set here, so a value for each ?-prefixed placeholder
 * must be attached before the command runs.
 */
using System.Data.SQLite;
using System.Data.Common;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
	/// <summary>
	/// DPCShortSublinks 的摘要说明
	/// 2024/12/20
	/// </summary>
	public partial class DPCShortSublinks : DBasic, IPCShortSublinks
	{
		/// <summary>
		/// 创建一个插入DPCShortSublinks的Command对象
		/// </summary>  
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DbCommand GetInsertCommand(DbConnection aConn)
		{
			// Fetched once and appended after every extra column and value entry, so each list
			// stays comma-joined up to its fixed last item.
			string separator = StringTable.StringTable.Get(390);
			// Each id is resolved through StringTable into column text, and entry i lines up with
			// entry i of extraValueIds.
			int[] extraColumnIds = {
				9536, 9556, 9572, 38822, 38836, 38856, 38868, 38920, 38934, 38954, 38966,
				39018, 39032, 39052, 39064, 39116, 39130, 39150, 39162, 39214, 39228, 39248,
				39260, 39312, 39326, 39346, 39358, 39410, 39424, 39444, 39456, 39508, 39522,
				39542, 39554, 39606, 39620, 39640, 39652, 39708, 39724, 39746, 39760, 11892 };
			// This array holds 44 ids, the same count as extraColumnIds. Changing one array
			// without the other leaves column and value counts unequal, which makes the INSERT
			// invalid.
			int[] extraValueIds = {
				12110, 12132, 12150, 39818, 39834, 39856, 39870, 39928, 39944, 39966, 39980,
				40038, 40054, 40076, 40090, 40148, 40164, 40186, 40200, 40258, 40274, 40296,
				40310, 40368, 40384, 40406, 40420, 40478, 40494, 40516, 40530, 40588, 40604,
				40626, 40640, 40698, 40714, 40736, 40750, 40812, 40830, 40854, 40870, 14724 };

			StringBuilder strSql=new StringBuilder();
			strSql.Append("Insert into " + JW_PCShortSublinks.TableName + "(");
			strSql.Append("UserID,");
			strSql.Append("Addtime,");
			strSql.Append("FNumber,");
			strSql.Append("Name,");
			strSql.Append("ShortLink,");
			strSql.Append("Remark,");
			strSql.Append("Collections,");
			strSql.Append("ExecTimes,");
			strSql.Append("Pages,");
			strSql.Append("Num,");
			strSql.Append("CategroyId,");
			strSql.Append("SmallClsId,");
			strSql.Append("CategroySubId,");
			// The extra columns sit between CategroySubId and CategroyThirdId, so CategroyThirdId
			// closes the list with ")" and no trailing separator.
			foreach (int columnId in extraColumnIds)
			{
				strSql.Append(StringTable.StringTable.Get(columnId));
				strSql.Append(separator);
			}
			strSql.Append("CategroyThirdId)");
			strSql.Append(" values (");
			strSql.Append("?UserID,");
			strSql.Append("?Addtime,");
			strSql.Append("?FNumber,");
			strSql.Append("?Name,");
			strSql.Append("?ShortLink,");
			strSql.Append("?Remark,");
			strSql.Append("?Collections,");
			strSql.Append("?ExecTimes,");
			strSql.Append("?Pages,");
			strSql.Append("?Num,");
			strSql.Append("?CategroyId,");
			strSql.Append("?SmallClsId,");
			strSql.Append("?CategroySubId,");
			foreach (int valueId in extraValueIds)
			{
				strSql.Append(StringTable.StringTable.Get(valueId));
				strSql.Append(separator);
			}
			strSql.Append("?CategroyThirdId)");
			// Two more string-table entries follow the closing parenthesis of the values list,
			// completing the statement text.
			strSql.Append(StringTable.StringTable.Get(2398));
			strSql.Append(StringTable.StringTable.Get(2182));

			// Gets no parameters or transaction; only the given connection and the built text are
			// assigned.
			DbCommand dCommand=new SQLiteCommand();

		 	dCommand.Connection=aConn;
			dCommand.CommandText=strSql.ToString();

			return dCommand;
		}
    }
}
