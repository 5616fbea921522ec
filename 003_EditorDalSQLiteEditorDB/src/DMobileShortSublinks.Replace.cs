/*
 * Builds a SQLite REPLACE INTO statement that writes one row of the table named by
 * JW_MobileShortSublinks.TableName, covering 58 columns, each bound to a named parameter.
 * GetReplaceCommand assembles the SQL text in two passes: first the column list, then a matching
 * list of placeholders. It then wraps the text in a command tied to the given connection. The
 * caller adds the parameter values, executes the command and disposes of it.
 */
using Editor.Domain.EditorDB;
using System.Data.SQLite;
using System.Data.Common;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
	public partial class DMobileShortSublinks
	{

		/// <summary>
		/// Returns a command that has SQL text and a connection but no parameters. Before executing
		/// it, the caller must add one parameter for each @ placeholder; any placeholder without a
		/// value fails at execution. The connection is not opened here.
		/// </summary>
		public DbCommand GetReplaceCommand(DbConnection aConn)
		{
			StringBuilder SqlReplace = new StringBuilder();

			// In SQLite, REPLACE deletes any existing row that clashes with the new one on a
			// PRIMARY KEY or UNIQUE constraint, then inserts the new row. Calling it again with
			// the same key values overwrites the row instead of raising a constraint error.
			SqlReplace.Append("REPLACE INTO " + JW_MobileShortSublinks.TableName + "(");

			// The columns pair with the VALUES placeholders by position, so the two lists must
			// stay in the same order and have the same length. Adding or removing a column means
			// editing both lists.
			SqlReplace.Append("Xmh,");
			SqlReplace.Append("Xh,");
			SqlReplace.Append("MrkxSms,");
			SqlReplace.Append("SblxSms,");
			SqlReplace.Append("DsmSms,");
			SqlReplace.Append("DsmLxSms,");
			SqlReplace.Append("SplxSms,");
			SqlReplace.Append("LcmSms,");
			SqlReplace.Append("SqrqSms,");
			SqlReplace.Append("BbSms,");
			SqlReplace.Append("DwtdSms,");
			SqlReplace.Append("DwqhrSms,");
			SqlReplace.Append("ZhdsSms,");
			SqlReplace.Append("BlcxdSms,");
			SqlReplace.Append("ZdxSms,");
			SqlReplace.Append("InputblSms,");
			SqlReplace.Append("InputblTypeSms,");
			SqlReplace.Append("KsrqSms,");
			SqlReplace.Append("BzdkSms,");
			SqlReplace.Append("ShlcSms,");
			SqlReplace.Append("JsrqSms,");
			SqlReplace.Append("CwtcnxSms,");
			SqlReplace.Append("CwtcxdSms,");
			SqlReplace.Append("CwdqzhdSms,");
			SqlReplace.Append("ZhdwfwdSms,");
			SqlReplace.Append("FwdwtzdSms,");
			SqlReplace.Append("DwnldSms,");
			SqlReplace.Append("BzSms,");
			SqlReplace.Append("SjkjrqSms,");
			SqlReplace.Append("SjkjdwSms,");
			SqlReplace.Append("ShztSms,");
			SqlReplace.Append("BljsSms,");
			SqlReplace.Append("ShrSms,");
			SqlReplace.Append("SjbmSms,");
			SqlReplace.Append("LianRSms,");
			SqlReplace.Append("LianDhSms,");
			SqlReplace.Append("BmsjSms,");
			SqlReplace.Append("ZdmjSms,");
			SqlReplace.Append("TaxWeiDengJiInput,");
			SqlReplace.Append("TaxWeiDengJiInputType,");
			SqlReplace.Append("DescriptionInput,");
			SqlReplace.Append("DescriptionInputType,");
			SqlReplace.Append("ChuXuEndTimeInput,");
			SqlReplace.Append("ChuXuEndTimeInputType,");
			SqlReplace.Append("CuoWuLiXingInput,");
			SqlReplace.Append("CuoWuLiXingInputType,");
			SqlReplace.Append("CuoWuDiZhiInput,");
			SqlReplace.Append("CuoWuDiZhiInputType,");
			SqlReplace.Append("PreviousPeriodCredentialsInput,");
			SqlReplace.Append("PreviousPeriodCredentialsInputType,");
			SqlReplace.Append("CheckStatusInput,");
			SqlReplace.Append("CheckStatusInputType,");
			SqlReplace.Append("TaxPayerIDNumInput,");
			SqlReplace.Append("TaxPayerIDNumInputType,");
			SqlReplace.Append("TaxPayerNameInput,");
			SqlReplace.Append("TaxPayerNameInputType,");
			SqlReplace.Append("LegalNameInput,");
			// The last column has no trailing comma; a comma before the closing parenthesis would
			// make the statement invalid SQL.
			SqlReplace.Append("LegalNameInputType");
			SqlReplace.Append(") VALUES (");

			// Each placeholder is the column name with an @ prefix, so callers can build parameter
			// names from column names.
			SqlReplace.Append("@Xmh,");
			SqlReplace.Append("@Xh,");
			SqlReplace.Append("@MrkxSms,");
			SqlReplace.Append("@SblxSms,");
			SqlReplace.Append("@DsmSms,");
			SqlReplace.Append("@DsmLxSms,");
			SqlReplace.Append("@SplxSms,");
			SqlReplace.Append("@LcmSms,");
			SqlReplace.Append("@SqrqSms,");
			SqlReplace.Append("@BbSms,");
			SqlReplace.Append("@DwtdSms,");
			SqlReplace.Append("@DwqhrSms,");
			SqlReplace.Append("@ZhdsSms,");
			SqlReplace.Append("@BlcxdSms,");
			SqlReplace.Append("@ZdxSms,");
			SqlReplace.Append("@InputblSms,");
			SqlReplace.Append("@InputblTypeSms,");
			SqlReplace.Append("@KsrqSms,");
			SqlReplace.Append("@BzdkSms,");
			SqlReplace.Append("@ShlcSms,");
			SqlReplace.Append("@JsrqSms,");
			SqlReplace.Append("@CwtcnxSms,");
			SqlReplace.Append("@CwtcxdSms,");
			SqlReplace.Append("@CwdqzhdSms,");
			SqlReplace.Append("@ZhdwfwdSms,");
			SqlReplace.Append("@FwdwtzdSms,");
			SqlReplace.Append("@DwnldSms,");
			SqlReplace.Append("@BzSms,");
			SqlReplace.Append("@SjkjrqSms,");
			SqlReplace.Append("@SjkjdwSms,");
			SqlReplace.Append("@ShztSms,");
			SqlReplace.Append("@BljsSms,");
			SqlReplace.Append("@ShrSms,");
			SqlReplace.Append("@SjbmSms,");
			SqlReplace.Append("@LianRSms,");
			SqlReplace.Append("@LianDhSms,");
			SqlReplace.Append("@BmsjSms,");
			SqlReplace.Append("@ZdmjSms,");
			SqlReplace.Append("@TaxWeiDengJiInput,");
			SqlReplace.Append("@TaxWeiDengJiInputType,");
			SqlReplace.Append("@DescriptionInput,");
			SqlReplace.Append("@DescriptionInputType,");
			SqlReplace.Append("@ChuXuEndTimeInput,");
			SqlReplace.Append("@ChuXuEndTimeInputType,");
			SqlReplace.Append("@CuoWuLiXingInput,");
			SqlReplace.Append("@CuoWuLiXingInputType,");
			SqlReplace.Append("@CuoWuDiZhiInput,");
			SqlReplace.Append("@CuoWuDiZhiInputType,");
			SqlReplace.Append("@PreviousPeriodCredentialsInput,");
			SqlReplace.Append("@PreviousPeriodCredentialsInputType,");
			SqlReplace.Append("@CheckStatusInput,");
			SqlReplace.Append("@CheckStatusInputType,");
			SqlReplace.Append("@TaxPayerIDNumInput,");
			SqlReplace.Append("@TaxPayerIDNumInputType,");
			SqlReplace.Append("@TaxPayerNameInput,");
			SqlReplace.Append("@TaxPayerNameInputType,");
			SqlReplace.Append("@LegalNameInput,");
			// Like the column list, this last entry has no trailing comma.
			SqlReplace.Append("@LegalNameInputType");
			SqlReplace.Append(")");

			// A SQLiteCommand is created but returned as DbCommand, so callers only use the
			// general ADO.NET command API.
			DbCommand dbCommand = new SQLiteCommand();
			dbCommand.Connection = aConn;
			dbCommand.CommandText = SqlReplace.ToString();
			// The caller owns the returned command and is responsible for disposing of it.
			return dbCommand;
		}
	}
}
