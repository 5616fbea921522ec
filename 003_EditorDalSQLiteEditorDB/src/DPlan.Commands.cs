using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;

using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Plan数据操作类: the replace and tag commands that BPlan calls through IPlan and that no
    /// piece of DPlan holds. Each only builds a command on the given connection; values travel as
    /// parameters, set with SetParameter.
    /// </summary>
    public partial class DPlan
    {
        /// <summary>
        /// 获取新增修改命令: a row with the same UUID is replaced whole.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "REPLACE INTO " + JW_Plan.TableName + "(UUID,ID,LocalStatus,OnlineStatus,RepeatStatus,ConflictsStatus,ChildStatus,Tag,TagBak,Name,NameBak,PinYin,PinYinBak,Budget,BudgetBak,Regions,RegionsBak,SearchIntention,SearchIntentionBak,Precise,PreciseBak,Schedule,ScheduleBak,StartDate,StartDateBak,EndDate,EndDateBak,ExtendAdType,ExtendAdTypeBak,Repeat,RepeatBak,Pause,PauseBak,PriceRatio,PriceRatioBak,Negative,NegativeBak,ExactNegative,ExactNegativeBak,NegativeCount,ExactNegativeCount,DeviceType,DeviceTypeBak,LastUpdateTime) VALUES (@UUID,@ID,@LocalStatus,@OnlineStatus,@RepeatStatus,@ConflictsStatus,@ChildStatus,@Tag,@TagBak,@Name,@NameBak,@PinYin,@PinYinBak,@Budget,@BudgetBak,@Regions,@RegionsBak,@SearchIntention,@SearchIntentionBak,@Precise,@PreciseBak,@Schedule,@ScheduleBak,@StartDate,@StartDateBak,@EndDate,@EndDateBak,@ExtendAdType,@ExtendAdTypeBak,@Repeat,@RepeatBak,@Pause,@PauseBak,@PriceRatio,@PriceRatioBak,@Negative,@NegativeBak,@ExactNegative,@ExactNegativeBak,@NegativeCount,@ExactNegativeCount,@DeviceType,@DeviceTypeBak,@LastUpdateTime);";
            return oRst;
        }

        /// <summary>
        /// 获取默认标签命令: after an edit, a row tagged Update whose every edited column is back at its
        /// online value (the Bak column) is tagged Default again; New and Delete rows keep their tag.
        /// The UUID is bound afterwards with SetParameter(aComm, "UUID", uuid).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder sbCmd = new StringBuilder();
            sbCmd.Append("UPDATE " + JW_Plan.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag");
            sbCmd.Append(" AND Name IS NameBak AND PinYin IS PinYinBak AND Budget IS BudgetBak AND Regions IS RegionsBak AND SearchIntention IS SearchIntentionBak AND Precise IS PreciseBak AND Schedule IS ScheduleBak AND StartDate IS StartDateBak AND EndDate IS EndDateBak AND ExtendAdType IS ExtendAdTypeBak AND Repeat IS RepeatBak AND Pause IS PauseBak AND PriceRatio IS PriceRatioBak AND Negative IS NegativeBak AND ExactNegative IS ExactNegativeBak AND DeviceType IS DeviceTypeBak;");
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update });
            return oRst;
        }

        /// <summary>
        /// 数据上传(新增): the plan added online gets its online ID. UUID and ID are bound with SetParameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUploadAddCommand(DbConnection aConn, long aUuid, long aID)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "UPDATE " + JW_Plan.TableName + " SET ID=@ID WHERE UUID=@UUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "ID", Value = aID });
            return oRst;
        }

        /// <summary>
        /// 设置计划子节点ID: the plan's online ID written as PlanID into the rows under it (by PlanUUID).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUploadUpdateChildIDCommand(DbConnection aConn, long aUuid, long aID)
        {
            StringBuilder sbCmd = new StringBuilder();
            foreach (string table in new[] { JW_Group.TableName, JW_Keyword.TableName, JW_Idea.TableName, JW_Phone.TableName, JW_Windows.TableName, JW_Lists.TableName, JW_PCShortSublinks.TableName, JW_ShortGuides.TableName })
            {
                sbCmd.Append("UPDATE " + table + " SET PlanID=@ID WHERE PlanUUID=@UUID;");
            }
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "ID", Value = aID });
            return oRst;
        }
    }
}
