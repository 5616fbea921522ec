/*
 * Keeps an in-memory cache of image records, keyed by ID, for the one database chosen at
 * construction. PreloadImageState fills it by passing a reader over the image table to CallBack,
 * which also tracks the largest ID seen, and ClearImageState empties it. Lookups, ID listing, bulk
 * saves and removals work on the cache alone. SaveGroupIds and RemoveGroupIds edit a cached
 * entry's bound group list and write the result to that row's IsBindGroup column. Preload, clear,
 * lookup and the group edits run under m_Lock, while the ID listing, SaveNewImage and RemoveImage
 * rely only on the concurrent dictionary.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain;
using System.Data.Common;
using Editor.Domain.SQL.Enum;
using System.Diagnostics;
using Pro.Common;
using Editor.BLL.EditorDB;
using App.Logging;
namespace Editor.BLL.Factory
{
    /// <summary>
    /// 图片状态管理
    /// </summary>
    public class ImageItem
    {
        #region Field
        /// <summary>
        /// Image cache from ID to record, filled by CallBack and SaveNewImage; an entry arriving
        /// with an existing ID replaces the old one whole.
        /// </summary>
        private ConcurrentDictionary<long, MImage> MImageItems;
        private ConcurrentDictionary<long, string> ImageIDs;
        private object m_Lock = null;
        //图片资源表最大的id
        private long m_maxId = 0;
        //默认数据库
        private DBKey m_Key;
#endregion

#region override
        /// <summary>
        /// 基础数据
        /// </summary>
        /// <param name="aKey"></param>
        public ImageItem(DBKey aKey)
        {
            MImageItems = new ConcurrentDictionary<long, MImage>();
            ImageIDs = new ConcurrentDictionary<long, string>();
            // Shared lock object that keeps preload, clear, lookup and the group edits from
            // interleaving with each other.
            m_Lock = MyTools.NewGuid();
            m_Key = aKey;
        }
#endregion

#region Public

        /// <summary>
        /// 清空图片库
        /// </summary>
        public void ClearImageState()
        {
            try
            {
                lock (m_Lock)
                {
                    MImageItems.Clear();
                    // Resetting the maximum here lets the next preload recompute it from the rows
                    // it reads.
                    m_maxId = 0;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 预加载图片:启动后执行
        /// </summary>
        public void PreloadImageState()
        {
            try
            {
                lock (m_Lock)
                {
                    // Only the dictionary is emptied here, not m_maxId, so after a reload the
                    // maximum is the larger of the old value and the largest ID read now.
                    MImageItems.Clear();
                    var aConn = DalFactory.DBManager.DBConn.GetConn(m_Key);
                    // Rows come back through CallBack, which fills MImageItems and updates
                    // m_maxId.
                    BImage.GetDataReader(aConn, null, null, null, new IDbDataReaderCallBack(CallBack), null);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 根据id获取状态数据
        /// </summary>
        /// <param name="aUUID"></param>
        /// <returns></returns>
        public bool GetImageState(long aUUID, out MImage oWord)
        {
            var tRet = false;
            oWord = null;
            try
            {
                lock (m_Lock)
                {
                    // On a miss the method returns false with oWord left null, and the caller's
                    // stack trace is logged so the source of the missing ID can be found.
                    if (MImageItems.TryGetValue(aUUID, out oWord))
                    {
                        tRet = true;
                    }
                    else
                    {
                        tRet = false;
                        LogContext.GetLogger().Print.Error(aUUID + " image image Stack:" + new StackTrace().ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return tRet;
        }

        /// <summary>
        /// 获取所有图片id
        /// </summary>
        /// <returns></returns>
        public List<long> GetAllImageIds()
        {
            var tRet = new List<long>();
            try
            {
                // Reads the keys without m_Lock; ConcurrentDictionary.Keys gives a copy of the
                // keys at that moment, so later changes do not affect the returned list.
                tRet = MImageItems.Keys.ToList();
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return tRet;
        }

        /// <summary>
        /// 保存新的图片id
        /// </summary>
        /// <param name="aNewImage"></param>
        public void SaveNewImage(List<MImage> aNewImage)
        {
            try
            {
                // A null list throws here and is only logged, and records whose ID is already
                // cached overwrite the cached entry.
                foreach (var item in aNewImage)
                {
                    MImageItems[item.ID] = item;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 删除图片信息
        /// </summary>
        /// <param name="aImageID"></param>
        public void RemoveImage(List<long> aImageID)
        {
            try
            {
                if (aImageID != null && aImageID.Count > 0)
                {
                    var tOld = new MImage();
                    // IDs that are not cached are skipped by TryRemove, and the object in tOld is
                    // simply replaced by the out value.
                    foreach (var item in aImageID)
                    {
                        MImageItems.TryRemove(item, out tOld);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        ///  保存图片或者视频的小车组id
        /// </summary>
        /// <param name="aID"></param>
        /// <param name="aGroupIDs"></param>
        public void SaveGroupIds(long aID, List<long> aGroupIDs)
        {
            try
            {
                // A null or empty group list returns before any lookup or database write.
                if (aGroupIDs == null || aGroupIDs.Count == 0)
                {
                    return;
                }
                MImage tOld = null;
                lock (m_Lock)
                {
                    // If the ID is not cached, nothing is merged and nothing is written to the
                    // database.
                    if (MImageItems.TryGetValue(aID, out tOld))
                    {
                        // Merges without duplicates: stored [1,2] plus requested [2,3] gives
                        // [1,2,3], which is then serialized back to JSON.
                        var tWord = JsonHelper.Deserialize<List<long>>(tOld.IsBindGroup);
                        foreach (var item in aGroupIDs)
                        {
                            if (!tWord.Contains(item))
                            {
                                tWord.Add(item);
                            }
                        }
                        // 保存到数据库中
                        var aConn = DalFactory.DBManager.DBConn.GetConn(m_Key);
                        var tWhere = new List<SqlWhere>();
                        var tSqlWhere = new SqlWhere();
                        tSqlWhere.Connection = ESqlConnectionSign.And;
                        tSqlWhere.TableName = JW_Image.TableName;
                        tSqlWhere.ColumnName = "ID";
                        tSqlWhere.Search = ESqlSearchSign.Equal;
                        tSqlWhere.Value = aID;
                        tWhere.Add(tSqlWhere);
                        var tValue = JsonHelper.SerializeObject(tWord);
                        // Only the IsBindGroup column of the row with this ID is written; the
                        // cached tOld.IsBindGroup is not updated here.
                        BImage.Update(aConn, tWhere, tValue, nameof(JW_Image.IsBindGroup));
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("SaveGroupIds", ex);
            }
        }

        /// <summary>
        /// 删除小车组id
        /// </summary>
        /// <param name="aID"></param>
        /// <param name="aGroupIDs"></param>
        public void RemoveGroupIds(long aID, List<long> aGroupIDs)
        {
            try
            {
                if (aGroupIDs == null || aGroupIDs.Count == 0)
                {
                    return;
                }
                MImage tOld = null;
                lock (m_Lock)
                {
                    if (MImageItems.TryGetValue(aID, out tOld))
                    {
                        // Stored [1,2] minus requested [2,3] gives [1]; List.Remove drops only the
                        // first match, and, as in SaveGroupIds, only the database column is
                        // written, not the cached record.
                        var tWord = JsonHelper.Deserialize<List<long>>(tOld.IsBindGroup);
                        foreach (var item in aGroupIDs)
                        {
                            if (tWord.Contains(item))
                            {
                                tWord.Remove(item);
                            }
                        }
                        // 保存到数据库中
                        var aConn = DalFactory.DBManager.DBConn.GetConn(m_Key);
                        var tWhere = new List<SqlWhere>();
                        var tSqlWhere = new SqlWhere();
                        tSqlWhere.Connection = ESqlConnectionSign.And;
                        tSqlWhere.TableName = JW_Image.TableName;
                        tSqlWhere.ColumnName = "ID";
                        tSqlWhere.Search = ESqlSearchSign.Equal;
                        tSqlWhere.Value = aID;
                        tWhere.Add(tSqlWhere);
                        var tValue = JsonHelper.SerializeObject(tWord);
                        BImage.Update(aConn, tWhere, tValue, nameof(JW_Image.IsBindGroup));
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("SaveGroupIds", ex);
            }
        }
#endregion

#region CallBack
        /// <summary>
        /// Turns each row into an MImage through its SqlSet methods and caches it under ID, not
        /// UUID, so a later row with the same ID replaces an earlier one.
        /// </summary>
        private void CallBack(DbDataReader dr)
        {
            while (dr.Read())
            {
                var tConfigFile = new MImage();
                tConfigFile.SqlSetUUID(dr["UUID"]);
                tConfigFile.SqlSetID(dr["ID"]);
                tConfigFile.SqlSetURL(dr["URL"]);
                tConfigFile.SqlSetOnlineURL(dr["OnlineURL"]);
                tConfigFile.SqlSetWidth(dr["Width"]);
                tConfigFile.SqlSetHeight(dr["Height"]);
                tConfigFile.SqlSetOnlineStatus(dr["OnlineStatus"]);
                tConfigFile.SqlSetTag(dr["Tag"]);
                tConfigFile.SqlSetTagBak(dr["TagBak"]);
                tConfigFile.SqlSetTagWord(dr["TagWord"]);
                tConfigFile.SqlSetTagWordBak(dr["TagWordBak"]);
                tConfigFile.SqlSetType(dr["Type"]);
                tConfigFile.SqlSetSource(dr["Source"]);
                tConfigFile.SqlSetAddTime(dr["AddTime"]);
                tConfigFile.SqlSetUpdateTIme(dr["UpdateTIme"]);
                MImageItems[tConfigFile.ID] = tConfigFile;
                // Keeps the running maximum: IDs read as 5, 12, 7 leave m_maxId at 12.
                if (tConfigFile.ID > m_maxId)
                {
                    m_maxId = tConfigFile.ID;
                }
            }
        }
#endregion
    }
}
