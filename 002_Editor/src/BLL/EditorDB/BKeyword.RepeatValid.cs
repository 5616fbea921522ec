using System;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BKeyword
    {
        /// <summary>
        /// 重复性验证: in each given group, a row (not deleted) whose Repeat key another such row of the group
        /// shares gets RepeatStatus 1, the others 0 (as BPhone.RepeatValid).
        /// </summary>
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == (int)EIgnoreValidate.IsIgnore || aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }
                using (DbCommand comm = aConn.CreateCommand())
                {
                    comm.CommandText = "UPDATE " + JW_Keyword.TableName + " SET RepeatStatus=(CASE WHEN Tag<>@DeleteTag AND (SELECT COUNT(1) FROM " + JW_Keyword.TableName + " p WHERE p.GroupUUID=" + JW_Keyword.TableName + ".GroupUUID AND p.Repeat=" + JW_Keyword.TableName + ".Repeat AND p.Tag<>@DeleteTag)>1 THEN 1 ELSE 0 END) WHERE GroupUUID=@GroupUUID;";
                    DbParameter tag = comm.CreateParameter();
                    tag.ParameterName = "DeleteTag";
                    tag.Value = (short)ETagType.Delete;
                    comm.Parameters.Add(tag);
                    DbParameter group = comm.CreateParameter();
                    group.ParameterName = "GroupUUID";
                    comm.Parameters.Add(group);
                    foreach (long uuid in aParentUuids)
                    {
                        group.Value = uuid;
                        comm.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
