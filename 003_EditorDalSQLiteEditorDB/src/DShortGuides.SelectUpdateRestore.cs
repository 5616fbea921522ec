/*
 * Builds, without running them, SQLite commands for the JW_ShortGuides table: a filtered, grouped
 * and sorted SELECT, column updates chosen by a WHERE list or by Uuid, and restore updates that
 * reset Deleted and UpdFlag to 0. Each builder writes its SQL into a StringBuilder. Where a
 * SqlWhere list is given, SqlClauseBuilder appends the clause text and adds its parameters to the
 * same list the builder later attaches. Every builder ends the text with a second statement,
 * SELECT changes(), and returns a command set to the given connection. For the update and restore
 * builders, most SET placeholders get no value here; the returned command holds only the
 * parameters these methods and SqlClauseBuilder add.
 */
using System;
using System.Collections.Generic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Model;
using System.Text;
using Editor.Domain.EditorDB;
using System.Data.Common;
using System.Data.SQLite;
using Editor.DalSQLite.Basic;
using Pro.Common;
using Sql;
namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    ///  表JW_ShortGuides的数据访问层
    /// </summary>
    public partial class DShortGuides : DBasic, IShortGuides
    {
        #region 数据库访问方法

        /// <summary>
        /// Returns a SELECT over JW_ShortGuides. A null or empty column list selects every column
        /// of the table; otherwise each SqlColumn is written as Column or Table.Column, in the
        /// given order. Clauses follow in the order WHERE, GROUP BY, ORDER BY, which is the order
        /// SQL requires.
        /// </summary>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder SQLStr = new StringBuilder();
            List<SQLiteParameter> paramlist = new List<SQLiteParameter>();
            SQLStr.Append("SELECT ");
            if (aColumns == null || aColumns.Length == 0)
            {
                SQLStr.Append(JW_ShortGuides.TableName + ".* ");
            }
            else
            {
                foreach (SqlColumn sqlColumn in aColumns)
                {
                    if (string.IsNullOrEmpty(sqlColumn.TableName))
                    {
                        SQLStr.Append(sqlColumn.ColumnName + ", ");
                    }
                    else
                    {
                        SQLStr.Append(sqlColumn.TableName + "." + sqlColumn.ColumnName + ", ");
                    }
                }
                // Deletes only the comma of the last ", " and keeps the space, so FROM follows
                // directly. For columns A and B the text becomes "SELECT A, B FROM ...".
                SQLStr.Remove(SQLStr.Length - 2, 1);
            }
            SQLStr.Append("FROM " + JW_ShortGuides.TableName + " ");
            //Where条件
            SqlClauseBuilder.AppendWhere(SQLStr, aWhere, paramlist);
            //分组
            SqlClauseBuilder.AppendGroupBy(SQLStr, aGroups);
            //排序
            SqlClauseBuilder.AppendOrderBy(SQLStr, aSorts);
            // The extra statement is joined to the query by a semicolon within the same command
            // text.
            SQLStr.Append(";SELECT changes();");
            DbCommand cm = new SQLiteCommand();
            cm.Connection = aConn;
            cm.CommandText = SQLStr.ToString();
            // Only parameters produced by AppendWhere are attached, since the column list and FROM
            // part contain no placeholders.
            cm.Parameters.AddRange(paramlist.ToArray());
            return cm;
        }

        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With nothing to set, no UPDATE is generated and the returned command runs only
            // SELECT changes(). The cast here throws InvalidCastException if aConn is not a
            // SQLiteConnection, while the main path assigns aConn through the DbCommand property.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand { Connection = (SQLiteConnection)aConn, CommandText = "SELECT changes();" };
            }
            StringBuilder SQLStr = new StringBuilder();
            List<SQLiteParameter> paramlist = new List<SQLiteParameter>();
            SQLStr.Append("UPDATE " + JW_ShortGuides.TableName + " SET ");
            foreach (string aColumn in aColumns)
            {
                // Column names go into the SQL text as given, and the placeholder repeats the
                // name, so "Marker" becomes "Marker=@Marker, ".
                SQLStr.Append(aColumn + "=@" + aColumn + ", ");
            }
            // Same trim as in the select builder: {"Marker","Grad"} yields "SET Marker=@Marker,
            // Grad=@Grad ", keeping the trailing space for the next clause.
            SQLStr.Remove(SQLStr.Length - 2, 1);
            //Where条件
            SqlClauseBuilder.AppendWhere(SQLStr, aWhere, paramlist);
            SQLStr.Append(";SELECT changes();");
            DbCommand cm = new SQLiteCommand();
            cm.Connection = aConn;
            cm.CommandText = SQLStr.ToString();
            cm.Parameters.AddRange(paramlist.ToArray());
            return cm;
        }

        /// <summary>
        /// Works like the WHERE-list overload, but the row is picked by its Uuid instead of a
        /// SqlWhere list.
        /// </summary>
        public DbCommand GetUpdateCommand(DbConnection aConn, Int64 aUuid, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand { Connection = (SQLiteConnection)aConn, CommandText = "SELECT changes();" };
            }
            StringBuilder SQLStr = new StringBuilder();
            List<SQLiteParameter> paramlist = new List<SQLiteParameter>();
            SQLStr.Append("UPDATE " + JW_ShortGuides.TableName + " SET ");
            foreach (string aColumn in aColumns)
            {
                SQLStr.Append(aColumn + "=@" + aColumn + ", ");
            }
            SQLStr.Remove(SQLStr.Length - 2, 1);
            // @Uuid is the only parameter this overload binds. If "Uuid" is also in aColumns, its
            // SET placeholder shares this parameter and receives aUuid as well.
            SQLStr.Append("WHERE Uuid=@Uuid;");
            SQLStr.Append("SELECT changes();");
            paramlist.Add(new SQLiteParameter("@Uuid") { Value = (aUuid) });
            DbCommand cm = new SQLiteCommand();
            cm.Connection = aConn;
            cm.CommandText = SQLStr.ToString();
            cm.Parameters.AddRange(paramlist.ToArray());
            return cm;
        }

        /// <summary>
        /// Returns an UPDATE that writes every listed column of the rows matched by aWhere from
        /// placeholders of the same names. Only four of those placeholders get values in this
        /// method; the rest of the parameter list comes from AppendWhere.
        /// </summary>
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder SQLStr = new StringBuilder();
            List<SQLiteParameter> paramlist = new List<SQLiteParameter>();
            SQLStr.Append("UPDATE " + JW_ShortGuides.TableName + " SET ");
            #region 表列
            // Forty-three columns are listed, each assigned from a placeholder of the same name.
            // The last four are the ones bound under the parameter region.
            SQLStr.Append("Uuid=@Uuid, ");
            SQLStr.Append("Sid=@Sid, ");
            SQLStr.Append("PUuid=@PUuid, ");
            SQLStr.Append("Category=@Category, ");
            SQLStr.Append("TitleName=@TitleName, ");
            SQLStr.Append("Marker=@Marker, ");
            SQLStr.Append("NumberTitle=@NumberTitle, ");
            SQLStr.Append("NameTitle=@NameTitle, ");
            SQLStr.Append("RoCid=@RoCid, ");
            SQLStr.Append("RoCsn=@RoCsn, ");
            SQLStr.Append("RoCname=@RoCname, ");
            SQLStr.Append("LotId=@LotId, ");
            SQLStr.Append("HuxingId=@HuxingId, ");
            SQLStr.Append("RoomState=@RoomState, ");
            SQLStr.Append("RoRoNo=@RoRoNo, ");
            SQLStr.Append("RoRoNoAlias=@RoRoNoAlias, ");
            SQLStr.Append("RoRfNo=@RoRfNo, ");
            SQLStr.Append("RoRfNoAlias=@RoRfNoAlias, ");
            SQLStr.Append("RoRoNoOriginal=@RoRoNoOriginal, ");
            SQLStr.Append("RoRfNoOriginal=@RoRfNoOriginal, ");
            SQLStr.Append("FvAvtStatus=@FvAvtStatus, ");
            SQLStr.Append("RoStamp=@RoStamp, ");
            SQLStr.Append("ShaId=@ShaId, ");
            SQLStr.Append("GroundId=@GroundId, ");
            SQLStr.Append("RoKind=@RoKind, ");
            SQLStr.Append("RoWriteResult=@RoWriteResult, ");
            SQLStr.Append("NewestState=@NewestState, ");
            SQLStr.Append("Grad=@Grad, ");
            SQLStr.Append("RftId=@RftId, ");
            SQLStr.Append("RoofId=@RoofId, ");
            SQLStr.Append("RoofPartId=@RoofPartId, ");
            SQLStr.Append("BnkId=@BnkId, ");
            SQLStr.Append("BnkHtId=@BnkHtId, ");
            SQLStr.Append("KitId=@KitId, ");
            SQLStr.Append("KitHtId=@KitHtId, ");
            SQLStr.Append("BathId=@BathId, ");
            SQLStr.Append("BathHtId=@BathHtId, ");
            SQLStr.Append("WalId=@WalId, ");
            SQLStr.Append("WalHtId=@WalHtId, ");
            SQLStr.Append("Deleted=@Deleted, ");
            SQLStr.Append("UpdFlag=@UpdFlag, ");
            SQLStr.Append("LastUpdated=@LastUpdated, ");
            SQLStr.Append("UploadResult=@UploadResult, ");
            SQLStr.Remove(SQLStr.Length - 1, 1);
            #endregion
            //Where条件
            SqlClauseBuilder.AppendWhere(SQLStr, aWhere, paramlist);
            SQLStr.Append(";SELECT changes();");
            #region 参数列
            // Deleted and UpdFlag both receive 0, and UploadResult an empty string, whatever rows
            // the WHERE clause matches.
            paramlist.Add(new SQLiteParameter("@Deleted") { Value = (0) });
            paramlist.Add(new SQLiteParameter("@UpdFlag") { Value = (0) });
            paramlist.Add(new SQLiteParameter("@UploadResult") { Value = string.Empty });
            // MyTools.CurrentDateTime() is called when the command is built, not when it runs. A
            // command executed later still stores that earlier value in LastUpdated.
            paramlist.Add(new SQLiteParameter("@LastUpdated") { Value = MyTools.CurrentDateTime() });
            #endregion
            DbCommand cm = new SQLiteCommand();
            cm.Connection = aConn;
            cm.CommandText = SQLStr.ToString();
            cm.Parameters.AddRange(paramlist.ToArray());
            return cm;
        }

        /// <summary>
        /// Restores one row chosen by Uuid. It writes the same forty-three-column list as the
        /// WHERE-list overload and binds the same four fixed values.
        /// </summary>
        public DbCommand GetRestoreCommand(DbConnection aConn, Int64 aUuid)
        {
            StringBuilder SQLStr = new StringBuilder();
            List<SQLiteParameter> paramlist = new List<SQLiteParameter>();
            SQLStr.Append("UPDATE " + JW_ShortGuides.TableName + " SET ");
            #region 表列
            SQLStr.Append("Uuid=@Uuid, ");
            SQLStr.Append("Sid=@Sid, ");
            SQLStr.Append("PUuid=@PUuid, ");
            SQLStr.Append("Category=@Category, ");
            SQLStr.Append("TitleName=@TitleName, ");
            SQLStr.Append("Marker=@Marker, ");
            SQLStr.Append("NumberTitle=@NumberTitle, ");
            SQLStr.Append("NameTitle=@NameTitle, ");
            SQLStr.Append("RoCid=@RoCid, ");
            SQLStr.Append("RoCsn=@RoCsn, ");
            SQLStr.Append("RoCname=@RoCname, ");
            SQLStr.Append("LotId=@LotId, ");
            SQLStr.Append("HuxingId=@HuxingId, ");
            SQLStr.Append("RoomState=@RoomState, ");
            SQLStr.Append("RoRoNo=@RoRoNo, ");
            SQLStr.Append("RoRoNoAlias=@RoRoNoAlias, ");
            SQLStr.Append("RoRfNo=@RoRfNo, ");
            SQLStr.Append("RoRfNoAlias=@RoRfNoAlias, ");
            SQLStr.Append("RoRoNoOriginal=@RoRoNoOriginal, ");
            SQLStr.Append("RoRfNoOriginal=@RoRfNoOriginal, ");
            SQLStr.Append("FvAvtStatus=@FvAvtStatus, ");
            SQLStr.Append("RoStamp=@RoStamp, ");
            SQLStr.Append("ShaId=@ShaId, ");
            SQLStr.Append("GroundId=@GroundId, ");
            SQLStr.Append("RoKind=@RoKind, ");
            SQLStr.Append("RoWriteResult=@RoWriteResult, ");
            SQLStr.Append("NewestState=@NewestState, ");
            SQLStr.Append("Grad=@Grad, ");
            SQLStr.Append("RftId=@RftId, ");
            SQLStr.Append("RoofId=@RoofId, ");
            SQLStr.Append("RoofPartId=@RoofPartId, ");
            SQLStr.Append("BnkId=@BnkId, ");
            SQLStr.Append("BnkHtId=@BnkHtId, ");
            SQLStr.Append("KitId=@KitId, ");
            SQLStr.Append("KitHtId=@KitHtId, ");
            SQLStr.Append("BathId=@BathId, ");
            SQLStr.Append("BathHtId=@BathHtId, ");
            SQLStr.Append("WalId=@WalId, ");
            SQLStr.Append("WalHtId=@WalHtId, ");
            SQLStr.Append("Deleted=@Deleted, ");
            SQLStr.Append("UpdFlag=@UpdFlag, ");
            SQLStr.Append("LastUpdated=@LastUpdated, ");
            SQLStr.Append("UploadResult=@UploadResult, ");
            SQLStr.Remove(SQLStr.Length - 1, 1);
            #endregion
            // The WHERE placeholder is the same @Uuid used by the first SET entry, so the matched
            // row's Uuid is written back with its own value, aUuid.
            SQLStr.Append("WHERE Uuid=@Uuid;");
            SQLStr.Append("SELECT changes();");
            #region 参数列
            paramlist.Add(new SQLiteParameter("@Deleted") { Value = (0) });
            paramlist.Add(new SQLiteParameter("@UpdFlag") { Value = (0) });
            paramlist.Add(new SQLiteParameter("@UploadResult") { Value = string.Empty });
            paramlist.Add(new SQLiteParameter("@LastUpdated") { Value = MyTools.CurrentDateTime() });
            // Five parameters in total are bound here. The other SET placeholders get no value
            // from this method.
            paramlist.Add(new SQLiteParameter("@Uuid") { Value = (aUuid) });
            #endregion
            DbCommand cm = new SQLiteCommand();
            cm.Connection = aConn;
            cm.CommandText = SQLStr.ToString();
            cm.Parameters.AddRange(paramlist.ToArray());
            return cm;
        }

        #endregion

    }
}
