/*
 * Builds the SQL INSERT statement for the JW_SeniorCard table and wraps it in an SQLite command
 * bound to the caller's connection. The statement names 52 columns and supplies one named
 * placeholder for each, so values travel as parameters instead of being written into the SQL text.
 * The command is only prepared here; the caller fills in the parameters and executes it.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;

using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
	/// <summary>
	/// 数据库表DSeniorCard的访问对象
	/// </summary>
	public partial class DSeniorCard : DBasic, ISeniorCard
	{
		#region ISeniorCard 成员

		#region ISeniorCard 将记录保存到持久性存储设备

		/// <summary>
		/// 获取将JW_SeniorCard对象插入数据库表的命令
		/// </summary>
		/// <param name="aConn">已打开要使用的数据库连接</param>
		/// <returns>获取插入操作使用的命令对象</returns>
		public DbCommand GetInsertCommand(DbConnection aConn)
		{
			// Each fragment starts with whitespace or a comma, so the appended pieces stay
			// separate SQL tokens even though no separator is added between Append calls.
			StringBuilder sql = new StringBuilder();
			// A table name is an identifier and cannot be bound as a parameter, so it is joined
			// straight into the text.
			sql.Append("INSERT INTO " + JW_SeniorCard.TableName + "(");
			// Columns are matched to values by position, so this list and the placeholder list
			// below must keep the same order and count (52 each); adding a column means adding its
			// placeholder at the same position.
			sql.Append("           CreatedUserID");
			sql.Append("			   , Flag");
			sql.Append("			   , StudentCode");
			sql.Append("			   , StudentPGCode");
			sql.Append("			   , XuHao");
			sql.Append("			   , StudentOldCode");
			sql.Append("			   , DYi");
			sql.Append("			   , DEr");
			sql.Append("			   , DSan");
			sql.Append("			   , DBei");
			sql.Append("			   , DTi");
			sql.Append("			   , DLiu");
			sql.Append("			   , DQi");
			sql.Append("			   , IntroNumber");
			sql.Append("			   , DJiu");
			sql.Append("			   , DYe");
			sql.Append("			   , DShi");
			sql.Append("			   , DJia");
			sql.Append("			   , DYi01");
			sql.Append("			   , DShiEr");
			sql.Append("			   , DShiSan");
			sql.Append("			   , DShiSi");
			sql.Append("			   , DLiuJia");
			sql.Append("			   , DLiuJian");
			sql.Append("			   , DLiuBing");
			sql.Append("			   , DLiuYi");
			sql.Append("			   , DLiuYiQTXF");
			sql.Append("			   , DLiuYiQWFenL");
			sql.Append("			   , DLiuBingQTXF");
			sql.Append("			   , DLiuBingQWFenL");
			sql.Append("			   , ShengXiao");
			sql.Append("			   , ChuShengRiQi1");
			sql.Append("			   , ChuShengRiQi");
			sql.Append("			   , FuChuShengRiQi1");
			sql.Append("			   , FuChuShengRiQi");
			sql.Append("			   , ChuShengDiDianB");
			sql.Append("			   , ChuShengDiDian2");
			sql.Append("			   , ChuShengDiDian3");
			sql.Append("			   , ZCh");
			sql.Append("			   , ZXian");
			sql.Append("			   , ZHen");
			sql.Append("			   , TuJiXian");
			sql.Append("			   , TuJiXian1");
			sql.Append("			   , TuJiDaoMing");
			sql.Append("			   , XJZrChengShi");
			sql.Append("			   , XJZrXingPo");
			sql.Append("			   , XJZrLHuLiZhang");
			sql.Append("			   , XJZrLiShu");
			sql.Append("			   , XJZrCunJu");
			sql.Append("			   , SQHFQFuWP");
			sql.Append("			   , SQLJHXiangCun");
			sql.Append("			   , SQLJHXiangCun1");
			sql.Append(")");
			// Appended right after the closing parenthesis, this gives ")VALUES     (", which
			// SQLite accepts because a parenthesis already ends the previous token.
			sql.Append("VALUES     (");
			// Each placeholder repeats its column name with an @ prefix, so a parameter added
			// under that name fills the matching column.
			sql.Append("           @CreatedUserID");
			sql.Append("			   , @Flag");
			sql.Append("			   , @StudentCode");
			sql.Append("			   , @StudentPGCode");
			sql.Append("			   , @XuHao");
			sql.Append("			   , @StudentOldCode");
			sql.Append("			   , @DYi");
			sql.Append("			   , @DEr");
			sql.Append("			   , @DSan");
			sql.Append("			   , @DBei");
			sql.Append("			   , @DTi");
			sql.Append("			   , @DLiu");
			sql.Append("			   , @DQi");
			sql.Append("			   , @IntroNumber");
			sql.Append("			   , @DJiu");
			sql.Append("			   , @DYe");
			sql.Append("			   , @DShi");
			sql.Append("			   , @DJia");
			sql.Append("			   , @DYi01");
			sql.Append("			   , @DShiEr");
			sql.Append("			   , @DShiSan");
			sql.Append("			   , @DShiSi");
			sql.Append("			   , @DLiuJia");
			sql.Append("			   , @DLiuJian");
			sql.Append("			   , @DLiuBing");
			sql.Append("			   , @DLiuYi");
			sql.Append("			   , @DLiuYiQTXF");
			sql.Append("			   , @DLiuYiQWFenL");
			sql.Append("			   , @DLiuBingQTXF");
			sql.Append("			   , @DLiuBingQWFenL");
			sql.Append("			   , @ShengXiao");
			sql.Append("			   , @ChuShengRiQi1");
			sql.Append("			   , @ChuShengRiQi");
			sql.Append("			   , @FuChuShengRiQi1");
			sql.Append("			   , @FuChuShengRiQi");
			sql.Append("			   , @ChuShengDiDianB");
			sql.Append("			   , @ChuShengDiDian2");
			sql.Append("			   , @ChuShengDiDian3");
			sql.Append("			   , @ZCh");
			sql.Append("			   , @ZXian");
			sql.Append("			   , @ZHen");
			sql.Append("			   , @TuJiXian");
			sql.Append("			   , @TuJiXian1");
			sql.Append("			   , @TuJiDaoMing");
			sql.Append("			   , @XJZrChengShi");
			sql.Append("			   , @XJZrXingPo");
			sql.Append("			   , @XJZrLHuLiZhang");
			sql.Append("			   , @XJZrLiShu");
			sql.Append("			   , @XJZrCunJu");
			sql.Append("			   , @SQHFQFuWP");
			sql.Append("			   , @SQLJHXiangCun");
			sql.Append("			   , @SQLJHXiangCun1");
			sql.Append(")");

			// No parameter objects are created here; executing the command before a value is added
			// for every placeholder leaves those placeholders unbound.
			DbCommand insertCommand = new SQLiteCommand();
			// The command runs on the caller's connection, so it shares that connection's state
			// and any transaction begun on it.
			insertCommand.Connection = aConn;
			insertCommand.CommandText = sql.ToString();
			// The return type is the provider-neutral DbCommand, so callers can add parameters and
			// execute without referring to SQLite types.
			return insertCommand;
		}
		#endregion

		#endregion
	}
}
