/*
 * Builds the SQLite upsert command for the senior Android detail table: an INSERT OR REPLACE
 * naming eight columns, each matched by a same-named parameter placeholder, returned on the
 * caller's connection with no parameters bound.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using System.Runtime.CompilerServices;
using Pro.Common;

using Editor.DalInterface.EditorDB;

using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
	public partial class DSeniorAndroidDetail : DBasic, ISeniorAndroidDetail
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetReplaceCommand(DbConnection aConn)
		{
			StringBuilder sqlBuilder = new StringBuilder();
			// INSERT OR REPLACE deletes any row that clashes on a unique or primary key before
			// inserting, so writing an existing record replaces the whole row.
			sqlBuilder.Append("INSERT OR REPLACE INTO " + JW_SeniorAndroidDetail.TableName + " (");
			sqlBuilder.Append(" ChongFanBaoID,");
			sqlBuilder.Append(" UrlID,");
			sqlBuilder.Append(" JuBaoFangShi,");
			sqlBuilder.Append(" JuBaoFangShiRemark,");
			sqlBuilder.Append(" DeviceMode,");
			sqlBuilder.Append(" RefreshCount,");
			sqlBuilder.Append(" FindUrlTime,");
			sqlBuilder.Append(" CollectTime");		
			sqlBuilder.Append(")");
			// The placeholders must keep the column list's order and its count of eight.
			sqlBuilder.Append(" VALUES (");
			sqlBuilder.Append(" @ChongFanBaoID,");
			sqlBuilder.Append(" @UrlID,");
			sqlBuilder.Append(" @JuBaoFangShi,");
			sqlBuilder.Append(" @JuBaoFangShiRemark,");
			sqlBuilder.Append(" @DeviceMode,");
			sqlBuilder.Append(" @RefreshCount,");
			sqlBuilder.Append(" @FindUrlTime,");
			sqlBuilder.Append(" @CollectTime");		
			sqlBuilder.Append(")");
			DbCommand cmd = new SQLiteCommand();
			cmd.Connection = aConn;
			cmd.CommandText = sqlBuilder.ToString();
			return cmd;
		}
	}
}
