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
    /// SeniorHunter数据操作类: the table commands that the editor's logic calls through DalFactory.EditorDB.SeniorHunter
    /// and that no piece of the first commit holds; each only builds a command on the given
    /// connection, values travel as parameters. Columns: the values JW_SeniorHunter hands to SQL (SqlGetX).
    /// </summary>
    public partial class DSeniorHunter : Basic.DBasic, ISeniorHunter
    {
        /// <summary>
        /// 获取新增命令; the values are set afterwards with SetParameter(aComm, aModel).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "INSERT INTO " + JW_SeniorHunter.TableName + "(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,Tag,TagBak,Title,TitleBak,DescText,DescTextBak,ShowUrl,ShowUrlBak,TargetUrl,TargetUrlBak,H11,H11Bak,Pause,PauseBak,Repeat,RepeatBak,Reason,PhoneLibRelationsBak,PhoneLibRelations,AppLibRelationsBak,AppLibRelations,ImageLibRelationsBak,ImageLibRelations,LastUpdateTime) VALUES (@UUID,@ID,@PlanUUID,@PlanID,@GroupUUID,@GroupID,@ConflictsStatus,@RepeatStatus,@OnlineStatus,@LocalStatus,@Tag,@TagBak,@Title,@TitleBak,@DescText,@DescTextBak,@ShowUrl,@ShowUrlBak,@TargetUrl,@TargetUrlBak,@H11,@H11Bak,@Pause,@PauseBak,@Repeat,@RepeatBak,@Reason,@PhoneLibRelationsBak,@PhoneLibRelations,@AppLibRelationsBak,@AppLibRelations,@ImageLibRelationsBak,@ImageLibRelations,@LastUpdateTime);";
            return oRst;
        }

        /// <summary>
        /// 获取删除命令; a null or empty filter deletes every row of the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("DELETE FROM " + JW_SeniorHunter.TableName + " ");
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
            oRst.CommandText = "DELETE FROM " + JW_SeniorHunter.TableName + " WHERE UUID=@UUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            return oRst;
        }

        public void SetParameter(DbCommand aComm, JW_SeniorHunter aModel)
        {
            SetParameter(aComm, @"UUID", aModel.SqlGetUUID());
            SetParameter(aComm, @"ID", aModel.SqlGetID());
            SetParameter(aComm, @"PlanUUID", aModel.SqlGetPlanUUID());
            SetParameter(aComm, @"PlanID", aModel.SqlGetPlanID());
            SetParameter(aComm, @"GroupUUID", aModel.SqlGetGroupUUID());
            SetParameter(aComm, @"GroupID", aModel.SqlGetGroupID());
            SetParameter(aComm, @"ConflictsStatus", aModel.SqlGetConflictsStatus());
            SetParameter(aComm, @"RepeatStatus", aModel.SqlGetRepeatStatus());
            SetParameter(aComm, @"OnlineStatus", aModel.SqlGetOnlineStatus());
            SetParameter(aComm, @"LocalStatus", aModel.SqlGetLocalStatus());
            SetParameter(aComm, @"Tag", aModel.SqlGetTag());
            SetParameter(aComm, @"TagBak", aModel.SqlGetTagBak());
            SetParameter(aComm, @"Title", aModel.SqlGetTitle());
            SetParameter(aComm, @"TitleBak", aModel.SqlGetTitleBak());
            SetParameter(aComm, @"DescText", aModel.SqlGetDescText());
            SetParameter(aComm, @"DescTextBak", aModel.SqlGetDescTextBak());
            SetParameter(aComm, @"ShowUrl", aModel.SqlGetShowUrl());
            SetParameter(aComm, @"ShowUrlBak", aModel.SqlGetShowUrlBak());
            SetParameter(aComm, @"TargetUrl", aModel.SqlGetTargetUrl());
            SetParameter(aComm, @"TargetUrlBak", aModel.SqlGetTargetUrlBak());
            SetParameter(aComm, @"H11", aModel.SqlGetH11());
            SetParameter(aComm, @"H11Bak", aModel.SqlGetH11Bak());
            SetParameter(aComm, @"Pause", aModel.SqlGetPause());
            SetParameter(aComm, @"PauseBak", aModel.SqlGetPauseBak());
            SetParameter(aComm, @"Repeat", aModel.SqlGetRepeat());
            SetParameter(aComm, @"RepeatBak", aModel.SqlGetRepeatBak());
            SetParameter(aComm, @"Reason", aModel.SqlGetReason());
            SetParameter(aComm, @"PhoneLibRelationsBak", aModel.SqlGetPhoneLibRelationsBak());
            SetParameter(aComm, @"PhoneLibRelations", aModel.SqlGetPhoneLibRelations());
            SetParameter(aComm, @"AppLibRelationsBak", aModel.SqlGetAppLibRelationsBak());
            SetParameter(aComm, @"AppLibRelations", aModel.SqlGetAppLibRelations());
            SetParameter(aComm, @"ImageLibRelationsBak", aModel.SqlGetImageLibRelationsBak());
            SetParameter(aComm, @"ImageLibRelations", aModel.SqlGetImageLibRelations());
            SetParameter(aComm, @"LastUpdateTime", aModel.SqlGetLastUpdateTime());
        }

        /// <summary>
        /// Sets only the named columns; unknown names are skipped.
        /// </summary>
        public void SetParameter(DbCommand aComm, JW_SeniorHunter aModel, params string[] aColumns)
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
                    case @"GroupUUID":
                        SetParameter(aComm, @"GroupUUID", aModel.SqlGetGroupUUID());
                        break;
                    case @"GroupID":
                        SetParameter(aComm, @"GroupID", aModel.SqlGetGroupID());
                        break;
                    case @"ConflictsStatus":
                        SetParameter(aComm, @"ConflictsStatus", aModel.SqlGetConflictsStatus());
                        break;
                    case @"RepeatStatus":
                        SetParameter(aComm, @"RepeatStatus", aModel.SqlGetRepeatStatus());
                        break;
                    case @"OnlineStatus":
                        SetParameter(aComm, @"OnlineStatus", aModel.SqlGetOnlineStatus());
                        break;
                    case @"LocalStatus":
                        SetParameter(aComm, @"LocalStatus", aModel.SqlGetLocalStatus());
                        break;
                    case @"Tag":
                        SetParameter(aComm, @"Tag", aModel.SqlGetTag());
                        break;
                    case @"TagBak":
                        SetParameter(aComm, @"TagBak", aModel.SqlGetTagBak());
                        break;
                    case @"Title":
                        SetParameter(aComm, @"Title", aModel.SqlGetTitle());
                        break;
                    case @"TitleBak":
                        SetParameter(aComm, @"TitleBak", aModel.SqlGetTitleBak());
                        break;
                    case @"DescText":
                        SetParameter(aComm, @"DescText", aModel.SqlGetDescText());
                        break;
                    case @"DescTextBak":
                        SetParameter(aComm, @"DescTextBak", aModel.SqlGetDescTextBak());
                        break;
                    case @"ShowUrl":
                        SetParameter(aComm, @"ShowUrl", aModel.SqlGetShowUrl());
                        break;
                    case @"ShowUrlBak":
                        SetParameter(aComm, @"ShowUrlBak", aModel.SqlGetShowUrlBak());
                        break;
                    case @"TargetUrl":
                        SetParameter(aComm, @"TargetUrl", aModel.SqlGetTargetUrl());
                        break;
                    case @"TargetUrlBak":
                        SetParameter(aComm, @"TargetUrlBak", aModel.SqlGetTargetUrlBak());
                        break;
                    case @"H11":
                        SetParameter(aComm, @"H11", aModel.SqlGetH11());
                        break;
                    case @"H11Bak":
                        SetParameter(aComm, @"H11Bak", aModel.SqlGetH11Bak());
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
                    case @"Reason":
                        SetParameter(aComm, @"Reason", aModel.SqlGetReason());
                        break;
                    case @"PhoneLibRelationsBak":
                        SetParameter(aComm, @"PhoneLibRelationsBak", aModel.SqlGetPhoneLibRelationsBak());
                        break;
                    case @"PhoneLibRelations":
                        SetParameter(aComm, @"PhoneLibRelations", aModel.SqlGetPhoneLibRelations());
                        break;
                    case @"AppLibRelationsBak":
                        SetParameter(aComm, @"AppLibRelationsBak", aModel.SqlGetAppLibRelationsBak());
                        break;
                    case @"AppLibRelations":
                        SetParameter(aComm, @"AppLibRelations", aModel.SqlGetAppLibRelations());
                        break;
                    case @"ImageLibRelationsBak":
                        SetParameter(aComm, @"ImageLibRelationsBak", aModel.SqlGetImageLibRelationsBak());
                        break;
                    case @"ImageLibRelations":
                        SetParameter(aComm, @"ImageLibRelations", aModel.SqlGetImageLibRelations());
                        break;
                    case @"LastUpdateTime":
                        SetParameter(aComm, @"LastUpdateTime", aModel.SqlGetLastUpdateTime());
                        break;
                }
            }
        }

        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_SeniorHunter.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_SeniorHunter.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_SeniorHunter.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_SeniorHunter.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }
    }
}

