using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Pro.Common;
using Privonex.shenmaapi.Api;
using Privonex.shenmaapi.Model;
using CsvHelper.Configuration;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Template;
using Editor.DalInterface;
using Editor.DalSQLite;
using Editor.BLL.Factory;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosMultiSupremacy
    {        
        #region 修改数据库

        /// <summary>
        /// Applies one find-and-replace model to the columns named in aModel.Coloums, in list
        /// order, and returns true when at least one field changed. An exception is logged rather
        /// than thrown, and any fields already changed on aSource stay changed.
        /// </summary>
        private static bool EditBaseField(MSeniorIosMultiSupremacy aSource,  WordCommonEditModel aModel)
        {
            bool _Result = false;
            try
            {
                //关联广告位
                List<AppLibRelation> availableAppList = MyJson.Deserialize<List<AppLibRelation>>(aSource.AppLibRelations);

                foreach (var item in aModel.Coloums)
                {
                    // Null column names are skipped. Names that match no case fall to the default
                    // branch and are ignored.
                    if (item == null) continue;

                    switch (item)
                    {
                        case "Title":

                            // With IsSkipNull set, null or empty fields are left as they are.
                            // Otherwise an empty field is still passed to the edit helper.
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Title)) continue;
                            var _TitleResult = WordEditHelper.WordEditCommon(aSource.Title, aModel.CommonString);
                            // The field is rewritten and the record counted as changed only when
                            // the helper reports a match. This keeps unmatched records out of the
                            // update batch.
                            if (!_TitleResult.Result) continue;
                            aSource.Title = _TitleResult.NewValue;
                            _Result = true;

                            continue;
                        case "DescText":

                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.DescText)) continue;
                            var _DescTextResult = WordEditHelper.WordEditCommon(aSource.DescText, aModel.CommonString);
                            if (!_DescTextResult.Result) continue;
                            aSource.DescText = _DescTextResult.NewValue;
                            _Result = true;

                            continue;
                        case "ShowUrl":

                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl)) continue;
                            var _ShowUrlResult = WordEditHelper.WordEditCommon(aSource.ShowUrl, aModel.CommonString);
                            if (!_ShowUrlResult.Result) continue;
                            aSource.ShowUrl = _ShowUrlResult.NewValue;
                            _Result = true;

                            continue;
                        case "TargetUrl":

                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl)) continue;
                            // Link fields go through the Http variant of the helper. Plain text
                            // fields use WordEditCommon.
                            var _TargetUrlResult = WordEditHelper.WordEditCommonHttp(aSource.TargetUrl, aModel.CommonString);
                            if (!_TargetUrlResult.Result) continue;
                            aSource.TargetUrl = _TargetUrlResult.NewValue;
                            _Result = true;

                            continue;
                        case "App1Desc":

                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App1Desc)) continue;
                            var _App1DescResult = WordEditHelper.WordEditCommon(aSource.App1Desc, aModel.CommonString);
                            if (!_App1DescResult.Result) continue;
                            aSource.App1Desc = _App1DescResult.NewValue;
                            _Result = true;

                            continue;
                        case "App2Desc":

                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App2Desc)) continue;
                            var _App2DescResult = WordEditHelper.WordEditCommon(aSource.App2Desc, aModel.CommonString);
                            if (!_App2DescResult.Result) continue;
                            aSource.App2Desc = _App2DescResult.NewValue;
                            _Result = true;

                            continue;
                        case "App3Desc":

                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App3Desc)) continue;
                            var _App3DescResult = WordEditHelper.WordEditCommon(aSource.App3Desc, aModel.CommonString);
                            if (!_App3DescResult.Result) continue;
                            aSource.App3Desc = _App3DescResult.NewValue;
                            _Result = true;

                            continue;
                        case "More":

                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.More)) continue;
                            var _MoreResult = WordEditHelper.WordEditCommon(aSource.More, aModel.CommonString);
                            if (!_MoreResult.Result) continue;
                            aSource.More = _MoreResult.NewValue;
                            _Result = true;

                            continue;
                        case "App1Name":

                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App1Name)) continue;

                            // A name whose value equals the AppNo of a linked app is left alone.
                            // Edits to it are made together with the linked app, not here.
                            if (availableAppList != null)
                            {
                                //媒体选定的应用同步编辑
                                if (availableAppList.Find(e => e.AppNo == aSource.App1Name) != null)
                                {
                                    continue;
                                }
                            }

                            var _App1NameResult = WordEditHelper.WordEditCommon(aSource.App1Name, aModel.CommonString);
                            if (!_App1NameResult.Result) continue;
                            aSource.App1Name = _App1NameResult.NewValue;
                            _Result = true;

                            continue;
                        case "App2Name":

                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App2Name)) continue;

                            if (availableAppList != null)
                            {
                                //媒体选定的应用同步编辑
                                if (availableAppList.Find(e => e.AppNo == aSource.App2Name) != null)
                                {
                                    continue;
                                }
                            }

                            var _App2NameResult = WordEditHelper.WordEditCommon(aSource.App2Name, aModel.CommonString);
                            if (!_App2NameResult.Result) continue;
                            aSource.App2Name = _App2NameResult.NewValue;
                            _Result = true;

                            continue;
                        case "App3Name":

                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App3Name)) continue;

                            if (availableAppList != null)
                            {
                                //媒体选定的应用同步编辑
                                if (availableAppList.Find(e => e.AppNo == aSource.App3Name) != null)
                                {
                                    continue;
                                }
                            }

                            var _App3NameResult = WordEditHelper.WordEditCommon(aSource.App3Name, aModel.CommonString);
                            if (!_App3NameResult.Result) continue;
                            aSource.App3Name = _App3NameResult.NewValue;
                            _Result = true;

                            continue;
                        case "App1DownloadUrl":

                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App1DownloadUrl)) continue;

                            if (availableAppList != null)
                            {
                                //媒体选定的应用同步编辑
                                if (availableAppList.Find(e => e.AppNo == aSource.App1DownloadUrl) != null)
                                {
                                    continue;
                                }
                            }

                            // Download links are checked against linked apps like the names, then
                            // edited with the Http helper.
                            var _App1DownloadUrlResult = WordEditHelper.WordEditCommonHttp(aSource.App1DownloadUrl, aModel.CommonString);
                            if (!_App1DownloadUrlResult.Result) continue;
                            aSource.App1DownloadUrl = _App1DownloadUrlResult.NewValue;
                            _Result = true;

                            continue;
                        case "App2DownloadUrl":

                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App2DownloadUrl)) continue;
                            
                            if (availableAppList != null)
                            {
                                //媒体选定的应用同步编辑
                                if (availableAppList.Find(e => e.AppNo == aSource.App2DownloadUrl) != null)
                                {
                                    continue;
                                }
                            }

                            var _App2DownloadUrlResult = WordEditHelper.WordEditCommonHttp(aSource.App2DownloadUrl, aModel.CommonString);
                            if (!_App2DownloadUrlResult.Result) continue;
                            aSource.App2DownloadUrl = _App2DownloadUrlResult.NewValue;
                            _Result = true;

                            continue;
                        case "App3DownloadUrl":

                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.App3DownloadUrl)) continue;

                            if (availableAppList != null)
                            {
                                //媒体选定的应用同步编辑
                                if (availableAppList.Find(e => e.AppNo == aSource.App3DownloadUrl) != null)
                                {
                                    continue;
                                }
                            }

                            var _App3DownloadUrlResult = WordEditHelper.WordEditCommonHttp(aSource.App3DownloadUrl, aModel.CommonString);
                            if (!_App3DownloadUrlResult.Result) continue;
                            aSource.App3DownloadUrl = _App3DownloadUrlResult.NewValue;
                            _Result = true;

                            continue;
                        case "PicImg":

                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.PicImg)) continue;

                            // PicImg has no linked app check, so it is always open to editing.
                            var _PicImgResult = WordEditHelper.WordEditCommon(aSource.PicImg, aModel.CommonString);
                            if (!_PicImgResult.Result) continue;
                            aSource.PicImg = _PicImgResult.NewValue;
                            _Result = true;

                            continue;
                        case "Pic1Img":

                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Pic1Img)) continue;

                            if (availableAppList != null)
                            {
                                //媒体选定的应用同步编辑
                                if (availableAppList.Find(e => e.AppNo == aSource.Pic1Img) != null)
                                {
                                    continue;
                                }
                            }

                            var _Pic1ImgResult = WordEditHelper.WordEditCommon(aSource.Pic1Img, aModel.CommonString);
                            if (!_Pic1ImgResult.Result) continue;
                            aSource.Pic1Img = _Pic1ImgResult.NewValue;
                            _Result = true;

                            continue;
                        case "Pic2Img":

                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Pic2Img)) continue;

                            if (availableAppList != null)
                            {
                                //媒体选定的应用同步编辑
                                if (availableAppList.Find(e => e.AppNo == aSource.Pic2Img) != null)
                                {
                                    continue;
                                }
                            }

                            var _Pic2ImgResult = WordEditHelper.WordEditCommon(aSource.Pic2Img, aModel.CommonString);
                            if (!_Pic2ImgResult.Result) continue;
                            aSource.Pic2Img = _Pic2ImgResult.NewValue;
                            _Result = true;

                            continue;
                        case "Pic3Img":

                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Pic3Img)) continue;
                            if (availableAppList != null)
                            {
                                //媒体选定的应用同步编辑
                                if (availableAppList.Find(e => e.AppNo == aSource.Pic3Img) != null)
                                {
                                    continue;
                                }
                            }

                            var _Pic3ImgResult = WordEditHelper.WordEditCommon(aSource.Pic3Img, aModel.CommonString);
                            if (!_Pic3ImgResult.Result) continue;
                            aSource.Pic3Img = _Pic3ImgResult.NewValue;
                            _Result = true;

                            continue;


                        // Unknown column names change nothing and do not affect the result.
                        default: continue;
                    }
                }
            }
            catch (Exception Msg)
            {
                // The error is logged only. The caller sees false, or true if an earlier column
                // already changed.
                App.Logging.LogContext.GetLogger().Print.Error(Msg);
            }

            return _Result;
        }


        #endregion

        #region 素材匹配更换替换

        #region 彻底拆分ImageEdit函数
#if IOSMULTISUPREMACY_EDITED_COLUMNS
        // Written for OEditName/UpdateTime/IsEdited columns that the iOS multi-supremacy table and the
        // tree lack, read and written through an object mapper (DBHelper.OriginalConnection.Get/Update,
        // GetTableName, TreeEditStatusFactory.TableName) and WordEditHelper.WordEditBaseFieldURLAdd, which
        // no part holds; BatchTrackPara's TrackURL is BSeniorIosMultiSupremacy.TrackURL.cs.
        /// <summary>
        /// 图片编辑
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public static AdvEditResult ImageEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ImageEditModel aData)
        {
            // The transaction starts before the try, so the finally block always releases the
            // writer, even on the early cancel return.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            //状态树
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            AdvEditResult _EditResult = new AdvEditResult();

            try
            {
                // A cancel before any work returns false without writing anything.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }


                //更新的列
                List<string> _UpdateColumns = new List<string> { "OEditName", "UpdateTime", "IsEdited" };
                // Only the three bookkeeping columns and the chosen image columns are written.
                // Other fields of the loaded records are not saved.
                _UpdateColumns.AddRange(aData.Coloums);

                //业务操作
                var _UpdateTime = DateTime.Now;
                //任务总数
                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // Ids are split into chunks of EditorConfig.TaskCount and processed one at a time on
                // one shared connection and transaction. An exception in any chunk reaches the
                // catch below, wrapped in an AggregateException, and rolls back every chunk.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, item =>
                {
                    #region
                    // Loads the full records for this chunk's ids.
                    var _Data = _DBHelper.OriginalConnection.Get<MSeniorIosMultiSupremacy>(item);

                    List<MSeniorIosMultiSupremacy> _Updatas = new List<MSeniorIosMultiSupremacy>();


                    foreach (var items in _Data)
                    {
                        var _ItemsUpdata = items;

                        // Records whose image paths already equal the new path are not added, so
                        // their UpdateTime and edit marks stay unchanged.
                        if (ImageEditFun(_ItemsUpdata, aData))
                        {
                            _ItemsUpdata.OEditName = "图片编辑";
                            _ItemsUpdata.UpdateTime = _UpdateTime;
                            _ItemsUpdata.IsEdited = 1;
                            _Updatas.Add(_ItemsUpdata);
                        }
                    }

                    //批量更新
                    int _LineNumber = 1;
                    bool _IsResult = true; //执行结果
                    // Changed records are written in groups of EditorConfig.LineCount. Each group
                    // is one Update call.
                    var _GroupData = TaskSplitHelper<MSeniorIosMultiSupremacy>.SplitCollectionsByLength(_Updatas, EditorConfig.LineCount);
                    foreach (var _data in _GroupData)
                    {
                        long _Result = _DBHelper.OriginalConnection.Update(GetTableName(), _data, _UpdateColumns);
                        // An Update result of -1 marks the chunk as failed, so its ids are not
                        // flagged in the status tree.
                        if (_Result == -1) _IsResult = false;

                        _LineNumber++;
                    }

                    //添加执行次数
                    if (_IsResult)
                    {
                        // Flags the chunk's ids as image-edited in the status tree table, inside
                        // the same transaction.
                        _DBHelper.OriginalConnection.Update(_TreeStatus.TableName, new { IsEdited = 1
,ImageEdit=1
 }, item);
                    }
                    #endregion

                    //进度赋值
                    Interlocked.Add(ref _TaskCurrentCount, item.Count);
                    // Progress is a percentage of ids processed across all chunks. For example,
                    // 250 of 1000 gives 25. The counter is added to with Interlocked because
                    // chunks finish on different threads.
                    aComm.Progress = Convert.ToInt32(((Double)_TaskCurrentCount) / ((Double)_TaskTotalCount) * 100);
                });


                // Cancellation is checked only after all chunks finish. A cancel then rolls back
                // all of their writes.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }


                // The database transaction commits before the status tree, so the tree is only
                // committed after the data is.
                _DBHelper.Commit();
                _TreeStatus.Commit();

                _EditResult.Result = true;
            }
            catch (Exception Msg)
            {
                // Any failure undoes every chunk's writes, and the caller gets false.
                _DBHelper.Rollback();

                App.Logging.LogContext.GetLogger().Print.Error(Msg);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }

            return _EditResult;
        }
#endif
        #endregion

        /// <summary>
        /// Sets each listed image column to aModel.ImagePath and returns true only when some value
        /// actually differed. Errors are logged and give the result so far.
        /// </summary>
        public static bool ImageEditFun(MSeniorIosMultiSupremacy aSource, ImageEditModel aModel)
        {
            bool _Result = false;

            try
            {
                //关联广告位
                List<AppLibRelation> availableAppList = MyJson.Deserialize<List<AppLibRelation>>(aSource.AppLibRelations);

                foreach (var item in aModel.Coloums)
                {
                    switch (item)
                    {
                        case "PicImg":

                            // PicImg is replaced without a linked app check.
                            if (aSource.PicImg != aModel.ImagePath)
                            {
                                aSource.PicImg = aModel.ImagePath;
                                _Result = true;
                            }
                            continue;
                        case "Pic1Img":

                            // An image whose value equals a linked app's AppNo is left alone and
                            // does not count as a change.
                            if (availableAppList != null)
                            {
                                //媒体选定的应用同步编辑
                                if (availableAppList.Find(e => e.AppNo == aSource.Pic1Img) != null)
                                {
                                    continue;
                                }
                            }

                            if (aSource.Pic1Img != aModel.ImagePath)
                            {
                                aSource.Pic1Img = aModel.ImagePath;
                                _Result = true;
                            }

                            continue;
                        case "Pic2Img":

                            if (availableAppList != null)
                            {
                                //媒体选定的应用同步编辑
                                if (availableAppList.Find(e => e.AppNo == aSource.Pic2Img) != null)
                                {
                                    continue;
                                }
                            }
                            if (aSource.Pic2Img != aModel.ImagePath)
                            {
                                aSource.Pic2Img = aModel.ImagePath;
                                _Result = true;
                            }

                            continue;
                        case "Pic3Img":

                            if (availableAppList != null)
                            {
                                //媒体选定的应用同步编辑
                                if (availableAppList.Find(e => e.AppNo == aSource.Pic3Img) != null)
                                {
                                    continue;
                                }
                            }
                            if (aSource.Pic3Img != aModel.ImagePath)
                            {
                                aSource.Pic3Img = aModel.ImagePath;
                                _Result = true;
                            }
                            continue;


                        default: continue;
                    }
                }
            }
            catch (Exception Msg)
            {
                App.Logging.LogContext.GetLogger().Print.Error(Msg);
            }

            return _Result;
        }
        #endregion

        #region 变更追踪同步编辑


        #region 彻底拆分TrackURL函数
#if IOSMULTISUPREMACY_EDITED_COLUMNS
        // Written for OEditName/UpdateTime/IsEdited columns that the iOS multi-supremacy table and the
        // tree lack, read and written through an object mapper (DBHelper.OriginalConnection.Get/Update,
        // GetTableName, TreeEditStatusFactory.TableName) and WordEditHelper.WordEditBaseFieldURLAdd, which
        // no part holds; BatchTrackPara's TrackURL is BSeniorIosMultiSupremacy.TrackURL.cs.
        /// <summary>
        /// 多追踪链接编辑
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="UUIDs"></param>
        /// <param name="aTemplate"></param>
        /// <returns></returns>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            // Same transaction pattern as ImageEdit. The writer is released in finally on every
            // path.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            //状态树
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            AdvEditResult _EditResult = new AdvEditResult();

            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                //更新的列
                List<string> _UpdateColumns = new List<string> { "OEditName", "UpdateTime", "IsEdited" };
                // URLModel.Coloums may be null. The update then writes only the bookkeeping
                // columns.
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }

                //业务操作
                var _UpdateTime = DateTime.Now;
                //任务总数
                var _TaskTotalCount = UUIDs.Count;
                var _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // The work is chunked and run one chunk at a time as in ImageEdit, with all chunks sharing
                // one transaction.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, item =>
                {
                    #region
                    var _Data = _DBHelper.OriginalConnection.Get<MSeniorIosMultiSupremacy>(item);

                    List<MSeniorIosMultiSupremacy> _Updatas = new List<MSeniorIosMultiSupremacy>();

                    //获取链接模板
                    var _URLModel = WordEditHelper.WordEditBaseFieldURLAdd(_Data, aTemplate);

                    foreach (var items in _Data)
                    {
                        var _ItemsUpdata = items;
                        
                        // The indexer throws if a UUID has no model. The outer catch then rolls
                        // back the whole run.
                        var _CurrURLModel = _URLModel[_ItemsUpdata.UUID];

                        // Each record gets its own model, so different records can receive
                        // different link text.
                        if (EditBaseField(_ItemsUpdata,  _CurrURLModel))
                        {
                            _ItemsUpdata.OEditName = "链接编辑";
                            _ItemsUpdata.UpdateTime = _UpdateTime;
                            _ItemsUpdata.IsEdited = 1;
                            _Updatas.Add(_ItemsUpdata);
                        }
                    }

                    //批量更新
                    int _LineNumber = 1;
                    bool _IsResult = true; //执行结果
                    var _GroupData = TaskSplitHelper<MSeniorIosMultiSupremacy>.SplitCollectionsByLength(_Updatas, EditorConfig.LineCount);
                    foreach (var _data in _GroupData)
                    {
                        long _Result = _DBHelper.OriginalConnection.Update(GetTableName(), _data, _UpdateColumns);
                        if (_Result == -1) _IsResult = false;

                        _LineNumber++;
                    }

                    //添加执行次数
                    if (_IsResult)
                    {
                        // Marks the chunk's ids as link-edited only when none of its update groups
                        // returned -1.
                        _DBHelper.OriginalConnection.Update(_TreeStatus.TableName, new { IsEdited = 1
,URLEdit=1
 }, item);
                    }
                    #endregion

                    //进度赋值
                    Interlocked.Add(ref _TaskCurrentCount, item.Count);
                    // Progress example: chunks of 100 over 400 ids report 25, 50, 75 and 100, in
                    // whichever order the chunks complete.
                    aComm.Progress = Convert.ToInt32(((Double)_TaskCurrentCount) / ((Double)_TaskTotalCount) * 100);
                });


                // A cancel seen after the parallel loop discards every chunk's writes.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }


                _DBHelper.Commit();
                _TreeStatus.Commit();

                _EditResult.Result = true;
            }
            catch (Exception Msg)
            {
                _DBHelper.Rollback();

                App.Logging.LogContext.GetLogger().Print.Error(Msg);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }

            return _EditResult;
        }
#endif
        #endregion

        #endregion
    }
}
