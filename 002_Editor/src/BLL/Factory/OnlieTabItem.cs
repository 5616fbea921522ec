/*
 * Caches the tab rows of one database, chosen by the DBKey given to the constructor, in two
 * concurrent maps: one keyed by ID and one by name, both holding the same MOnlineTabs objects.
 * Preload empties the maps and has BOnlineTabs.GetDataReader feed rows to OnReadTabs while mLock
 * is held. The lookups that take mLock therefore wait for a reload rather than reading it
 * part-way. Each lookup returns a success flag with an out value, or a filtered list, and logs
 * exceptions instead of throwing them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Pro.Common;
using Editor.Domain.EditorDB;
using Editor.BLL.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;
using System.Data.Common;
using static Editor.BLL.Factory.DalFactory.DBManager;
using App.Logging;
namespace Editor.BLL.Factory
{
    public class OnlieTabItem
    {
        /// <summary>
        /// 标签表（按ID）
        /// </summary>
        ConcurrentDictionary<Int64, MOnlineTabs> mTabsByID;

        /// <summary>
        /// 标签表（按名称）
        /// </summary>
        ConcurrentDictionary<String, MOnlineTabs> mTabsByName;

        /// <summary>
        /// 锁对象
        /// </summary>
        Object mLock = MyTools.NewGuid();

        /// <summary>
        /// Identifies the database whose connection Preload opens through DBConn.GetConn.
        /// </summary>
        DBKey mKey;



        /// <summary>
        /// Only builds empty maps; nothing is read from the database until Preload is called.
        /// </summary>
        public OnlieTabItem(DBKey aKey)
        {
            mTabsByID = new ConcurrentDictionary<Int64, MOnlineTabs>();
            mTabsByName = new ConcurrentDictionary<String, MOnlineTabs>();
            mKey = aKey;
        }

        /// <summary>
        /// 清理
        /// </summary>
        public void Clear()
        {
            try
            {
                lock (mLock)
                {
                    mTabsByID.Clear();
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 加载
        /// </summary>
        public void Preload()
        {
            try
            {
                lock (mLock)
                {
                    // Both maps are emptied first so that rows no longer in the table do not
                    // survive a reload.
                    mTabsByID.Clear();
                    mTabsByName.Clear();

                    BOnlineTabs.GetDataReader(DBConn.GetConn(mKey)
                        , null, null, null, new IDbDataReaderCallBack(OnReadTabs), null);
                }
            }
            catch (Exception ex)
            {
                // A failed connection or read is only logged, so the maps are left empty or hold
                // just the rows read before the failure.
                LogContext.GetLogger().Print.Error(ex);
            }
        }





        /// <summary>
        /// 按ID获取标签
        /// </summary>
        /// <param name="aID"></param>
        /// <returns></returns>
        public Boolean GetModelByID(Int64 aID, out MOnlineTabs oWord)
        {
            Boolean vBRet = false;
            oWord = null;
            try
            {
                lock (mLock)
                {
                    // On a miss TryGetValue sets oWord to null and the method returns false; for
                    // example, with ID 5 loaded, GetModelByID(5, out t) returns true and that
                    // row's model.
                    if (mTabsByID.TryGetValue(aID, out oWord))
                    {
                        vBRet = true;
                    }
                    else
                    {
                        vBRet = false;
                    }
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return vBRet;
        }

        public Boolean GetModelByName(String aName, out MOnlineTabs oWord)
        {
            Boolean vBRet = false;
            oWord = null;
            try
            {
                lock (mLock)
                {
                    // Uses the default string comparer, so matching is case-sensitive; a null
                    // aName makes TryGetValue throw, which is caught and yields false.
                    if (mTabsByName.TryGetValue(aName, out oWord))
                    {
                        vBRet = true;
                    }
                    else
                    {
                        vBRet = false;
                    }
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return vBRet;
        }


        public Boolean GetAllTabs(out List<MOnlineTabs> oAllTabs)
        {
            Boolean vBRet = false;
            oAllTabs = null;
            try
            {
                lock (mLock)
                {
                    // ToList takes a new snapshot, so callers can change the list without touching
                    // the cache; an empty cache gives an empty list and true.
                    oAllTabs = mTabsByID.Values.ToList();
                    vBRet = true;
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("qvbH2bhrKz0isRX9o8Kp", ex);
                oAllTabs = null;
            }
            return vBRet;
        }

        public List<Int64> FilterTabs(List<Int64> aIDs)
        {
            try
            {
                List<Int64> FilterTabIDs = mTabsByID.Keys.ToList();

                // Intersect keeps the order of aIDs, drops repeats and drops IDs not cached; for
                // example, [3, 1, 3, 9] with IDs {1, 3} loaded gives [3, 1].
                return aIDs.Intersect(FilterTabIDs).ToList();
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("aeAu2aWf2_tMeT2", ex);
                // On any exception, such as a null aIDs, the input is returned unfiltered.
                return aIDs;
            }
        }

        /// <summary>
        /// 数据库加载
        /// </summary>
        /// <param name="c"></param>
        void OnReadTabs(DbDataReader c)
        {
            // Reads until the reader is exhausted; each row becomes a new model placed in both
            // maps.
            while (c.Read())
            {

                MOnlineTabs vOnlineTabs = new MOnlineTabs();
                vOnlineTabs.SqlSetID(c["ID"]);
                vOnlineTabs.SqlSetName(c["Name"]);
                vOnlineTabs.SqlSetIsImportant(c["IsImportant"]);
                vOnlineTabs.UUID = vOnlineTabs.ID;

                // The indexer overwrites existing entries, so if two rows share a name, the later
                // row wins in the name map while both stay in the ID map.
                mTabsByID[vOnlineTabs.ID] = vOnlineTabs;
                mTabsByName[vOnlineTabs.Name] = vOnlineTabs;

            }
        }
    }


}
