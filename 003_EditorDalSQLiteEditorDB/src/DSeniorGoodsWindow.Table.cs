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
    /// SeniorGoodsWindow数据操作类: the table commands that the editor's logic calls through DalFactory.EditorDB.SeniorGoodsWindow
    /// and that no piece of the first commit holds; each only builds a command on the given
    /// connection, values travel as parameters. Columns: the values JW_SeniorGoodsWindow hands to SQL (SqlGetX).
    /// </summary>
    public partial class DSeniorGoodsWindow : Basic.DBasic, ISeniorGoodsWindow
    {
        /// <summary>
        /// 获取删除命令; a null or empty filter deletes every row of the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("DELETE FROM " + JW_SeniorGoodsWindow.TableName + " ");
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
            oRst.CommandText = "DELETE FROM " + JW_SeniorGoodsWindow.TableName + " WHERE UUID=@UUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            return oRst;
        }

        public void SetParameter(DbCommand aComm, JW_SeniorGoodsWindow aModel)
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
            SetParameter(aComm, @"ShowUrl", aModel.SqlGetShowUrl());
            SetParameter(aComm, @"ShowUrlBak", aModel.SqlGetShowUrlBak());
            SetParameter(aComm, @"TargetUrl", aModel.SqlGetTargetUrl());
            SetParameter(aComm, @"TargetUrlBak", aModel.SqlGetTargetUrlBak());
            SetParameter(aComm, @"Goods1Title", aModel.SqlGetGoods1Title());
            SetParameter(aComm, @"Goods1TitleBak", aModel.SqlGetGoods1TitleBak());
            SetParameter(aComm, @"Goods1Text", aModel.SqlGetGoods1Text());
            SetParameter(aComm, @"Goods1TextBak", aModel.SqlGetGoods1TextBak());
            SetParameter(aComm, @"Goods1Url", aModel.SqlGetGoods1Url());
            SetParameter(aComm, @"Goods1UrlBak", aModel.SqlGetGoods1UrlBak());
            SetParameter(aComm, @"Goods2Title", aModel.SqlGetGoods2Title());
            SetParameter(aComm, @"Goods2TitleBak", aModel.SqlGetGoods2TitleBak());
            SetParameter(aComm, @"Goods2Text", aModel.SqlGetGoods2Text());
            SetParameter(aComm, @"Goods2TextBak", aModel.SqlGetGoods2TextBak());
            SetParameter(aComm, @"Goods2Url", aModel.SqlGetGoods2Url());
            SetParameter(aComm, @"Goods2UrlBak", aModel.SqlGetGoods2UrlBak());
            SetParameter(aComm, @"Goods3Title", aModel.SqlGetGoods3Title());
            SetParameter(aComm, @"Goods3TitleBak", aModel.SqlGetGoods3TitleBak());
            SetParameter(aComm, @"Goods3Text", aModel.SqlGetGoods3Text());
            SetParameter(aComm, @"Goods3TextBak", aModel.SqlGetGoods3TextBak());
            SetParameter(aComm, @"Goods3Url", aModel.SqlGetGoods3Url());
            SetParameter(aComm, @"Goods3UrlBak", aModel.SqlGetGoods3UrlBak());
            SetParameter(aComm, @"Goods4Title", aModel.SqlGetGoods4Title());
            SetParameter(aComm, @"Goods4TitleBak", aModel.SqlGetGoods4TitleBak());
            SetParameter(aComm, @"Goods4Text", aModel.SqlGetGoods4Text());
            SetParameter(aComm, @"Goods4TextBak", aModel.SqlGetGoods4TextBak());
            SetParameter(aComm, @"Goods4Url", aModel.SqlGetGoods4Url());
            SetParameter(aComm, @"Goods4UrlBak", aModel.SqlGetGoods4UrlBak());
            SetParameter(aComm, @"Goods1Pic", aModel.SqlGetGoods1Pic());
            SetParameter(aComm, @"Goods1PicBak", aModel.SqlGetGoods1PicBak());
            SetParameter(aComm, @"Goods2Pic", aModel.SqlGetGoods2Pic());
            SetParameter(aComm, @"Goods2PicBak", aModel.SqlGetGoods2PicBak());
            SetParameter(aComm, @"Goods3Pic", aModel.SqlGetGoods3Pic());
            SetParameter(aComm, @"Goods3PicBak", aModel.SqlGetGoods3PicBak());
            SetParameter(aComm, @"Goods4Pic", aModel.SqlGetGoods4Pic());
            SetParameter(aComm, @"Goods4PicBak", aModel.SqlGetGoods4PicBak());
            SetParameter(aComm, @"Pause", aModel.SqlGetPause());
            SetParameter(aComm, @"PauseBak", aModel.SqlGetPauseBak());
            SetParameter(aComm, @"Repeat", aModel.SqlGetRepeat());
            SetParameter(aComm, @"RepeatBak", aModel.SqlGetRepeatBak());
            SetParameter(aComm, @"Reason", aModel.SqlGetReason());
            SetParameter(aComm, @"LastUpdateTime", aModel.SqlGetLastUpdateTime());
        }

        /// <summary>
        /// Sets only the named columns; unknown names are skipped.
        /// </summary>
        public void SetParameter(DbCommand aComm, JW_SeniorGoodsWindow aModel, params string[] aColumns)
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
                    case @"Goods1Title":
                        SetParameter(aComm, @"Goods1Title", aModel.SqlGetGoods1Title());
                        break;
                    case @"Goods1TitleBak":
                        SetParameter(aComm, @"Goods1TitleBak", aModel.SqlGetGoods1TitleBak());
                        break;
                    case @"Goods1Text":
                        SetParameter(aComm, @"Goods1Text", aModel.SqlGetGoods1Text());
                        break;
                    case @"Goods1TextBak":
                        SetParameter(aComm, @"Goods1TextBak", aModel.SqlGetGoods1TextBak());
                        break;
                    case @"Goods1Url":
                        SetParameter(aComm, @"Goods1Url", aModel.SqlGetGoods1Url());
                        break;
                    case @"Goods1UrlBak":
                        SetParameter(aComm, @"Goods1UrlBak", aModel.SqlGetGoods1UrlBak());
                        break;
                    case @"Goods2Title":
                        SetParameter(aComm, @"Goods2Title", aModel.SqlGetGoods2Title());
                        break;
                    case @"Goods2TitleBak":
                        SetParameter(aComm, @"Goods2TitleBak", aModel.SqlGetGoods2TitleBak());
                        break;
                    case @"Goods2Text":
                        SetParameter(aComm, @"Goods2Text", aModel.SqlGetGoods2Text());
                        break;
                    case @"Goods2TextBak":
                        SetParameter(aComm, @"Goods2TextBak", aModel.SqlGetGoods2TextBak());
                        break;
                    case @"Goods2Url":
                        SetParameter(aComm, @"Goods2Url", aModel.SqlGetGoods2Url());
                        break;
                    case @"Goods2UrlBak":
                        SetParameter(aComm, @"Goods2UrlBak", aModel.SqlGetGoods2UrlBak());
                        break;
                    case @"Goods3Title":
                        SetParameter(aComm, @"Goods3Title", aModel.SqlGetGoods3Title());
                        break;
                    case @"Goods3TitleBak":
                        SetParameter(aComm, @"Goods3TitleBak", aModel.SqlGetGoods3TitleBak());
                        break;
                    case @"Goods3Text":
                        SetParameter(aComm, @"Goods3Text", aModel.SqlGetGoods3Text());
                        break;
                    case @"Goods3TextBak":
                        SetParameter(aComm, @"Goods3TextBak", aModel.SqlGetGoods3TextBak());
                        break;
                    case @"Goods3Url":
                        SetParameter(aComm, @"Goods3Url", aModel.SqlGetGoods3Url());
                        break;
                    case @"Goods3UrlBak":
                        SetParameter(aComm, @"Goods3UrlBak", aModel.SqlGetGoods3UrlBak());
                        break;
                    case @"Goods4Title":
                        SetParameter(aComm, @"Goods4Title", aModel.SqlGetGoods4Title());
                        break;
                    case @"Goods4TitleBak":
                        SetParameter(aComm, @"Goods4TitleBak", aModel.SqlGetGoods4TitleBak());
                        break;
                    case @"Goods4Text":
                        SetParameter(aComm, @"Goods4Text", aModel.SqlGetGoods4Text());
                        break;
                    case @"Goods4TextBak":
                        SetParameter(aComm, @"Goods4TextBak", aModel.SqlGetGoods4TextBak());
                        break;
                    case @"Goods4Url":
                        SetParameter(aComm, @"Goods4Url", aModel.SqlGetGoods4Url());
                        break;
                    case @"Goods4UrlBak":
                        SetParameter(aComm, @"Goods4UrlBak", aModel.SqlGetGoods4UrlBak());
                        break;
                    case @"Goods1Pic":
                        SetParameter(aComm, @"Goods1Pic", aModel.SqlGetGoods1Pic());
                        break;
                    case @"Goods1PicBak":
                        SetParameter(aComm, @"Goods1PicBak", aModel.SqlGetGoods1PicBak());
                        break;
                    case @"Goods2Pic":
                        SetParameter(aComm, @"Goods2Pic", aModel.SqlGetGoods2Pic());
                        break;
                    case @"Goods2PicBak":
                        SetParameter(aComm, @"Goods2PicBak", aModel.SqlGetGoods2PicBak());
                        break;
                    case @"Goods3Pic":
                        SetParameter(aComm, @"Goods3Pic", aModel.SqlGetGoods3Pic());
                        break;
                    case @"Goods3PicBak":
                        SetParameter(aComm, @"Goods3PicBak", aModel.SqlGetGoods3PicBak());
                        break;
                    case @"Goods4Pic":
                        SetParameter(aComm, @"Goods4Pic", aModel.SqlGetGoods4Pic());
                        break;
                    case @"Goods4PicBak":
                        SetParameter(aComm, @"Goods4PicBak", aModel.SqlGetGoods4PicBak());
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
                    case @"LastUpdateTime":
                        SetParameter(aComm, @"LastUpdateTime", aModel.SqlGetLastUpdateTime());
                        break;
                }
            }
        }

        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_SeniorGoodsWindow.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_SeniorGoodsWindow.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_SeniorGoodsWindow.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_SeniorGoodsWindow.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }
    }
}

