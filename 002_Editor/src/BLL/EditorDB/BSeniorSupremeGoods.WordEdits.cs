using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSupremeGoods
    {
        #region 替换
        /// <summary>
        /// Applies one regex replace to each column named in Coloums and returns true if at least
        /// one column changed. Names that match no case are skipped. If a helper throws, the error
        /// is logged and the columns already changed keep their new values, so the result still
        /// reports them.
        /// </summary>
        private static bool WordEditReplaceData(MSeniorSupremeGoods aData, Regex aOldRegex, WordReplaceEditModel aEditModel)
        {
            bool change = false;
            string strOldRegex = aOldRegex.ToString();
            string strNewValue = aEditModel.ReplaceString;
            try
            {
                foreach (string item in aEditModel.Coloums)
                {
                    switch (item)
                    {
                        case "Title":
                            // A column counts as changed only when the helper reports Result true.
                            // A field with no match leaves the record untouched for this column.
                            WordEditResult resultTitle = WordEditHelper.WordEditReplace(aData.Title, strNewValue, aOldRegex);
                            if (resultTitle.Result)
                            {
                                aData.Title = resultTitle.NewValue;
                                change = true;
                            }
                            break;
                        case "DescText":
                            WordEditResult resultDescText = WordEditHelper.WordEditReplace(aData.DescText, strNewValue, aOldRegex);
                            if (resultDescText.Result)
                            {
                                aData.DescText = resultDescText.NewValue;
                                change = true;
                            }
                            break;
                        case "ShowUrl":
                            WordEditResult resultShowUrl = WordEditHelper.WordEditReplace(aData.ShowUrl, strNewValue, aOldRegex);
                            if (resultShowUrl.Result)
                            {
                                aData.ShowUrl = resultShowUrl.NewValue;
                                change = true;
                            }
                            break;
                        case "TargetUrl":
                            // URL columns go through the Http variant of the helper, while plain
                            // text columns use WordEditReplace.
                            WordEditResult resultTargetUrl = WordEditHelper.WordEditReplaceHttp(aData.TargetUrl, strNewValue, aOldRegex);
                            if (resultTargetUrl.Result)
                            {
                                aData.TargetUrl = resultTargetUrl.NewValue;
                                change = true;
                            }
                            break;
                        case "PicTitle1":
                            WordEditResult resultPicTitle1 = WordEditHelper.WordEditReplace(aData.PicTitle1, strNewValue, aOldRegex);
                            if (resultPicTitle1.Result)
                            {
                                aData.PicTitle1 = resultPicTitle1.NewValue;
                                change = true;
                            }
                            break;
                        case "PicTitle2":
                            WordEditResult resultPicTitle2 = WordEditHelper.WordEditReplace(aData.PicTitle2, strNewValue, aOldRegex);
                            if (resultPicTitle2.Result)
                            {
                                aData.PicTitle2 = resultPicTitle2.NewValue;
                                change = true;
                            }
                            break;
                        case "PicTitle3":
                            WordEditResult resultPicTitle3 = WordEditHelper.WordEditReplace(aData.PicTitle3, strNewValue, aOldRegex);
                            if (resultPicTitle3.Result)
                            {
                                aData.PicTitle3 = resultPicTitle3.NewValue;
                                change = true;
                            }
                            break;
                        case "ProTitle1":
                            WordEditResult resultProTitle1 = WordEditHelper.WordEditReplace(aData.ProTitle1, strNewValue, aOldRegex);
                            if (resultProTitle1.Result)
                            {
                                aData.ProTitle1 = resultProTitle1.NewValue;
                                change = true;
                            }
                            break;
                        case "ProPrice1":
                            WordEditResult resultProPrice1 = WordEditHelper.WordEditReplace(aData.ProPrice1, strNewValue, aOldRegex);
                            if (resultProPrice1.Result)
                            {
                                aData.ProPrice1 = resultProPrice1.NewValue;
                                change = true;
                            }
                            break;
                        case "ProUrl1":
                            // ProUrl1 is a URL column, so it uses the Http variant like TargetUrl.
                            WordEditResult resultProUrl1 = WordEditHelper.WordEditReplaceHttp(aData.ProUrl1, strNewValue, aOldRegex);
                            if (resultProUrl1.Result)
                            {
                                aData.ProUrl1 = resultProUrl1.NewValue;
                                change = true;
                            }
                            break;
                        case "ProTitle2":
                            WordEditResult resultProTitle2 = WordEditHelper.WordEditReplace(aData.ProTitle2, strNewValue, aOldRegex);
                            if (resultProTitle2.Result)
                            {
                                aData.ProTitle2 = resultProTitle2.NewValue;
                                change = true;
                            }
                            break;
                        case "ProPrice2":
                            WordEditResult resultProPrice2 = WordEditHelper.WordEditReplace(aData.ProPrice2, strNewValue, aOldRegex);
                            if (resultProPrice2.Result)
                            {
                                aData.ProPrice2 = resultProPrice2.NewValue;
                                change = true;
                            }
                            break;
                        case "ProUrl2":
                            // ProUrl2 is a URL column, so it uses the Http variant like TargetUrl.
                            WordEditResult resultProUrl2 = WordEditHelper.WordEditReplaceHttp(aData.ProUrl2, strNewValue, aOldRegex);
                            if (resultProUrl2.Result)
                            {
                                aData.ProUrl2 = resultProUrl2.NewValue;
                                change = true;
                            }
                            break;
                        case "CheckMore":
                            WordEditResult resultCheckMore = WordEditHelper.WordEditReplace(aData.CheckMore, strNewValue, aOldRegex);
                            if (resultCheckMore.Result)
                            {
                                aData.CheckMore = resultCheckMore.NewValue;
                                change = true;
                            }
                            break;
                        // Unknown column names are ignored rather than treated as an error.
                        default:
                            continue;
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return change;
        }
        #endregion

        #region 插入文本
#if SUPREMEGOODS_DOCKEY_PARTITION // __doc_key/Partition columns, DBHelper(aKey, ..).DB/.DBData, XType and AddNoSensing: no part holds them; nothing calls these entries
        /// <summary>
        /// 插入文本
        /// </summary>
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            #region 初始化
            //更新数据库的连接
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction opens before the try block. Every exit path then reaches the finally
            // block, which releases the writer.
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // A cancel seen here returns before any record is read or updated, so nothing has
                // been written yet.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                List<string> _UpdateColumns = new List<string>() { "Time_Update", "JW_UpUserNo", "JW_UpUserName" };
                _UpdateColumns.AddRange(aData.Coloums);
                DateTime _UpdateTime = DateTime.Now;

                #region 多线程执行
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // Chunks run in parallel. Each worker creates its own BSeniorSupremeGoods on a
                // DBHelper built from the same DB and DBData, so all updates land in the single
                // transaction opened above.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), aDataCollection =>
                {
                    foreach (long item in aDataCollection)
                    {
                        //继续加工
                        MSeniorSupremeGoods _DataModel = new BSeniorSupremeGoods(new DBHelper(_DBHelper.DB,_DBHelper.DBData)).Get(item);
                        // Only records where at least one column actually changed are backed up,
                        // marked and updated. Unchanged records cause no writes.
                        if (WordEditInsertData(_DataModel, aData))
                        {
                            //数据备份
                            if (aData.NeedBackup)
                            {
                                // A backup failure marks the whole run as failed, so the final
                                // check rolls everything back.
                                if (!_GridAgent.Add(_DataModel))
                                {
                                    _TaskResult = false;
                                    // This break stops only the current chunk. Other chunks may
                                    // keep running, but the failed flag still forces a rollback
                                    // after they all finish.
                                    break;
                                }
                            }
                            //Partition传入的key必须与TreeEditXExecute的方法一致加入B大前缀
                            if (_DataModel.__doc_key == null)
                                _TreeStatus.AddNoSensing(item, XType.SeniorSupremeGoods, _DataModel.Partition);
                            // This overload takes only the update time, unlike the delete path,
                            // which passes an extra null argument.
                            if (!new BSeniorSupremeGoods(new DBHelper(_DBHelper.DB,_DBHelper.DBData)). Update(_DataModel, _UpdateTime))
                            {
                                _TaskResult = false;
                                // A failed update stops this chunk and forces a rollback of the
                                // whole transaction after the parallel loop.
                                break;
                            }
                        }
                    }
                    //已完成数量
                    _TaskCurrentCount += aDataCollection.Count;
                });
                //完成多线程执行
                #endregion
                if (aComm.IsCancel || !_TaskResult)
                {
                    // Cancellation is checked again after all chunks finish. A cancel during
                    // processing therefore discards every update, not just the remaining ones.
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The database commit comes first. The backup grid and the tree status are
                // committed only after it succeeds, so they never record edits that were rolled
                // back.
                _DBHelper.Commit();
                if (aData.NeedBackup)
                {
                    // The backup grid is committed only when backups were requested, matching the
                    // Add calls made in the loop.
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown from a worker and surfaced by
                // Parallel.ForEach, rolls back the whole transaction and reports failure.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // This runs on every path, including the early cancel return, so the writer is
                // never left held.
                _DBHelper.ReleaseWriter();
            }
            #endregion
        }
#endif

        /// <summary>
        /// Applies the insert to each selected column and returns true if any column changed.
        /// Errors are logged and partial changes stay on aData, the same as in the replace path.
        /// </summary>
        private static bool WordEditInsertData(MSeniorSupremeGoods aData, WordInsertEditModel aEditModel)
        {
            bool change = false;
            try
            {
                foreach (string item in aEditModel.Coloums)
                {
                    switch (item)
                    {
                        case "Title":
                            // When IsSkipNull is set, null or empty fields are left as they are.
                            // For example, an empty Title receives no insert, while "abc" does.
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.Title))//为空则跳过
                                continue;
                            WordEditResult resultTitle = WordEditHelper.WordEditInsert(aData.Title, aEditModel.InsertString, aEditModel.Post);
                            if (resultTitle.Result)
                            {
                                aData.Title = resultTitle.NewValue;
                                change = true;
                            }
                            break;
                        case "DescText":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.DescText))//为空则跳过
                                continue;
                            WordEditResult resultDescText = WordEditHelper.WordEditInsert(aData.DescText, aEditModel.InsertString, aEditModel.Post);
                            if (resultDescText.Result)
                            {
                                aData.DescText = resultDescText.NewValue;
                                change = true;
                            }
                            break;
                        case "ShowUrl":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.ShowUrl))//为空则跳过
                                continue;
                            WordEditResult resultShowUrl = WordEditHelper.WordEditInsert(aData.ShowUrl, aEditModel.InsertString, aEditModel.Post);
                            if (resultShowUrl.Result)
                            {
                                aData.ShowUrl = resultShowUrl.NewValue;
                                change = true;
                            }
                            break;
                        case "TargetUrl":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.TargetUrl))//为空则跳过
                                continue;
                            // TargetUrl uses the Http insert variant. The same rule applies to
                            // ProUrl1 and ProUrl2.
                            WordEditResult resultTargetUrl = WordEditHelper.WordEditInsertHttp(aData.TargetUrl, aEditModel.InsertString, aEditModel.Post);
                            if (resultTargetUrl.Result)
                            {
                                aData.TargetUrl = resultTargetUrl.NewValue;
                                change = true;
                            }
                            break;
                        case "PicTitle1":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.PicTitle1))//为空则跳过
                                continue;
                            WordEditResult resultPicTitle1 = WordEditHelper.WordEditInsert(aData.PicTitle1, aEditModel.InsertString, aEditModel.Post);
                            if (resultPicTitle1.Result)
                            {
                                aData.PicTitle1 = resultPicTitle1.NewValue;
                                change = true;
                            }
                            break;
                        case "PicTitle2":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.PicTitle2))//为空则跳过
                                continue;
                            WordEditResult resultPicTitle2 = WordEditHelper.WordEditInsert(aData.PicTitle2, aEditModel.InsertString, aEditModel.Post);
                            if (resultPicTitle2.Result)
                            {
                                aData.PicTitle2 = resultPicTitle2.NewValue;
                                change = true;
                            }
                            break;
                        case "PicTitle3":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.PicTitle3))//为空则跳过
                                continue;
                            WordEditResult resultPicTitle3 = WordEditHelper.WordEditInsert(aData.PicTitle3, aEditModel.InsertString, aEditModel.Post);
                            if (resultPicTitle3.Result)
                            {
                                aData.PicTitle3 = resultPicTitle3.NewValue;
                                change = true;
                            }
                            break;
                        case "ProTitle1":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.ProTitle1))//为空则跳过
                                continue;
                            WordEditResult resultProTitle1 = WordEditHelper.WordEditInsert(aData.ProTitle1, aEditModel.InsertString, aEditModel.Post);
                            if (resultProTitle1.Result)
                            {
                                aData.ProTitle1 = resultProTitle1.NewValue;
                                change = true;
                            }
                            break;
                        case "ProPrice1":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.ProPrice1))//为空则跳过
                                continue;
                            WordEditResult resultProPrice1 = WordEditHelper.WordEditInsert(aData.ProPrice1, aEditModel.InsertString, aEditModel.Post);
                            if (resultProPrice1.Result)
                            {
                                aData.ProPrice1 = resultProPrice1.NewValue;
                                change = true;
                            }
                            break;
                        case "ProUrl1":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.ProUrl1))//为空则跳过
                                continue;
                            WordEditResult resultProUrl1 = WordEditHelper.WordEditInsertHttp(aData.ProUrl1, aEditModel.InsertString, aEditModel.Post);
                            if (resultProUrl1.Result)
                            {
                                aData.ProUrl1 = resultProUrl1.NewValue;
                                change = true;
                            }
                            break;
                        case "ProTitle2":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.ProTitle2))//为空则跳过
                                continue;
                            WordEditResult resultProTitle2 = WordEditHelper.WordEditInsert(aData.ProTitle2, aEditModel.InsertString, aEditModel.Post);
                            if (resultProTitle2.Result)
                            {
                                aData.ProTitle2 = resultProTitle2.NewValue;
                                change = true;
                            }
                            break;
                        case "ProPrice2":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.ProPrice2))//为空则跳过
                                continue;
                            WordEditResult resultProPrice2 = WordEditHelper.WordEditInsert(aData.ProPrice2, aEditModel.InsertString, aEditModel.Post);
                            if (resultProPrice2.Result)
                            {
                                aData.ProPrice2 = resultProPrice2.NewValue;
                                change = true;
                            }
                            break;
                        case "ProUrl2":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.ProUrl2))//为空则跳过
                                continue;
                            WordEditResult resultProUrl2 = WordEditHelper.WordEditInsertHttp(aData.ProUrl2, aEditModel.InsertString, aEditModel.Post);
                            if (resultProUrl2.Result)
                            {
                                aData.ProUrl2 = resultProUrl2.NewValue;
                                change = true;
                            }
                            break;
                        case "CheckMore":
                            if (aEditModel.IsSkipNull && string.IsNullOrEmpty(aData.CheckMore))//为空则跳过
                                continue;
                            WordEditResult resultCheckMore = WordEditHelper.WordEditInsert(aData.CheckMore, aEditModel.InsertString, aEditModel.Post);
                            if (resultCheckMore.Result)
                            {
                                aData.CheckMore = resultCheckMore.NewValue;
                                change = true;
                            }
                            break;
                        // Unknown column names are ignored.
                        default:
                            continue;
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return change;
        }
        #endregion

        #region 删除文本
#if SUPREMEGOODS_DOCKEY_PARTITION // __doc_key/Partition columns, DBHelper(aKey, ..).DB/.DBData, XType and AddNoSensing: no part holds them; nothing calls these entries
        /// <summary>
        /// 删除文本
        /// </summary>
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
        {
            #region 初始化
            //更新数据库的链接
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction opens before the try block, and the finally block releases the
            // writer on every path.
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // A cancel seen here returns before any record is touched.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                List<string> _UpdateColumns = new List<string>() { "Time_Update", "JW_UpUserNo", "JW_UpUserName" };
                _UpdateColumns.AddRange(aData.Coloums);
                DateTime _UpdateTime = DateTime.Now;

                #region 多线程执行
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // Each worker gets its own BSeniorSupremeGoods over the shared DB and DBData, so
                // every write joins the one transaction.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), aDataCollection =>
                {
                    foreach (long item in aDataCollection)
                    {
                        //继续加工
                        MSeniorSupremeGoods _DataModel = new BSeniorSupremeGoods(new DBHelper(_DBHelper.DB,_DBHelper.DBData)).Get(item);
                        // Records with no changed column are neither backed up nor updated.
                        if (WordEditDeleteData(_DataModel, aData))
                        {
                            //数据备份
                            if (aData.NeedBackup)
                            {
                                // A backup failure fails the whole run and leads to a rollback.
                                if (!_GridAgent.Add(_DataModel))
                                {
                                    _TaskResult = false;
                                    // break ends only this chunk. The failed flag makes the check
                                    // after the loop roll back everything.
                                    break;
                                }
                            }
                            //Partition传入的key必须与TreeEditXExecute的方法一致加入B大前缀
                            if (_DataModel.__doc_key == null)
                                _TreeStatus.AddNoSensing(item, XType.SeniorSupremeGoods, _DataModel.Partition);
                            // The delete path calls the Update overload with a null second
                            // argument, unlike the insert path.
                            if (!new BSeniorSupremeGoods(new DBHelper(_DBHelper.DB,_DBHelper.DBData)) .Update(_DataModel, null,  _UpdateTime))
                            {
                                _TaskResult = false;
                                // A failed update fails the run, and the whole transaction is
                                // rolled back after the loop.
                                break;
                            }
                        }
                    }
                    //已完成数量
                    _TaskCurrentCount += aDataCollection.Count;
                });
                //完成多线程执行
                #endregion
                if (aComm.IsCancel || !_TaskResult)
                {
                    // Cancellation during processing discards all updates made by every chunk.
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The database commits before the backup grid and tree status, so they only
                // reflect committed edits.
                _DBHelper.Commit();
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Any exception rolls back the whole transaction, and the method reports failure
                // instead of throwing.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every exit path, including the early cancel return.
                _DBHelper.ReleaseWriter();
            }
            #endregion
        }
#endif

        #endregion
    }
}
