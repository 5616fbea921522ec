using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 推广组的图片：组的ImageIDs（图片ID的JSON列表）的读取，图片操作（BImage）所用。
    /// </summary>
    public partial class BGroup
    {
        /// <summary>
        /// 这些组（按UUID）共有的图片ID；没有时为空列表。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSameImages(DBKey aKey, List<long> aGroupUUIDs, out List<long> aImageIDs)
        {
            aImageIDs = new List<long>();
            try
            {
                var conn = Factory.DalFactory.DBManager.DBConn.GetConn(aKey);
                List<long> same = null;
                foreach (long uuid in aGroupUUIDs ?? new List<long>())
                {
                    MGroup group = GetByIndex(conn, uuid, new SqlColumn(MGroup.CName.ImageIDs));
                    List<long> ids = group == null || string.IsNullOrEmpty(group.ImageIDs) ? new List<long>() : JsonHelper.Deserialize<List<long>>(group.ImageIDs) ?? new List<long>();
                    same = same == null ? ids : same.Intersect(ids).ToList();
                }
                aImageIDs = same ?? new List<long>();
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 图片所在的组：ImageIDs含这些图片ID中的任一个（aMatchAll时须含全部）的组。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MGroup> GetListByImageIDs(DBKey aKey, List<string> aImageIDs, bool aMatchAll)
        {
            var result = new List<MGroup>();
            try
            {
                var conn = Factory.DalFactory.DBManager.DBConn.GetConn(aKey);
                List<long> wanted = (aImageIDs ?? new List<string>()).Select(MyConvert.ToLong).ToList();
                foreach (MGroup group in GetList(conn, null, null, null) ?? new List<MGroup>())
                {
                    if (string.IsNullOrEmpty(group.ImageIDs))
                    {
                        continue;
                    }
                    List<long> ids = JsonHelper.Deserialize<List<long>>(group.ImageIDs) ?? new List<long>();
                    if (aMatchAll ? wanted.All(ids.Contains) : wanted.Any(ids.Contains))
                    {
                        result.Add(group);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return result;
        }
    }
}
