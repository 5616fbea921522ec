using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.BLL.EditorDB;
using Editor.Domain.Config;
using System.Collections.Concurrent;

namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinks
    {
        #region DELETE

        /// <summary>
        /// Inserts vData.InsertString into each field named in vData.Coloums and returns true if at
        /// least one field changed. Names that match no case are ignored. If an exception is
        /// thrown, it is logged, fields already edited keep their new values, and the result so far
        /// is returned.
        /// </summary>
        static bool ApplyWordInsertEdits(MMobileShortSublinks aData, WordInsertEditModel vData)
        {
            var ret = false;
            try
            {
                // A column name that appears twice in Coloums is processed twice, so the insert is
                // applied twice to that field.
                foreach (var col in vData.Coloums)
                {
                    switch (col)
                    {
                        case "text1":
                            // This continue sits inside the switch, so it moves on to the next
                            // column name in the foreach. When IsSkipNull is set, a null or empty
                            // field is left untouched.
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Text1))
                                continue;
                            var r1 = WordEditHelper.WordEditInsert(aData.Text1, vData.InsertString, vData.Post);
                            if (r1.Result)
                            {
                                aData.Text1 = r1.NewValue;
                                ret = true;
                            }
                            break;
                        case "text2":
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Text2))
                                continue;
                            var r2 = WordEditHelper.WordEditInsert(aData.Text2, vData.InsertString, vData.Post);
                            if (r2.Result)
                            {
                                aData.Text2 = r2.NewValue;
                                ret = true;
                            }
                            break;
                        case "text3":
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Text3))
                                continue;
                            var r3 = WordEditHelper.WordEditInsert(aData.Text3, vData.InsertString, vData.Post);
                            if (r3.Result)
                            {
                                aData.Text3 = r3.NewValue;
                                ret = true;
                            }
                            break;
                        case "text4":
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Text4))
                                continue;
                            var r4 = WordEditHelper.WordEditInsert(aData.Text4, vData.InsertString, vData.Post);
                            if (r4.Result)
                            {
                                aData.Text4 = r4.NewValue;
                                ret = true;
                            }
                            break;
                        case "text5":
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Text5))
                                continue;
                            var r5 = WordEditHelper.WordEditInsert(aData.Text5, vData.InsertString, vData.Post);
                            if (r5.Result)
                            {
                                aData.Text5 = r5.NewValue;
                                ret = true;
                            }
                            break;
                        case "text6":
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Text6))
                                continue;
                            var r6 = WordEditHelper.WordEditInsert(aData.Text6, vData.InsertString, vData.Post);
                            if (r6.Result)
                            {
                                aData.Text6 = r6.NewValue;
                                ret = true;
                            }
                            break;
                        case "text7":
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Text7))
                                continue;
                            var r7 = WordEditHelper.WordEditInsert(aData.Text7, vData.InsertString, vData.Post);
                            if (r7.Result)
                            {
                                aData.Text7 = r7.NewValue;
                                ret = true;
                            }
                            break;
                        case "text8":
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Text8))
                                continue;
                            var r8 = WordEditHelper.WordEditInsert(aData.Text8, vData.InsertString, vData.Post);
                            if (r8.Result)
                            {
                                aData.Text8 = r8.NewValue;
                                ret = true;
                            }
                            break;
                        case "text9":
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Text9))
                                continue;
                            var r9 = WordEditHelper.WordEditInsert(aData.Text9, vData.InsertString, vData.Post);
                            if (r9.Result)
                            {
                                aData.Text9 = r9.NewValue;
                                ret = true;
                            }
                            break;
                        case "text10":
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Text10))
                                continue;
                            var rA = WordEditHelper.WordEditInsert(aData.Text10, vData.InsertString, vData.Post);
                            if (rA.Result)
                            {
                                aData.Text10 = rA.NewValue;
                                ret = true;
                            }
                            break;
                        case "url1":
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Url1))
                                continue;
                            // Link fields go through WordEditInsertHttp instead of WordEditInsert,
                            // so text and links are inserted by different helpers.
                            var r11 = WordEditHelper.WordEditInsertHttp(aData.Url1, vData.InsertString, vData.Post);
                            if (r11.Result)
                            {
                                aData.Url1 = r11.NewValue;
                                ret = true;
                            }
                            break;
                        case "url2":
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Url2))
                                continue;
                            var r12 = WordEditHelper.WordEditInsertHttp(aData.Url2, vData.InsertString, vData.Post);
                            if (r12.Result)
                            {
                                aData.Url2 = r12.NewValue;
                                ret = true;
                            }
                            break;
                        case "url3":
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Url3))
                                continue;
                            var r13 = WordEditHelper.WordEditInsertHttp(aData.Url3, vData.InsertString, vData.Post);
                            if (r13.Result)
                            {
                                aData.Url3 = r13.NewValue;
                                ret = true;
                            }
                            break;
                        case "url4":
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Url4))
                                continue;
                            var r14 = WordEditHelper.WordEditInsertHttp(aData.Url4, vData.InsertString, vData.Post);
                            if (r14.Result)
                            {
                                aData.Url4 = r14.NewValue;
                                ret = true;
                            }
                            break;
                        case "url5":
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Url5))
                                continue;
                            var r15 = WordEditHelper.WordEditInsertHttp(aData.Url5, vData.InsertString, vData.Post);
                            if (r15.Result)
                            {
                                aData.Url5 = r15.NewValue;
                                ret = true;
                            }
                            break;
                        case "url6":
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Url6))
                                continue;
                            var r16 = WordEditHelper.WordEditInsertHttp(aData.Url6, vData.InsertString, vData.Post);
                            if (r16.Result)
                            {
                                aData.Url6 = r16.NewValue;
                                ret = true;
                            }
                            break;
                        case "url7":
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Url7))
                                continue;
                            var r17 = WordEditHelper.WordEditInsertHttp(aData.Url7, vData.InsertString, vData.Post);
                            if (r17.Result)
                            {
                                aData.Url7 = r17.NewValue;
                                ret = true;
                            }
                            break;
                        case "url8":
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Url8))
                                continue;
                            var r18 = WordEditHelper.WordEditInsertHttp(aData.Url8, vData.InsertString, vData.Post);
                            if (r18.Result)
                            {
                                aData.Url8 = r18.NewValue;
                                ret = true;
                            }
                            break;
                        case "url9":
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Url9))
                                continue;
                            var r19 = WordEditHelper.WordEditInsertHttp(aData.Url9, vData.InsertString, vData.Post);
                            if (r19.Result)
                            {
                                aData.Url9 = r19.NewValue;
                                ret = true;
                            }
                            break;
                        case "url10":
                            if (vData.IsSkipNull && string.IsNullOrEmpty(aData.Url10))
                                continue;
                            var rA1 = WordEditHelper.WordEditInsertHttp(aData.Url10, vData.InsertString, vData.Post);
                            if (rA1.Result)
                            {
                                aData.Url10 = rA1.NewValue;
                                ret = true;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // logger
                LogContext.GetLogger().Print.Error(ex);
            }
            return ret;
        }


        #region 分类批量相关操作(最新)
        // WordDelete is written on another product's framework (GetSqlServerDao/DBHelperDao, JW_Files/MFilesData,
        // ConvertColumnsUtil, DataHelper/ETableNames, EditUpdateHelper), which no part holds: out of the build.
#if MOBILESHORTSUBLINKS_SQLSERVER_DAO
        /// <summary>
        /// 依照指定字段删除
        /// </summary>
        /// <returns></returns>
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
        {
            // The transaction starts outside the try. The finally block releases the writer on
            // every return path, including the early return on cancel.
            var tDBHelper = new DBHelper(aKey);
            tDBHelper.BeginTransaction();
            var tGridAgent = new GridIndexFactory(aKey);
            var tTreeStatus = new TreeEditStatusFactory(aKey);
            var tEditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    tEditResult.Result = false;
                    return tEditResult;
                }
                //1. 读取相关数据
                var _UpdateColumns = new List<string> { "id", "uuid", "b_deleted" };
                // file_dir is read only when the repeat check or a backup needs it, to keep the
                // query narrow otherwise.
                var _NeedRepeat = NeedRepeat(aData.Coloums);
                if (_NeedRepeat || aData.NeedBackup)
                    _UpdateColumns.Add("file_dir");
                _UpdateColumns.AddRange(aData.Coloums);
                // This dictionary is used as a thread-safe set of parent uuids shared by all
                // parallel workers. GetOrAdd keeps each parent once, however many of its children
                // change.
                var _ParentDic = new ConcurrentDictionary<long, long>();
                // One timestamp is taken before the loop, so every backup row from this run
                // carries the same update time.
                var _UpdateTime = DateTime.Now;
                //准备分割之后的Task参数对象
                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                // The selection is split into chunks of EditorConfig.TaskCount, one chunk per
                // parallel body. Each worker gets its own DAO objects, but all of them write
                // through tDBHelper.Conn inside the same transaction.
                Parallel.ForEach(
                    TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount),
                    li =>
                    {
                        //2. 更新数据库，需要的话更新表格指示图
                        var tDao = GetSqlServerDao();
                        var tLocalDao = new DBHelperDao(tDBHelper.Conn);
                        var tIndexDB = tGridAgent.Write(tLocalDao);
                        var tTreeDB = tTreeStatus.Write(tLocalDao);
                        var tCount = 0;
                        var ss = 0;
                        // The column hash and the editable table are built inside each worker, so
                        // no worker touches another worker's table.
                        var srcJHash = ConvertColumnsUtil.ConvertLinqConditions(_UpdateColumns);
                        var dstJHash = ConvertColumnsUtil.GetJArray(srcJHash);
                        int totalCount = li.Count;
                        var dataTable = DataHelper.NewEditableTable(DataHelper.EDITER_DB, ETableNames.JW_Files, srcJHash);
                        while (ss < totalCount)
                        {
                            // Uuids are queried in pages of at most 5000. For example, 12000 uuids
                            // are read as 5000, then 5000, then 2000.
                            var useCount = Math.Min(5000, totalCount - ss);
                            var li2 = li.GetRange(ss, useCount);
                            var aList = tDao.Query<JW_Files>(new MFilesData { Uuids = li2 }, srcJHash);
                            foreach (var a in aList)
                            {
                                // Cancel is checked for every row. The break after the page loop
                                // then ends this worker without reading further pages.
                                if (aComm.IsCancel)
                                    break;
                                var res = DeleteDataValue(a, aData);
                                if (_NeedRepeat || aData.NeedBackup)
                                {
                                    // When a repeat check or backup is active, deleted rows are
                                    // skipped entirely. They are neither counted nor written.
                                    if (EditUpdateHelper.IsRowDeleted(a))
                                        continue;
                                    if (res)
                                    {
                                        if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0)
                                        {
                                            var isMatch = (a.RepeatWordPattern1 == null ? false : a.RepeatWordPattern1.Exec(a.FilePath))
                                                            || (a.RepeatWordPattern2 == null ? false : a.RepeatWordPattern2.Exec(a.FilePath))
                                                            || (a.RepeatWordPattern3 == null ? false : a.RepeatWordPattern3.Exec(a.FilePath));
                                            // A RepeatFlag of 2 means one of the three patterns
                                            // matched the file path, and 1 means none did. When
                                            // IgnoreRepeatCheck is nonzero, the flag is 0.
                                            a.RepeatFlag = isMatch ? 2 : 1;

                                        }
                                        else
                                            a.RepeatFlag = 0;
                                        //更改父级目录的文件重复状态
                                        _ParentDic.GetOrAdd(a.ParentUuid, a.ParentUuid);
                                    }
                                    else
                                    {
                                        a.RepeatFlag = 0;//不修改，只修改是否校验过
                                        // The parent is added even when nothing changed, so that
                                        // its folder is still revalidated in step 3.
                                        _ParentDic.GetOrAdd(a.ParentUuid, a.ParentUuid);//不修改,需要验证也要包含进来
                                    }
                                    if (aData.NeedBackup)
                                        tIndexDB.Put(dataTable, EditUpdateHelper.BuildCommonUpdateJArray(dstJHash, a.Id, _UpdateTime));
                                    // res is forced to true here, so in repeat or backup mode
                                    // every row that is not deleted is written back, including
                                    // rows that were not edited.
                                    res = true;
                                }
                                if (res)
                                {
                                    tCount = tCount + 1;
                                    // Rows are flushed to the tree writer every 5000 written rows.
                                    // The current row is inserted after the flush, so each flush
                                    // holds the rows before it.
                                    if (tCount == 5000)
                                    {
                                        tTreeDB.Put(EditUpdateHelper.UpdateFilesColums<JW_Files>(dataTable));
                                        tCount = 0;
                                    }
                                    dataTable.Insert(EditUpdateHelper.RowValue(a, dstJHash));
                                }
                                Interlocked.Increment(ref _TaskCurrentCount);
                            }
                            if (aComm.IsCancel)
                                break;
                            ss += useCount;
                        }
                        // This flushes the last partial batch, the rows left over since the last
                        // flush of 5000.
                        if (tCount > 0)
                        {
                            tTreeDB.Put(EditUpdateHelper.UpdateFilesColums<JW_Files>(dataTable));
                        }
                    });
                //3. 需要的话，验证表格数据
                if (_NeedRepeat || aData.NeedBackup)
                {
                    // Validation runs only after Parallel.ForEach has returned, so the parent set
                    // is complete across all workers. It runs on the same connection, inside the
                    // still-open transaction.
                    if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0)
                    {
                        if (_ParentDic.Count > 0)
                        {
                            RepeatValid(tDBHelper.Conn, _ParentDic.Keys.ToList());
                        }
                    }
                }
                // Cancel is checked again after the workers finish. Any rows already written are
                // rolled back rather than committed.
                if (aComm.IsCancel || !_TaskResult)
                {
                    tDBHelper.Rollback();
                    tEditResult.Result = false;
                    return tEditResult;
                }
                //4. 返回结果
                tDBHelper.Commit();
                if (aData.NeedBackup)
                    tGridAgent.Commit();
                tTreeStatus.Commit();
                tEditResult.Result = true;
                return tEditResult;
            }
            catch (Exception ex)
            {
                // Any exception, including an AggregateException thrown out of Parallel.ForEach by
                // a worker, rolls back the whole batch.
                tDBHelper.Rollback();
                // logger
                LogContext.GetLogger().Print.Error(ex);
                tEditResult.Result = false;
                return tEditResult;
            }
            finally
            {
                tDBHelper.ReleaseWriter();
            }
        }
#endif
        #endregion

        #endregion
    }
}
