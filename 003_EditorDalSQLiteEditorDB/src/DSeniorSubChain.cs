using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using System.Data.Common;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
	/// <summary>
	/// 资金链子链明细，是展开后的子链条
	/// </summary>
	public partial class DSeniorSubChain : DBasic, ISeniorSubChain
	{
#if SUBCHAIN_OTHER_TABLE_COLUMNS
        // Written for another table's columns (GZXX1ID …, FromAccount …) that no part holds; the insert
        // command stands in DSeniorSubChain.Table.cs.
        /// <summary>
        /// 获取插入的Command
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <returns></returns>
		public DbCommand GetInsertCommand(DbConnection aConn)
		{
			// Builds only the SQL text; no parameter objects are added here, so the caller must
			// add one value for each of the 26 @-named placeholders before executing.
			StringBuilder vBuilder = new StringBuilder();
			// The table name is concatenated into the SQL, not bound, and brackets quote it. Names
			// in this list must stay in the same order and count as the VALUES list below.
			vBuilder.Append(@"INSERT INTO [" + JW_SeniorSubChain.TableName + "] (");
			vBuilder.Append(@" [GZXX1ID]");
			vBuilder.Append(@",[GZXX2ID]");
			vBuilder.Append(@",[GZXX3ID]");
            vBuilder.Append(@",[GZXX4ID]");
            vBuilder.Append(@",[GZXX5ID]");
            vBuilder.Append(@",[GZXX6ID]");
            vBuilder.Append(@",[GZXX7ID]");
            vBuilder.Append(@",[GZXX8ID]");
            vBuilder.Append(@",[GZXX9ID]");
            vBuilder.Append(@",[GZXX10ID]");
            vBuilder.Append(@",[GZXX11ID]");
            vBuilder.Append(@",[GZXX12ID]");
            vBuilder.Append(@",[GZXX13ID]");
            vBuilder.Append(@",[GZXX14ID]");
            vBuilder.Append(@",[GZXX15ID]");
            vBuilder.Append(@",[FromAccountID]"); 
            vBuilder.Append(@",[FromAccountNumber]"); 
            vBuilder.Append(@",[FromCertificateNO]"); 
            vBuilder.Append(@",[FromName]"); 
            vBuilder.Append(@",[ToAccountID]"); 
            vBuilder.Append(@",[ToAccountNumber]"); 
            vBuilder.Append(@",[ToCertificateNO]"); 
            vBuilder.Append(@",[ToName]"); 
            vBuilder.Append(@",[FromToID]"); 
            vBuilder.Append(@",[DealCust]"); 
            vBuilder.Append(@",[IsMatch]");
			// Each placeholder here pairs by position with the column above. Adding a column means
			// adding it to both lists at the same position.
			vBuilder.Append(@") VALUES (");
			vBuilder.Append(@" @GZXX1ID");
			vBuilder.Append(@",@GZXX2ID");
			vBuilder.Append(@",@GZXX3ID");
            vBuilder.Append(@",@GZXX4ID");
            vBuilder.Append(@",@GZXX5ID");
            vBuilder.Append(@",@GZXX6ID");
            vBuilder.Append(@",@GZXX7ID");
            vBuilder.Append(@",@GZXX8ID");
            vBuilder.Append(@",@GZXX9ID");
            vBuilder.Append(@",@GZXX10ID");
            vBuilder.Append(@",@GZXX11ID");
            vBuilder.Append(@",@GZXX12ID");
            vBuilder.Append(@",@GZXX13ID");
            vBuilder.Append(@",@GZXX14ID");
            vBuilder.Append(@",@GZXX15ID");
            vBuilder.Append(@",@FromAccountID"); 
            vBuilder.Append(@",@FromAccountNumber"); 
            vBuilder.Append(@",@FromCertificateNO"); 
            vBuilder.Append(@",@FromName"); 
            vBuilder.Append(@",@ToAccountID"); 
            vBuilder.Append(@",@ToAccountNumber"); 
            vBuilder.Append(@",@ToCertificateNO"); 
            vBuilder.Append(@",@ToName"); 
            vBuilder.Append(@",@FromToID"); 
            vBuilder.Append(@",@DealCust"); 
            vBuilder.Append(@",@IsMatch");
			vBuilder.Append(@")  ");

			// The command is created directly rather than through aConn, so no transaction is
			// attached. The caller owns and disposes it, and must set Transaction itself if one is
			// in use.
			DbCommand vCommand = new System.Data.SQLite.SQLiteCommand();
			vCommand.Connection = aConn;
			vCommand.CommandText = vBuilder.ToString();
			return vCommand;
		}
#endif
    }
}
