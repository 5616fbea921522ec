/*
 * Applies batch edits to selected MSeniorGoodsCardSubChain records inside one database
 * transaction. The edits are text replacement across chosen text and link fields, one image path
 * written into chosen picture fields, and template-driven link changes. Each public entry point
 * loads every selected UUID with GetByIndex and hands the record to a matching per-record
 * function. That function changes the object in memory and reports whether anything changed, and
 * only changed records are written back, limited to LastUpdateTime plus the requested column
 * names. Cancellation or any per-record failure rolls the whole batch back, success commits the
 * database before the tree edit status, and the DBHelper writer is released on every exit.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using log4net;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using System.Windows;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// a二级品表 
    /// </summary>
	public partial class BSeniorGoodsCardSubChain
	{

        #region 文字设置修改


        /// <summary>
        /// 文字设置修改
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>		
        /// <returns></returns>
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, WordCommonEditModel aData)
        {
            // The transaction is opened before the cancel check, so the ReleaseWriter call in the
            // finally block also runs when the method returns early below.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            // GridAgent is committed only when aData.NeedBackup is set, while the tree status
            // factory is committed on every successful run.
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // A cancel raised before any work returns false without loading or touching any
                // record.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // This list limits what Update writes: LastUpdateTime plus exactly the names in
                // aData.Coloums, the same strings WordCommonEditFun switches on. For Coloums
                // {"Title","ProUrl1"}, three columns are written for each changed record.
                List<String> _UpdateColumns = new List<String>() { "LastUpdateTime" };
                _UpdateColumns.AddRange(aData.Coloums);

                // One timestamp is taken before the loop, so every record changed in this batch
                // gets the same LastUpdateTime.
                DateTime _UpdateTime = DateTime.Now;


                // The total is the full selection, and it is used as the denominator for every
                // progress report.
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                Boolean _TaskResult = true;

                #region 非标品

                // SplitCollectionsByPer cuts the UUIDs into chunks using EditorConfig.TaskCount.
                // With no ParallelOptions, the chunks may run at the same time, and they all share
                // _DBHelper.Conn, the progress counter and _TaskResult.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), item =>
                {
                    foreach (long _UUID in item)
                    {
                        // A cancel only leaves this chunk's loop; the check after Parallel.ForEach
                        // turns it into a rollback of everything already written.
                        if (aComm.IsCancel)
                        {
                            break;
                        }
                        try
                        {
                            var _Source = GetByIndex(_DBHelper.Conn, _UUID);

                            //单品内容计数
                            int _SingleCount = 0;

                            #region 修改内容

                            // The edit function changes the loaded object in place and returns
                            // true if at least one listed field got a new value; _SingleCount
                            // therefore ends up as 0 or 1.
                            if (WordCommonEditFun((MSeniorGoodsCardSubChain)_Source, aData))
                            {
                                _SingleCount++;
                            }

                            #endregion

                            // A record with no change is not written, but it still counts toward
                            // progress below.
                            if (_SingleCount > 0)
                            {
                                _Source.LastUpdateTime = _UpdateTime;
                                // The WHERE clause matches UUID against the loaded record's UUID,
                                // so each call updates one row inside the open transaction.
                                Update(_DBHelper.Conn, new List<SqlWhere>() { iDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", _Source.UUID) }, new List<MSeniorGoodsCardSubChain>() { _Source }, _UpdateColumns.ToArray());
                            }
                        }
                        catch (Exception _E1)
                        {
                            // A failure on one record is logged to the DataControl logger, marks
                            // the batch as failed and stops this chunk. Other chunks may keep
                            // running, but the whole batch is rolled back afterwards.
                            LogManager.GetLogger("DataControl").Error(_E1);
                            _TaskResult = false;
                            break;
                        }

                        // Interlocked keeps the shared counter exact when chunks run at the same
                        // time. A record left by a break above is not counted, so after a failure
                        // or cancel the reported value can stay below the total.
                        Interlocked.Increment(ref _TaskCurrentCount);
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                    }
                });

                #endregion


                // Rollback undoes every Update already issued in this transaction, so the batch is
                // all-or-nothing.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The database commit comes first, so the grid and tree factories are committed
                // only after the data is stored. If Commit throws, the catch below rolls back and
                // neither factory is committed.
                _DBHelper.Commit();
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                    
                }
                _TreeStatus.Commit();
                _EditResult.Result = true;

                return _EditResult;
            }
            catch (Exception _E1)
            {
                // Exceptions outside the per-record catch end here, for example a null
                // aData.Coloums when the column list is built.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(_E1);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every path: early cancel, rollback, commit or
                // exception.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 文字设置修改
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        /// <returns></returns>
        private static bool WordCommonEditFun(MSeniorGoodsCardSubChain aSource, WordCommonEditModel aModel)
        {
            // _Edit turns true once any listed field actually receives a new value and never goes
            // back to false.
            Boolean _Edit = false;
            try
            {
                // Fields are processed in the order of aModel.Coloums. A name listed twice gets
                // the edit applied twice, and a name with no case falls to default and is ignored.
                foreach (String item in aModel.Coloums)
                {
                    switch (item)
                    {
                        // Every case follows one pattern: skip when IsSkipNull is set and the
                        // field is null or empty, run the word edit with CommonString, and assign
                        // NewValue only when Result is true. Example: with IsSkipNull set and
                        // Title empty, Title keeps its value and does not set _Edit.
                        case "Title": //品牌名

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.Title))
                            {
                                break;
                            }
                            WordEditResult _WordTitle = WordEditHelper.WordEditCommon(aSource.Title, aModel.CommonString);
                            if (_WordTitle.Result)
                            {
                                aSource.Title = _WordTitle.NewValue;
                                _Edit = true;
                            }
                            break;

                        // ShowUrl goes through the plain text helper, unlike the three link fields
                        // handled with the Http variant.
                        case "ShowUrl": //显示链接

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.ShowUrl))
                            {
                                break;
                            }
                            WordEditResult __ShowUrl = WordEditHelper.WordEditCommon(aSource.ShowUrl, aModel.CommonString);
                            if (__ShowUrl.Result)
                            {
                                aSource.ShowUrl = __ShowUrl.NewValue;
                                _Edit = true;
                            }
                            break;


                        case "TargetUrl": //目标链接

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.TargetUrl))
                            {
                                break;
                            }
                            // TargetUrl, ProUrl1 and ProUrl2 go through WordEditCommonHttp rather
                            // than WordEditCommon; every other field here uses the plain text
                            // helper.
                            WordEditResult _TargetUrl = WordEditHelper.WordEditCommonHttp(aSource.TargetUrl, aModel.CommonString);
                            if (_TargetUrl.Result)
                            {
                                aSource.TargetUrl = _TargetUrl.NewValue;
                                _Edit = true;
                            }
                            break;

                        case "ProTitle1": //宝贝1标题

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.ProTitle1))
                            {
                                break;
                            }
                            WordEditResult _ProTitle1 = WordEditHelper.WordEditCommon(aSource.ProTitle1, aModel.CommonString);
                            if (_ProTitle1.Result)
                            {
                                aSource.ProTitle1 = _ProTitle1.NewValue;
                                _Edit = true;
                            }
                            break;

                        case "ProH11": //宝贝1标签1

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.ProH11))
                            {
                                break;
                            }
                            WordEditResult _ProH11 = WordEditHelper.WordEditCommon(aSource.ProH11, aModel.CommonString);
                            if (_ProH11.Result)
                            {
                                aSource.ProH11 = _ProH11.NewValue;
                                _Edit = true;
                            }
                            break;

                        case "ProText11": //宝贝1文案1

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.ProText11))
                            {
                                break;
                            }
                            WordEditResult _ProText11 = WordEditHelper.WordEditCommon(aSource.ProText11, aModel.CommonString);
                            if (_ProText11.Result)
                            {
                                aSource.ProText11 = _ProText11.NewValue;
                                _Edit = true;
                            }
                            break;

                        case "ProH12": //宝贝1标签2

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.ProH12))
                            {
                                break;
                            }
                            WordEditResult _ProH12 = WordEditHelper.WordEditCommon(aSource.ProH12, aModel.CommonString);
                            if (_ProH12.Result)
                            {
                                aSource.ProH12 = _ProH12.NewValue;
                                _Edit = true;
                            }
                            break;


                        case "ProText12": //宝贝1文案2

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.ProText12))
                            {
                                break;
                            }
                            WordEditResult _ProText12 = WordEditHelper.WordEditCommon(aSource.ProText12, aModel.CommonString);
                            if (_ProText12.Result)
                            {
                                aSource.ProText12 = _ProText12.NewValue;
                                _Edit = true;
                            }
                            break;
                        // Price fields are held as strings, so the same text helper and the same
                        // null-or-empty skip apply to them.
                        case "ProPrice1": //宝贝1价格

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.ProPrice1))
                            {
                                break;
                            }
                            WordEditResult _ProPrice1 = WordEditHelper.WordEditCommon(aSource.ProPrice1, aModel.CommonString);
                            if (_ProPrice1.Result)
                            {
                                aSource.ProPrice1 = _ProPrice1.NewValue;
                                _Edit = true;
                            }
                            break;


                        case "ProUrl1": //宝贝1链接

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.ProUrl1))
                            {
                                break;
                            }
                            WordEditResult _ProUrl1 = WordEditHelper.WordEditCommonHttp(aSource.ProUrl1, aModel.CommonString);
                            if (_ProUrl1.Result)
                            {
                                aSource.ProUrl1 = _ProUrl1.NewValue;
                                _Edit = true;
                            }
                            break;
                        case "ProTitle2": //宝贝2标题

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.ProTitle2))
                            {
                                break;
                            }
                            WordEditResult _ProTitle2 = WordEditHelper.WordEditCommon(aSource.ProTitle2, aModel.CommonString);
                            if (_ProTitle2.Result)
                            {
                                aSource.ProTitle2 = _ProTitle2.NewValue;
                                _Edit = true;
                            }
                            break;

                        case "ProH21": //宝贝2标签1

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.ProH21))
                            {
                                break;
                            }
                            WordEditResult _ProH21 = WordEditHelper.WordEditCommon(aSource.ProH21, aModel.CommonString);
                            if (_ProH21.Result)
                            {
                                aSource.ProH21 = _ProH21.NewValue;
                                _Edit = true;
                            }
                            break;

                        case "ProText21": //宝贝2文案1

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.ProText21))
                            {
                                break;
                            }
                            WordEditResult _ProText21 = WordEditHelper.WordEditCommon(aSource.ProText21, aModel.CommonString);
                            if (_ProText21.Result)
                            {
                                aSource.ProText21 = _ProText21.NewValue;
                                _Edit = true;
                            }
                            break;

                        case "ProH22": //宝贝2标签2

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.ProH22))
                            {
                                break;
                            }
                            WordEditResult _ProH22 = WordEditHelper.WordEditCommon(aSource.ProH22, aModel.CommonString);
                            if (_ProH22.Result)
                            {
                                aSource.ProH22 = _ProH22.NewValue;
                                _Edit = true;
                            }
                            break;


                        case "ProText22": //宝贝2文案2

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.ProText22))
                            {
                                break;
                            }
                            WordEditResult _ProText22 = WordEditHelper.WordEditCommon(aSource.ProText22, aModel.CommonString);
                            if (_ProText22.Result)
                            {
                                aSource.ProText22 = _ProText22.NewValue;
                                _Edit = true;
                            }
                            break;
                        case "ProPrice2": //宝贝2价格

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.ProPrice2))
                            {
                                break;
                            }
                            WordEditResult _ProPrice2 = WordEditHelper.WordEditCommon(aSource.ProPrice2, aModel.CommonString);
                            if (_ProPrice2.Result)
                            {
                                aSource.ProPrice2 = _ProPrice2.NewValue;
                                _Edit = true;
                            }
                            break;


                        case "ProUrl2": //宝贝2链接

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(aSource.ProUrl2))
                            {
                                break;
                            }
                            WordEditResult _ProUrl2 = WordEditHelper.WordEditCommonHttp(aSource.ProUrl2, aModel.CommonString);
                            if (_ProUrl2.Result)
                            {
                                aSource.ProUrl2 = _ProUrl2.NewValue;
                                _Edit = true;
                            }
                            break;

                        // Names that match no field, such as image columns, leave the record
                        // untouched.
                        default:
                            break;
                    }
                }
            }
            catch (Exception _E1)
            {
                // The exception is logged and swallowed. Fields assigned before it stay changed on
                // aSource and _Edit keeps its value, so the caller may still write a partly edited
                // record.
                App.Logging.LogContext.GetLogger().Print.Error(_E1);
            }
            return _Edit;

        }

        #endregion

        #region 图片修改



        #region 图片修改列表

        /// <summary>
        /// 图片修改列表
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>		
        /// <returns></returns>
        public static AdvEditResult ImageEdit(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, ImageEditModel aData)
        {
            // Follows the same transaction, progress and rollback flow as WordCommon, but has no
            // grid backup step.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // Names from aData.Coloums are passed to Update as given; these are the same
                // strings ImageEditFun switches on.
                List<String> _UpdateColumns = new List<String>() { "LastUpdateTime" };
                _UpdateColumns.AddRange(aData.Coloums);

                DateTime _UpdateTime = DateTime.Now;

                // Every selected UUID counts toward the total, including records that end up
                // unchanged.
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                Boolean _TaskResult = true;

                #region 编辑 

                // MaxDegreeOfParallelism = 1 makes the chunks run one after another, so records
                // are processed one at a time on the shared connection; the chunking then only
                // groups them.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, item =>
                {
                    foreach (long _UUID in item)
                    {
                        // A cancel stops the loop here and is turned into a rollback by the check
                        // after the loop.
                        if (aComm.IsCancel)
                        {
                            break;
                        }
                        try
                        {
                            var _Source = GetByIndex(_DBHelper.Conn, _UUID);

                            #region 修改内容

                            // When ImageEditFun reports a change, the record is stamped and
                            // written straight away.
                            if (ImageEditFun((MSeniorGoodsCardSubChain)_Source, aData))
                            {
                                _Source.LastUpdateTime = _UpdateTime;
                                Update(_DBHelper.Conn, new List<SqlWhere>() { iDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", _Source.UUID) }, new List<MSeniorGoodsCardSubChain>() { _Source }, _UpdateColumns.ToArray());
                            }
                            #endregion


                        }
                        catch (Exception _E1)
                        {
                            // Any failure on a record is logged to the DataControl logger and
                            // marks the batch for rollback.
                            LogManager.GetLogger("DataControl").Error(_E1);
                            _TaskResult = false;
                            break;
                        }

                        Interlocked.Increment(ref _TaskCurrentCount);
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                    }
                });


                #endregion

                // Cancellation or any failed record discards every update made so far in this run.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // Only the database and the tree status are committed here; no grid commit takes
                // place.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;

                return _EditResult;
            }
            catch (Exception _E1)
            {
                // A commit or setup failure rolls back and returns false; the finally block still
                // releases the writer.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(_E1);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 创建修改物料集合 
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        /// <returns></returns>
        public static Boolean ImageEditFun(MSeniorGoodsCardSubChain aSource, ImageEditModel aModel)
        {
            // _Result becomes true only when an image field is actually given a different path.
            Boolean _Result = false;
            try
            {

                // "Img1" selects ProPicImg1 and "Img2" selects ProPicImg2; any other name is
                // ignored.
                foreach (String item in aModel.Coloums)
                {
                    switch (item)
                    {
                        case "Img1":
                            // A field that already holds ImagePath, compared by string equality,
                            // is left alone and is not a change. A record whose listed image
                            // fields all already equal ImagePath is therefore not written.
                            if (aSource.ProPicImg1 == aModel.ImagePath)
                            {
                                break;
                            }
                            aSource.ProPicImg1 = aModel.ImagePath;
                            _Result = true;
                            break;

                        case "Img2":
                            if (aSource.ProPicImg2 == aModel.ImagePath)
                            {
                                break;
                            }
                            aSource.ProPicImg2 = aModel.ImagePath;
                            _Result = true;
                            break;

                        default:
                            break;
                    }
                }
            }
            catch (Exception _E1)
            {
                // The exception is logged and swallowed, and a field assigned before it remains
                // changed on aSource.
                App.Logging.LogContext.GetLogger().Print.Error(_E1);
            }
            return _Result;

        }
        #endregion



        #endregion


        #region URL添加
        /// <summary>
        /// URL添加
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>		
        /// <returns></returns>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<Int64> UUIDs, MConditionTemplate aTemplate)
        {
            // Uses the same transaction, progress and rollback flow as ImageEdit, driven by the
            // link columns and rules in aTemplate.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    // An early cancel returns false before any record is read.
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // LastUpdateTime is always written for every changed record.
                List<String> _UpdateColumns = new List<String>() { "LastUpdateTime" };

                // A null Coloums is tolerated here, and then only LastUpdateTime stays in the
                // column list.
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
               
                // All records changed in this run share this one timestamp.
                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                Boolean _TaskResult = true;

                #region 编辑 

                // Chunks run one at a time on the shared connection, as in ImageEdit.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 1 }, item =>
                {
                    foreach (long _UUID in item)
                    {
                        if (aComm.IsCancel)
                        {
                            break;
                        }
                        try
                        {
                            var _Source = GetByIndex(_DBHelper.Conn, _UUID);

                            #region 修改内容

                            // The record is written only when URLEditFun reports that at least one
                            // link changed.
                            if (URLEditFun((MSeniorGoodsCardSubChain)_Source, aTemplate))
                            {
                                _Source.LastUpdateTime = _UpdateTime;
                                Update(_DBHelper.Conn, new List<SqlWhere>() { iDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", _Source.UUID) }, new List<MSeniorGoodsCardSubChain>() { _Source }, _UpdateColumns.ToArray());
                            }
                            #endregion


                        }
                        catch (Exception _E1)
                        {
                            // The failure is logged, the batch is marked for rollback, and this
                            // chunk stops.
                            LogManager.GetLogger("DataControl").Error(_E1);
                            _TaskResult = false;
                            break;
                        }

                        Interlocked.Increment(ref _TaskCurrentCount);
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                    }
                });


                #endregion

                // Any cancel or failed record rolls back all link changes made in this run.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The database is committed before the tree status, so the tree status is never
                // committed for a rolled-back batch.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;

                return _EditResult;
            }
            catch (Exception _E1)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(_E1);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }


        /// <summary>
        /// 创建修改物料集合 
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        /// <returns></returns>
        public static Boolean URLEditFun(MSeniorGoodsCardSubChain aSource, MConditionTemplate aModel)
        {
            // _Result turns true once any listed link receives a new value.
            Boolean _Result = false;
            try
            {
                // With a null Coloums, this foreach throws, the catch logs it and false is
                // returned. In TrackURL the record is then counted as processed but not written.
                foreach (String item in aModel.URLModel.Coloums)
                {
                    switch (item)
                    {
                        case "TargetUrl": //目标链接

                            // URLEditHttp receives the whole template, not only URLModel, and
                            // decides whether the link changes. The field is overwritten only when
                            // Result is true.
                            URLEditResult _URLTargetUrl = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                            if (_URLTargetUrl.Result)
                            {
                                aSource.TargetUrl = _URLTargetUrl.NewValue;
                                _Result = true;
                            }
                            break;

                        case "ProUrl1": //宝贝1链接

                            // ProUrl1 follows the same rule as TargetUrl.
                            URLEditResult _ProUrl1 = URLEditHelper.URLEditHttp(aSource.ProUrl1, aModel);
                            if (_ProUrl1.Result)
                            {
                                aSource.ProUrl1 = _ProUrl1.NewValue;
                                _Result = true;
                            }
                            break;

                        case "ProUrl2": //宝贝2链接

                            // ProUrl2 follows the same rule as TargetUrl.
                            URLEditResult _ProUrl2 = URLEditHelper.URLEditHttp(aSource.ProUrl2, aModel);
                            if (_ProUrl2.Result)
                            {
                                aSource.ProUrl2 = _ProUrl2.NewValue;
                                _Result = true;
                            }
                            break;
                        // Only the three link fields have cases; any other column name leaves the
                        // record untouched.
                        default:
                            break;
                    }
                }
            }
            catch (Exception _E1)
            {
                // The exception is logged and swallowed, and links assigned before it stay changed
                // on aSource.
                App.Logging.LogContext.GetLogger().Print.Error(_E1);
            }
            return _Result;

        }




        #endregion



    }
}
