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
    /// Group数据操作类: the table commands that the editor's logic calls through IEditorDB.Group and
    /// that the first commit does not hold. Written in the form of the other D* classes: each
    /// method only builds a command on the given connection; values travel as parameters.
    /// </summary>
    public partial class DGroup : Basic.DBasic, IGroup
    {
        /// <summary>
        /// 组表名 (set by the constructor in DGroup.UploadCommands.cs)
        /// </summary>
        private readonly string groupTableName;

        #region Insert
        /// <summary>
        /// 获取新增命令; the values are set afterwards with SetParameter(aComm, aModel).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder sbCmd = new StringBuilder();
            sbCmd.Append("INSERT INTO " + JW_Group.TableName + "(");
            sbCmd.Append("UUID,ID,PlanUUID,PlanID,LocalStatus,OnlineStatus,RepeatStatus,ConflictsStatus,ChildStatus,Tag,TagBak,Name,NameBak,PinYin,PinYinBak,Price,PriceBak,Negative,NegativeBak,ExactNegative,ExactNegativeBak,Pause,PauseBak,Repeat,RepeatBak,NegativeCount,ExactNegativeCount,ImageIDs,ImageCounts,ImagePCCount,ImageMobileCount,LastUpdateTime");
            sbCmd.Append(") VALUES (");
            sbCmd.Append("@UUID,@ID,@PlanUUID,@PlanID,@LocalStatus,@OnlineStatus,@RepeatStatus,@ConflictsStatus,@ChildStatus,@Tag,@TagBak,@Name,@NameBak,@PinYin,@PinYinBak,@Price,@PriceBak,@Negative,@NegativeBak,@ExactNegative,@ExactNegativeBak,@Pause,@PauseBak,@Repeat,@RepeatBak,@NegativeCount,@ExactNegativeCount,@ImageIDs,@ImageCounts,@ImagePCCount,@ImageMobileCount,@LastUpdateTime");
            sbCmd.Append(");");

            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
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
            sbCmd.Append("DELETE FROM " + JW_Group.TableName + " ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            sbCmd.Append(";");

            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());
            return oRst;
        }

        /// <summary>
        /// 获取删除命令(按UUID); the UUID can also be set later through the parameter "UUID".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "DELETE FROM " + JW_Group.TableName + " WHERE UUID=@UUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            return oRst;
        }
        #endregion

        #region 辅助实体
        /// <summary>
        /// 列的最大值; 0 on an empty table.
        /// </summary>
        public long GetMax(DbConnection aConn, string aColumn)
        {
            return MyConvert.ToLong(ExecuteScalar(aConn, "SELECT MAX(" + aColumn + ") FROM " + JW_Group.TableName + ";"));
        }

        public void SetParameter(DbCommand aComm, JW_Group aModel)
        {
            SetParameter(aComm, @"UUID", aModel.SqlGetUUID());
            SetParameter(aComm, @"ID", aModel.SqlGetID());
            SetParameter(aComm, @"PlanUUID", aModel.SqlGetPlanUUID());
            SetParameter(aComm, @"PlanID", aModel.SqlGetPlanID());
            SetParameter(aComm, @"LocalStatus", aModel.SqlGetLocalStatus());
            SetParameter(aComm, @"OnlineStatus", aModel.SqlGetOnlineStatus());
            SetParameter(aComm, @"RepeatStatus", aModel.SqlGetRepeatStatus());
            SetParameter(aComm, @"ConflictsStatus", aModel.SqlGetConflictsStatus());
            SetParameter(aComm, @"ChildStatus", aModel.SqlGetChildStatus());
            SetParameter(aComm, @"Tag", aModel.SqlGetTag());
            SetParameter(aComm, @"TagBak", aModel.SqlGetTagBak());
            SetParameter(aComm, @"Name", aModel.SqlGetName());
            SetParameter(aComm, @"NameBak", aModel.SqlGetNameBak());
            SetParameter(aComm, @"PinYin", aModel.SqlGetPinYin());
            SetParameter(aComm, @"PinYinBak", aModel.SqlGetPinYinBak());
            SetParameter(aComm, @"Price", aModel.SqlGetPrice());
            SetParameter(aComm, @"PriceBak", aModel.SqlGetPriceBak());
            SetParameter(aComm, @"Negative", aModel.SqlGetNegative());
            SetParameter(aComm, @"NegativeBak", aModel.SqlGetNegativeBak());
            SetParameter(aComm, @"ExactNegative", aModel.SqlGetExactNegative());
            SetParameter(aComm, @"ExactNegativeBak", aModel.SqlGetExactNegativeBak());
            SetParameter(aComm, @"Pause", aModel.SqlGetPause());
            SetParameter(aComm, @"PauseBak", aModel.SqlGetPauseBak());
            SetParameter(aComm, @"Repeat", aModel.SqlGetRepeat());
            SetParameter(aComm, @"RepeatBak", aModel.SqlGetRepeatBak());
            SetParameter(aComm, @"NegativeCount", aModel.SqlGetNegativeCount());
            SetParameter(aComm, @"ExactNegativeCount", aModel.SqlGetExactNegativeCount());
            SetParameter(aComm, @"ImageIDs", aModel.SqlGetImageIDs());
            SetParameter(aComm, @"ImageCounts", aModel.SqlGetImageCounts());
            SetParameter(aComm, @"ImagePCCount", aModel.SqlGetImagePCCount());
            SetParameter(aComm, @"ImageMobileCount", aModel.SqlGetImageMobileCount());
            SetParameter(aComm, @"LastUpdateTime", aModel.SqlGetLastUpdateTime());
        }

        /// <summary>
        /// Sets only the named columns; unknown names are skipped.
        /// </summary>
        public void SetParameter(DbCommand aComm, JW_Group aModel, params string[] aColumns)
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
                    case @"PlanUUID":
                        SetParameter(aComm, @"PlanUUID", aModel.SqlGetPlanUUID());
                        break;
                    case @"PlanID":
                        SetParameter(aComm, @"PlanID", aModel.SqlGetPlanID());
                        break;
                    case @"LocalStatus":
                        SetParameter(aComm, @"LocalStatus", aModel.SqlGetLocalStatus());
                        break;
                    case @"OnlineStatus":
                        SetParameter(aComm, @"OnlineStatus", aModel.SqlGetOnlineStatus());
                        break;
                    case @"RepeatStatus":
                        SetParameter(aComm, @"RepeatStatus", aModel.SqlGetRepeatStatus());
                        break;
                    case @"ConflictsStatus":
                        SetParameter(aComm, @"ConflictsStatus", aModel.SqlGetConflictsStatus());
                        break;
                    case @"ChildStatus":
                        SetParameter(aComm, @"ChildStatus", aModel.SqlGetChildStatus());
                        break;
                    case @"Tag":
                        SetParameter(aComm, @"Tag", aModel.SqlGetTag());
                        break;
                    case @"TagBak":
                        SetParameter(aComm, @"TagBak", aModel.SqlGetTagBak());
                        break;
                    case @"Name":
                        SetParameter(aComm, @"Name", aModel.SqlGetName());
                        break;
                    case @"NameBak":
                        SetParameter(aComm, @"NameBak", aModel.SqlGetNameBak());
                        break;
                    case @"PinYin":
                        SetParameter(aComm, @"PinYin", aModel.SqlGetPinYin());
                        break;
                    case @"PinYinBak":
                        SetParameter(aComm, @"PinYinBak", aModel.SqlGetPinYinBak());
                        break;
                    case @"Price":
                        SetParameter(aComm, @"Price", aModel.SqlGetPrice());
                        break;
                    case @"PriceBak":
                        SetParameter(aComm, @"PriceBak", aModel.SqlGetPriceBak());
                        break;
                    case @"Negative":
                        SetParameter(aComm, @"Negative", aModel.SqlGetNegative());
                        break;
                    case @"NegativeBak":
                        SetParameter(aComm, @"NegativeBak", aModel.SqlGetNegativeBak());
                        break;
                    case @"ExactNegative":
                        SetParameter(aComm, @"ExactNegative", aModel.SqlGetExactNegative());
                        break;
                    case @"ExactNegativeBak":
                        SetParameter(aComm, @"ExactNegativeBak", aModel.SqlGetExactNegativeBak());
                        break;
                    case @"Pause":
                        SetParameter(aComm, @"Pause", aModel.SqlGetPause());
                        break;
                    case @"PauseBak":
                        SetParameter(aComm, @"PauseBak", aModel.SqlGetPauseBak());
                        break;
                    case @"Repeat":
                        SetParameter(aComm, @"Repeat", aModel.SqlGetRepeat());
                        break;
                    case @"RepeatBak":
                        SetParameter(aComm, @"RepeatBak", aModel.SqlGetRepeatBak());
                        break;
                    case @"NegativeCount":
                        SetParameter(aComm, @"NegativeCount", aModel.SqlGetNegativeCount());
                        break;
                    case @"ExactNegativeCount":
                        SetParameter(aComm, @"ExactNegativeCount", aModel.SqlGetExactNegativeCount());
                        break;
                    case @"ImageIDs":
                        SetParameter(aComm, @"ImageIDs", aModel.SqlGetImageIDs());
                        break;
                    case @"ImageCounts":
                        SetParameter(aComm, @"ImageCounts", aModel.SqlGetImageCounts());
                        break;
                    case @"ImagePCCount":
                        SetParameter(aComm, @"ImagePCCount", aModel.SqlGetImagePCCount());
                        break;
                    case @"ImageMobileCount":
                        SetParameter(aComm, @"ImageMobileCount", aModel.SqlGetImageMobileCount());
                        break;
                    case @"LastUpdateTime":
                        SetParameter(aComm, @"LastUpdateTime", aModel.SqlGetLastUpdateTime());
                        break;
                }
            }
        }
        #endregion

        #region 辅助where
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_Group.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_Group.TableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue, false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_Group.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_Group.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_Group.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_Group.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_Group.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_Group.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// aTag is written into the statement as given (a condition with no column).
        /// </summary>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            return GetWhere(JW_Group.TableName, string.Empty, aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }
        #endregion

        #region 辅助sort
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            return GetSort(JW_Group.TableName, aColumnName, aOrder);
        }
        #endregion
    }
}

