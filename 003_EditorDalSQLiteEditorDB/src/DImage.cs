using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Image数据操作类: the table commands that the editor's logic calls through DalFactory.EditorDB.Image
    /// and that the first commit does not hold. Written in the form of the other D* classes: each
    /// method only builds a command on the given connection; values travel as parameters. Columns:
    /// the values JW_Image hands to SQL (SqlGetX).
    /// </summary>
    public class DImage : Basic.DBasic, IImage
    {
        #region Insert
        /// <summary>
        /// 获取新增命令; the values are set afterwards with SetParameter(aComm, aModel).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder sbCmd = new StringBuilder();
            sbCmd.Append("INSERT INTO " + JW_Image.TableName + "(");
            sbCmd.Append("UUID,ID,URL,OnlineURL,Width,Height,OnlineStatus,Tag,TagBak,TagWord,TagWordBak,Type,Source,AddTime,UpdateTIme,IsBindGroup");
            sbCmd.Append(") VALUES (");
            sbCmd.Append("@UUID,@ID,@URL,@OnlineURL,@Width,@Height,@OnlineStatus,@Tag,@TagBak,@TagWord,@TagWordBak,@Type,@Source,@AddTime,@UpdateTIme,@IsBindGroup");
            sbCmd.Append(");");

            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            return oRst;
        }

        /// <summary>
        /// 获取新增修改命令: a row with the same UUID is replaced whole.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "REPLACE INTO " + JW_Image.TableName + "(UUID,ID,URL,OnlineURL,Width,Height,OnlineStatus,Tag,TagBak,TagWord,TagWordBak,Type,Source,AddTime,UpdateTIme,IsBindGroup) VALUES (@UUID,@ID,@URL,@OnlineURL,@Width,@Height,@OnlineStatus,@Tag,@TagBak,@TagWord,@TagWordBak,@Type,@Source,@AddTime,@UpdateTIme,@IsBindGroup);";
            return oRst;
        }
        #endregion

        #region Delete
        /// <summary>
        /// 获取删除命令; a null or empty filter deletes every row of the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("DELETE FROM " + JW_Image.TableName + " ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            sbCmd.Append(";");

            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());
            return oRst;
        }

        #endregion

        #region Update
        /// <summary>
        /// 获取编辑命令; each column gets a parameter of its own name, set with SetParameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("UPDATE " + JW_Image.TableName + " SET ");
            sbCmd.Append(string.Join(",", aColumns.Select(c => c + "=@" + c)));
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            sbCmd.Append(";");

            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());
            return oRst;
        }

        /// <summary>
        /// 获取编辑命令(按UUID)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "UPDATE " + JW_Image.TableName + " SET " + string.Join(",", aColumns.Select(c => c + "=@" + c)) + " WHERE UUID=@UUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            return oRst;
        }
        #endregion

        #region Select
        /// <summary>
        /// 获取查询命令; no columns selects every column of the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("SELECT ");
            if (aColumns == null || aColumns.Length == 0)
            {
                sbCmd.Append(JW_Image.TableName + ".*");
            }
            else
            {
                sbCmd.Append(string.Join(",", aColumns.Select(c => string.IsNullOrEmpty(c.TableName) ? c.ColumnName : c.TableName + "." + c.ColumnName)));
            }
            sbCmd.Append(" FROM " + JW_Image.TableName + " ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");

            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());
            return oRst;
        }
        #endregion

        #region 辅助实体
        public void SetParameter(DbCommand aComm, JW_Image aModel)
        {
            SetParameter(aComm, @"UUID", aModel.SqlGetUUID());
            SetParameter(aComm, @"ID", aModel.SqlGetID());
            SetParameter(aComm, @"URL", aModel.SqlGetURL());
            SetParameter(aComm, @"OnlineURL", aModel.SqlGetOnlineURL());
            SetParameter(aComm, @"Width", aModel.SqlGetWidth());
            SetParameter(aComm, @"Height", aModel.SqlGetHeight());
            SetParameter(aComm, @"OnlineStatus", aModel.SqlGetOnlineStatus());
            SetParameter(aComm, @"Tag", aModel.SqlGetTag());
            SetParameter(aComm, @"TagBak", aModel.SqlGetTagBak());
            SetParameter(aComm, @"TagWord", aModel.SqlGetTagWord());
            SetParameter(aComm, @"TagWordBak", aModel.SqlGetTagWordBak());
            SetParameter(aComm, @"Type", aModel.SqlGetType());
            SetParameter(aComm, @"Source", aModel.SqlGetSource());
            SetParameter(aComm, @"AddTime", aModel.SqlGetAddTime());
            SetParameter(aComm, @"UpdateTIme", aModel.SqlGetUpdateTIme());
            SetParameter(aComm, @"IsBindGroup", aModel.SqlGetIsBindGroup());
        }

        /// <summary>
        /// Sets only the named columns; unknown names are skipped.
        /// </summary>
        public void SetParameter(DbCommand aComm, JW_Image aModel, params string[] aColumns)
        {
            foreach (string sColumn in aColumns)
            {
                switch (sColumn)
                {
                    case @"UUID":
                        SetParameter(aComm, @"UUID", aModel.SqlGetUUID());
                        break;
                    case @"ID":
                        SetParameter(aComm, @"ID", aModel.SqlGetID());
                        break;
                    case @"URL":
                        SetParameter(aComm, @"URL", aModel.SqlGetURL());
                        break;
                    case @"OnlineURL":
                        SetParameter(aComm, @"OnlineURL", aModel.SqlGetOnlineURL());
                        break;
                    case @"Width":
                        SetParameter(aComm, @"Width", aModel.SqlGetWidth());
                        break;
                    case @"Height":
                        SetParameter(aComm, @"Height", aModel.SqlGetHeight());
                        break;
                    case @"OnlineStatus":
                        SetParameter(aComm, @"OnlineStatus", aModel.SqlGetOnlineStatus());
                        break;
                    case @"Tag":
                        SetParameter(aComm, @"Tag", aModel.SqlGetTag());
                        break;
                    case @"TagBak":
                        SetParameter(aComm, @"TagBak", aModel.SqlGetTagBak());
                        break;
                    case @"TagWord":
                        SetParameter(aComm, @"TagWord", aModel.SqlGetTagWord());
                        break;
                    case @"TagWordBak":
                        SetParameter(aComm, @"TagWordBak", aModel.SqlGetTagWordBak());
                        break;
                    case @"Type":
                        SetParameter(aComm, @"Type", aModel.SqlGetType());
                        break;
                    case @"Source":
                        SetParameter(aComm, @"Source", aModel.SqlGetSource());
                        break;
                    case @"AddTime":
                        SetParameter(aComm, @"AddTime", aModel.SqlGetAddTime());
                        break;
                    case @"UpdateTIme":
                        SetParameter(aComm, @"UpdateTIme", aModel.SqlGetUpdateTIme());
                        break;
                    case @"IsBindGroup":
                        SetParameter(aComm, @"IsBindGroup", aModel.SqlGetIsBindGroup());
                        break;
                }
            }
        }
        #endregion

        #region 辅助where
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_Image.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_Image.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        #endregion

        #region 辅助sort
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            return GetSort(JW_Image.TableName, aColumnName, aOrder);
        }
        #endregion
    }
}

