/*
 * Keeps upload records of type UploadSaveIBoxDBItem in one iBoxDB table, in a database chosen by
 * the id given to the constructor and stored under EditorConfig.IBoxDBUploadPath. The constructor
 * opens the database at once, and insert, replace, delete, get, select and count then all go
 * through the AutoBox that OpenDB stores in mBox. Each data method first checks that mDB and mBox
 * exist and that mIsClosed is false. Both a failed check and any exception become a plain failure
 * value (false, null or 0), logged rather than thrown. CloseDB sets the shared closed flag that
 * ends all further access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Upload;
using App.Logging;

namespace Editor.BLL.IBoxDB
{
    /// <summary>
    /// 客户端作业上次数据本地存储IBOXDB数据库帮助类
    /// 每个用户存储一个数据库
    /// 支持同时执行多个接口
    /// </summary>
    public class IBoxDBHelper
    {
        /// <summary>
        /// 数据库表名
        /// </summary>
        private string mTable = "uploadTableV3";
        /// <summary>
        /// 数据库实列ID
        /// </summary>
        private long mDBID { get; set; }
        /// <summary>
        /// IBoxDB数据库实列
        /// </summary>
        private global::iBoxDB.LocalServer.DB mDB = null;
        /// <summary>
        /// 数据库AutoBox实列
        /// </summary>
        private global::iBoxDB.LocalServer.AutoBox mBox =null;
        /// <summary>
        /// 程序是否关闭
        /// </summary>
        private bool mIsClosed = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="aDBId"></param>
        public IBoxDBHelper(long aDBId)
        {
            // mDBID must be set before OpenDB runs, because OpenDB passes it to the DB constructor
            // to pick which database to open.
            mDBID = aDBId;
            // If opening fails, OpenDB only logs and returns false, so the object still exists
            // with mBox null and every data method returns its failure value.
            OpenDB();
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="aData"></param>
        /// <returns></returns>
        public bool InsertData(object aData ) 
        {
            try
            {
                // A failed open leaves mBox null and CloseDB sets mIsClosed, so either case
                // returns false here without touching the database.
                if (mDB == null || mBox == null || mIsClosed)
                {
                    return false;
                }
                // An argument that is not an UploadSaveIBoxDBItem fails this cast; the exception
                // is caught below, logged and reported as false.
                return mBox.Insert(mTable, (UploadSaveIBoxDBItem)aData);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("数据库插入数据操作异常.", ex);
                return false;
            }
        }

        /// <summary>
        /// 替换数据
        /// </summary>
        /// <param name="aData"></param>
        /// <returns></returns>
        public bool ReplaceData(object aData) 
        {
            try
            {
                if (mDB == null || mBox == null || mIsClosed)
                {
                    return false;
                }
                // The same cast rule as in InsertData applies, so a wrong object type ends as a
                // logged false.
                return mBox.Replace(mTable, (UploadSaveIBoxDBItem)aData);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("数据库替换数据操作异常.", ex);
                return false;
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="aIndex"></param>
        /// <returns></returns>
        public bool DeleteData(long aIndex)
        {
            try
            {
                if (mDB == null || mBox == null || mIsClosed)
                {
                    return false;
                }
                return mBox.Delete(mTable, aIndex);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("数据库删除数据操作异常.", ex);
                return false;
            }
        }

        /// <summary>
        /// 根据Id获取数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="aIndex"></param>
        /// <returns></returns>
        public T GetData<T>(long aIndex) where T : class,new()
        {
            try
            {
                if (mDB == null || mBox == null || mIsClosed)
                {
                    // Null here and null from the catch below look the same to the caller, so a
                    // null result does not say whether the database was open.
                    return null;
                }
                return mBox.Get<T>(mTable, aIndex);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("数据库获取指定Id对象操作异常.", ex);
                return null;
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="aType"></param>
        /// <returns></returns>
        public List<T> Select<T>(EUploadDataType aType) where T : class, new()
        {
            try
            {
                if (mDB == null || mBox == null || mIsClosed)
                {
                    return null;
                }
                //从数据库中加载数据
                mBox.Select<T>($"from {mTable}");
                // A specific type filters on upStatus equal to its numeric value; for example, a
                // type whose value is 2 selects records with upStatus 2.
                if (aType != EUploadDataType.All)
                {
                    return mBox.Select<T>($"from {mTable} Where upStatus=?", (int)aType);
                }
                // For All the query does not return every record: it keeps only records whose
                // upStatus equals EStatus.Uploading or EStatus.UploadWait.
                return mBox.Select<T>($"from {mTable} Where upStatus=? Or upStatus=?", ((int)EStatus.Uploading), ((int)EStatus.UploadWait));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("加载数据库数据异常:", ex);
                return null;
            }
        }

        /// <summary>
        /// 获取存储的数据量
        /// </summary>
        /// <returns></returns>
        public long GetCount()
        {
            try
            {
                if (mDB == null || mBox == null || mIsClosed)
                {
                    // Zero is returned both for a closed database and, below, after an exception,
                    // so 0 does not prove the table is empty.
                    return 0;
                }
                return mBox.Count($"from {mTable}");
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("获取总数量异常:", ex);
                return 0;
            }
        }

        /// <summary>
        /// 打开数据库
        /// </summary>
        /// <returns></returns>
        public bool OpenDB()
        {
            try
            {
                string dbPath = EditorConfig.IBoxDBUploadPath;
                // The storage folder is created on first use so the database is opened in an
                // existing directory.
                if (!Directory.Exists(dbPath))
                {
                    Directory.CreateDirectory(dbPath);
                }
                // Opens the database numbered mDBID inside dbPath, so helpers built with different
                // ids share the folder but not the data.
                mDB = new global::iBoxDB.LocalServer.DB(mDBID, dbPath);
                // The table must be declared before Open; the item's DbIndex is its key, the
                // single long value that Get, Delete and Replace address a record by.
                mDB.GetConfig().EnsureTable<UploadSaveIBoxDBItem>(mTable, new string[] { "DbIndex" });
                // mBox is the handle every data method uses; it is set only after the table has
                // been declared on the config.
                mBox = mDB.Open();
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("创建数据库失败.", ex);
                return false;
            }
        }

        /// <summary>
        /// 关闭数据库
        /// </summary>
        /// <returns></returns>
        public bool CloseDB()
        {
            try
            {
                // The flag is set before Dispose, so later calls refuse the database even if
                // Dispose throws; nothing in this class clears it, so calling OpenDB after CloseDB
                // does not re-enable the data methods.
                mIsClosed = true;
                if(mDB!=null)
                {
                    // mBox keeps its reference, but the closed flag stops the data methods from
                    // using it.
                    mDB.Dispose();
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("关闭数据库失败.", ex);
                return false;
            }
        }
    }
}
