using System;
using System.Data.Common;
using App.Logging;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BPlan
    {
        /// <summary>
        /// 重复性验证: a plan (not deleted) whose Repeat key another such plan of the account shares gets
        /// RepeatStatus 1, the others 0 (as BKeyword.RepeatValid within a group).
        /// </summary>
        public static void RepeatValid(DbConnection aConn)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == (int)EIgnoreValidate.IsIgnore)
                {
                    return;
                }
                using (DbCommand comm = aConn.CreateCommand())
                {
                    comm.CommandText = "UPDATE " + JW_Plan.TableName + " SET RepeatStatus=(CASE WHEN Tag<>@DeleteTag AND (SELECT COUNT(1) FROM " + JW_Plan.TableName + " p WHERE p.Repeat=" + JW_Plan.TableName + ".Repeat AND p.Tag<>@DeleteTag)>1 THEN 1 ELSE 0 END);";
                    DbParameter tag = comm.CreateParameter();
                    tag.ParameterName = "DeleteTag";
                    tag.Value = (short)ETagType.Delete;
                    comm.Parameters.Add(tag);
                    comm.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
