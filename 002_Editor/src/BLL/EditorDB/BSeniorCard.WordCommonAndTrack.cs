/*
 * Runs two batch edits over senior card records, each inside one database transaction. WordCommon
 * rewrites chosen text fields through WordEditFun, and TrackURL rewrites chosen URL fields through
 * URLEditFun. Both split the UUID list into groups and process the groups in parallel. Each record
 * is loaded through the one shared connection and written back only when the edit function reports
 * a change. Workers share a progress counter, a failure flag and the tree-status collector; after
 * the loop, a cancel or failure rolls back, otherwise the data commits before the backup and tree
 * status, and ReleaseWriter runs last. WordDeleteEdit clears chosen fields to empty strings under
 * the same column names.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using System.Threading;
using App.Logging;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorCard
    {
        /// <summary>
        /// Applies aData's word edit to every selected card and returns an AdvEditResult whose
        /// Result is true only when the loop ended with no cancel and no exception. The DBHelper
        /// writer is released in the finally block on every path inside the try, including the
        /// early cancel return.
        /// </summary>
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, WordCommonEditModel aData)
        {
            // The transaction begins before anything else, and every record update below goes
            // through this one connection, so the writes from all groups land in the same
            // transaction.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            // Backup entries are collected per changed record while the loop runs and committed
            // only after the database commit succeeds, and only when NeedBackup is set; tree
            // entries are queued the same way, so a rolled-back batch leaves both untouched.
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            //树
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            AdvEditResult _EditResult = new AdvEditResult();

            try
            {
                // A cancel before any work returns without a Rollback call. The transaction is
                // still rolled back by ReleaseWriter in the finally block.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                //定义需要处理的字段
                List<string> _UpdateColumns = new List<string> { "UUID", "LastUpdateTime" };

                // Example: Coloums of {"Title","ProUrl1"} gives
                // {"UUID","LastUpdateTime","Title","ProUrl1"}. A name that WordEditFun's switch
                // does not handle still goes in this list, so the update writes whatever the
                // loaded object holds for it.
                _UpdateColumns.AddRange(aData.Coloums);

                // One timestamp is taken for the whole batch, so every record changed in this call
                // gets the same LastUpdateTime.
                DateTime _UpdateTime = DateTime.Now;

                // _TaskCurrentCount is shared by all workers and changed only through
                // Interlocked.Increment; _TaskResult only ever moves from true to false, so a
                // failure or cancel seen by any worker makes the whole batch roll back.
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // TaskSplitHelper groups the UUIDs using EditorConfig.TaskCount; each group is one
                // parallel work item, and its UUIDs are handled one after another inside it. With
                // an empty selection no UUID reaches a worker, so _TaskResult stays true and the
                // method commits and returns true.
                Parallel.ForEach(
                    TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount),
                      UUIDGroups =>
                      {
                          #region Task

                          foreach (Int64 _UUID in UUIDGroups)
                          {
                              // A cancel seen here ends only this group; other groups stop when
                              // they reach their own check, and the cancel test after the loop
                              // rolls everything back.
                              if (aComm.IsCancel)
                              {
                                  _TaskResult = false;
                                  return;
                              }

                              try
                              {
                                  #region 更新数据

                                  // A missing record is skipped with continue, before the count
                                  // step, so it is not an error but also does not advance
                                  // progress; with two of ten UUIDs missing, progress ends at 8 of
                                  // 10.
                                  MSeniorCard _UpdateData = GetByIndex(_DBHelper.Conn, _UUID);
                                  if (_UpdateData == null)
                                  {
                                      //未找到UUID，跳过，正常处理
                                      continue;
                                  }

                                  if (_UpdateData is MSeniorCard)
                                  {
                                      MSeniorCard _UpdateSourceData = (MSeniorCard)_UpdateData;

                                      #region 单项

                                      // The backup and the write happen only when at least one
                                      // chosen field actually changed. Records that match nothing
                                      // are left with their old LastUpdateTime and no tree
                                      // change.
                                      if (WordEditFun(_UpdateSourceData, aData))
                                      {
                                          if (aData.NeedBackup)
                                          {
                                              // The backup entry is registered before the record
                                              // is written, and only _GridAgent.Commit after the
                                              // database commit acts on it.
                                              _GridAgent.Add(EDataType.SeniorCard, _UpdateData.GroupUUID, _UpdateData.UUID);
                                          }

                                          //更新当前记录
                                          _UpdateSourceData.LastUpdateTime = _UpdateTime;
                                          // The UUID and LastUpdateTime
                                          // columns always go in the update list ahead of the
                                          // user's fields. This lets the update find the row by
                                          // UUID and stamp the time even when the chosen fields
                                          // are the only other columns written.
                                          Update(_DBHelper.Conn, new List<SqlWhere>() { _SeniorCard.GetWhereEqual(ESqlConnectionSign.And, "UUID", _UpdateSourceData.UUID) }, new List<MSeniorCard>() { _UpdateSourceData }, _UpdateColumns.ToArray());

                                          //更新树参数
                                          _TreeStatus.Add(EDataType.SeniorCard, _UpdateSourceData.GroupUUID);
                                      }

                                      #endregion
                                  }

                                  #endregion

                                  #region Count

                                  // Interlocked.Increment returns this worker's own new value, so
                                  // each reported count is unique even when groups finish records
                                  // at the same moment; records whose edit changed nothing are
                                  // still counted here.
                                  int _TempCount = Interlocked.Increment(ref _TaskCurrentCount);

                                  // TotalCount is set on every record with the same value, so it
                                  // is already correct whichever worker reports first.
                                  aComm.TotalCount = _TaskTotalCount;
                                  aComm.ReportValue(_TempCount, _TaskTotalCount);

                                  #endregion
                              }
                              catch (Exception ex)
                              {
                                  // An exception on one record is logged, marks the batch failed
                                  // and abandons the rest of this group; the rollback itself
                                  // happens after all groups end.
                                  LogContext.GetLogger().Print.Error(ex);

                                  _TaskResult = false;
                                  return;
                              }
                          }

                          #endregion
                      }
                );

                //检测暂停
                if (aComm.IsCancel)
                {
                    // Cancel is checked again after the loop because workers that saw it only
                    // returned from their own group; this rollback undoes the records already
                    // written.
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                //检测并行错误
                if (!_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // Commit happens only here, after the loop ended with no cancel and no failure;
                // the backup and tree commits follow it, so they run only for data that was
                // committed.
                _DBHelper.Commit();

                //备份
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }

                //左侧树参数修改
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();

                #region 错误处理

                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;

                #endregion
            }
            finally
            {
                // Runs on every return path inside the try, including the early cancel return and
                // the outer catch.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Applies the shared edit in aModel.CommonString to each column named in aModel.Coloums
        /// and returns true if at least one field changed. Inside the switch, continue moves on to
        /// the next column and skips the assignment, so a field is replaced only when the helper's
        /// Result is true. The card is edited in place, so the caller writes the same object it
        /// passed in. Example: with IsSkipNull set, an empty Title is skipped; if ProUrl1's edit
        /// succeeds, ProUrl1 is set and the method returns true.
        /// </summary>
        private static Boolean WordEditFun(MSeniorCard aSource, WordCommonEditModel aModel)
        {
            Boolean _Result = false;

            try
            {
                // If aSource is not a JW_SeniorCard, _Source is null and the first field access
                // throws; the catch logs it and the method returns false, so the record is treated
                // as unchanged.
                JW_SeniorCard _Source = aSource as JW_SeniorCard;

                // Columns are processed in list order. A name listed twice runs the edit again on
                // the already edited value, and an unknown name falls to default and changes
                // nothing.
                foreach (String _Colum in aModel.Coloums)
                {
                    switch (_Colum)
                    {
                        case "Title":
                            #region 标题

                            // With IsSkipNull set, a null or empty field is left as it is; without
                            // it, that value is passed to the helper as well.
                            if (aModel.IsSkipNull && String.IsNullOrEmpty(_Source.Title)) continue;

                            // The same CommonString is applied to every chosen field, so one edit
                            // definition covers all columns in this call.
                            WordEditResult _EditResult1 = WordEditHelper.WordEditCommon(_Source.Title, aModel.CommonString);
                            if (!_EditResult1.Result) continue;

                            _Source.Title = _EditResult1.NewValue;

                            _Result = true;

                            #endregion
                            break;

                        case "DescText":
                            #region 文字描述

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(_Source.DescText)) continue;

                            WordEditResult _EditResult2 = WordEditHelper.WordEditCommon(_Source.DescText, aModel.CommonString);
                            if (!_EditResult2.Result) continue;

                            _Source.DescText = _EditResult2.NewValue;

                            _Result = true;

                            #endregion
                            break;

                        case "ShowUrl":
                            #region 显示URL

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(_Source.ShowUrl)) continue;

                            WordEditResult _EditResult3 = WordEditHelper.WordEditCommon(_Source.ShowUrl, aModel.CommonString);
                            if (!_EditResult3.Result) continue;

                            _Source.ShowUrl = _EditResult3.NewValue;

                            _Result = true;

                            #endregion
                            break;

                        case "TargetUrl":
                            #region 跳转URL

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(_Source.TargetUrl)) continue;

                            // URL fields go through WordEditCommonHttp rather than WordEditCommon,
                            // as ProUrl1 and ProUrl2 do below; the skip and store steps are the
                            // same as for text fields.
                            WordEditResult _EditResult4 = WordEditHelper.WordEditCommonHttp(_Source.TargetUrl, aModel.CommonString);
                            if (!_EditResult4.Result) continue;

                            _Source.TargetUrl = _EditResult4.NewValue;

                            _Result = true;

                            #endregion
                            break;

                        case "ProTitle1":
                            #region 推荐商品标题1

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(_Source.ProTitle1)) continue;

                            WordEditResult _EditResult7 = WordEditHelper.WordEditCommon(_Source.ProTitle1, aModel.CommonString);
                            if (!_EditResult7.Result) continue;

                            _Source.ProTitle1 = _EditResult7.NewValue;

                            _Result = true;

                            #endregion
                            break;

                        case "ProDesc1":
                            #region 推荐商品描述1

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(_Source.ProDesc1)) continue;

                            WordEditResult _EditResult8 = WordEditHelper.WordEditCommon(_Source.ProDesc1, aModel.CommonString);
                            if (!_EditResult8.Result) continue;

                            _Source.ProDesc1 = _EditResult8.NewValue;

                            _Result = true;

                            #endregion
                            break;

                        case "ProPrice1":
                            #region 推荐商品价格1

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(_Source.ProPrice1)) continue;

                            WordEditResult _EditResult9 = WordEditHelper.WordEditCommon(_Source.ProPrice1, aModel.CommonString);
                            if (!_EditResult9.Result) continue;

                            _Source.ProPrice1 = _EditResult9.NewValue;

                            _Result = true;

                            #endregion
                            break;

                        case "ProUrl1":
                            #region 推荐商品URL1

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(_Source.ProUrl1)) continue;

                            WordEditResult _EditResult10 = WordEditHelper.WordEditCommonHttp(_Source.ProUrl1, aModel.CommonString);
                            if (!_EditResult10.Result) continue;

                            _Source.ProUrl1 = _EditResult10.NewValue;

                            _Result = true;

                            #endregion
                            break;

                        case "ProTitle2":
                            #region 推荐商品标题2

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(_Source.ProTitle2)) continue;

                            WordEditResult _EditResult13 = WordEditHelper.WordEditCommon(_Source.ProTitle2, aModel.CommonString);
                            if (!_EditResult13.Result) continue;

                            _Source.ProTitle2 = _EditResult13.NewValue;

                            _Result = true;

                            #endregion
                            break;

                        case "ProDesc2":
                            #region 推荐商品描述2

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(_Source.ProDesc2)) continue;

                            WordEditResult _EditResult14 = WordEditHelper.WordEditCommon(_Source.ProDesc2, aModel.CommonString);
                            if (!_EditResult14.Result) continue;

                            _Source.ProDesc2 = _EditResult14.NewValue;

                            _Result = true;

                            #endregion
                            break;

                        case "ProPrice2":
                            #region 推荐商品价格2

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(_Source.ProPrice2)) continue;

                            WordEditResult _EditResult15 = WordEditHelper.WordEditCommon(_Source.ProPrice2, aModel.CommonString);
                            if (!_EditResult15.Result) continue;

                            _Source.ProPrice2 = _EditResult15.NewValue;

                            _Result = true;

                            #endregion
                            break;

                        case "ProUrl2":
                            #region 推荐商品URL2

                            if (aModel.IsSkipNull && String.IsNullOrEmpty(_Source.ProUrl2)) continue;

                            WordEditResult _EditResult16 = WordEditHelper.WordEditCommonHttp(_Source.ProUrl2, aModel.CommonString);
                            if (!_EditResult16.Result) continue;

                            _Source.ProUrl2 = _EditResult16.NewValue;

                            _Result = true;

                            #endregion
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            // An exception partway through is logged, and the method returns the flag as it stood.
            // Fields changed before the failure stay changed on the object, and a true result
            // still leads the caller to write them.
            return _Result;
        }

        /// <summary>
        /// Clears each column named in aModel.Coloums to an empty string and returns true if at
        /// least one of them held a value. There is no skip flag here: null or empty fields are
        /// always left untouched, so a card whose chosen fields are already empty returns false.
        /// Unknown names fall to default, and the cast and catch handling are the same as in
        /// WordEditFun.
        /// </summary>
        private static Boolean WordDeleteEdit(MSeniorCard aSource, WordDeleteEditModel aModel)
        {
            Boolean _Result = false;

            try
            {
                JW_SeniorCard _Source = aSource as JW_SeniorCard;

                foreach (String _Colum in aModel.Coloums)
                {
                    switch (_Colum)
                    {
                        case "Title":
                            #region 标题

                            // A null field counts as empty too, so it is not rewritten to an empty
                            // string and does not set the result.
                            if (String.IsNullOrEmpty(_Source.Title)) continue;

                            _Source.Title = "";

                            _Result = true;

                            #endregion
                            break;

                        case "DescText":
                            #region 文字描述

                            if (String.IsNullOrEmpty(_Source.DescText)) continue;

                            _Source.DescText = "";

                            _Result = true;

                            #endregion
                            break;

                        case "ShowUrl":
                            #region 显示URL

                            if (String.IsNullOrEmpty(_Source.ShowUrl)) continue;

                            _Source.ShowUrl = "";

                            _Result = true;

                            #endregion
                            break;

                        case "TargetUrl":
                            #region 跳转URL

                            if (String.IsNullOrEmpty(_Source.TargetUrl)) continue;

                            _Source.TargetUrl = "";

                            _Result = true;

                            #endregion
                            break;

                        case "ProTitle1":
                            #region 推荐商品标题1

                            if (String.IsNullOrEmpty(_Source.ProTitle1)) continue;

                            _Source.ProTitle1 = "";

                            _Result = true;

                            #endregion
                            break;

                        case "ProDesc1":
                            #region 推荐商品描述1

                            if (String.IsNullOrEmpty(_Source.ProDesc1)) continue;

                            _Source.ProDesc1 = "";

                            _Result = true;

                            #endregion
                            break;

                        case "ProPrice1":
                            #region 推荐商品价格1

                            if (String.IsNullOrEmpty(_Source.ProPrice1)) continue;

                            _Source.ProPrice1 = "";

                            _Result = true;

                            #endregion
                            break;

                        case "ProUrl1":
                            #region 推荐商品URL1

                            if (String.IsNullOrEmpty(_Source.ProUrl1)) continue;

                            _Source.ProUrl1 = "";

                            _Result = true;

                            #endregion
                            break;

                        case "ProTitle2":
                            #region 推荐商品标题2

                            if (String.IsNullOrEmpty(_Source.ProTitle2)) continue;

                            _Source.ProTitle2 = "";

                            _Result = true;

                            #endregion
                            break;

                        case "ProDesc2":
                            #region 推荐商品描述2

                            if (String.IsNullOrEmpty(_Source.ProDesc2)) continue;

                            _Source.ProDesc2 = "";

                            _Result = true;

                            #endregion
                            break;

                        case "ProPrice2":
                            #region 推荐商品价格2

                            if (String.IsNullOrEmpty(_Source.ProPrice2)) continue;

                            _Source.ProPrice2 = "";

                            _Result = true;

                            #endregion
                            break;

                        case "ProUrl2":
                            #region 推荐商品URL2

                            if (String.IsNullOrEmpty(_Source.ProUrl2)) continue;

                            _Source.ProUrl2 = "";

                            _Result = true;

                            #endregion
                            break;

                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return _Result;
        }

        /// <summary>
        /// Applies aTemplate's URL rewrite to each card in UUIDs inside one transaction, with the
        /// same parallel grouping, progress and cancel handling as WordCommon. It takes no backup,
        /// and a UUID with no record fails the whole batch instead of being skipped. Result is true
        /// only when every UUID was found and processed with no cancel and no exception.
        /// </summary>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<Int64> UUIDs, MConditionTemplate aTemplate)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            //树
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            AdvEditResult _EditResult = new AdvEditResult();

            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                //定义需要处理的字段
                List<string> _UpdateColumns = new List<string> { "UUID", "LastUpdateTime" };

                //URL
                if (aTemplate.URLModel.Coloums != null)
                {
                    // When the column list is null nothing is added here, but URLEditFun's foreach
                    // over it then throws; it logs that and returns false, so records are counted
                    // without being written.
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }

                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(
                    TaskSplitHelper<Int64>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount),
                      UUIDGroups =>
                      {
                          #region Task

                          foreach (Int64 _UUID in UUIDGroups)
                          {
                              if (aComm.IsCancel)
                              {
                                  _TaskResult = false;
                                  return;
                              }

                              try
                              {
                                  #region 更新数据


                                  // A missing UUID sets the failure flag and ends this group, so
                                  // after the loop the whole transaction is rolled back and the
                                  // result is false.
                                  MSeniorCard _UpdateSourceData = GetByIndex(_DBHelper.Conn, _UUID);
                                  if (_UpdateSourceData == null)
                                  {
                                      //未找到UUID
                                      _TaskResult = false;
                                      return;
                                  }

                                  #region 单项

                                  // Only records whose URLs actually changed get the new
                                  // LastUpdateTime, are written and mark their group in the tree
                                  // status.
                                  if (URLEditFun(_UpdateSourceData, aTemplate))
                                  {
                                      //更新当前记录
                                      _UpdateSourceData.LastUpdateTime = _UpdateTime;
                                      Update(_DBHelper.Conn, new List<SqlWhere>() { _SeniorCard.GetWhereEqual(ESqlConnectionSign.And, "UUID", _UpdateSourceData.UUID) }, new List<MSeniorCard>() { _UpdateSourceData }, _UpdateColumns.ToArray());

                                      //更新树参数
                                      _TreeStatus.Add(EDataType.SeniorCard, _UpdateSourceData.GroupUUID);

                                  }

                                  #endregion

                                  #endregion

                                  #region Count

                                  // Counted as in WordCommon: each record that got this far
                                  // advances progress, changed or not.
                                  int _TempCount = Interlocked.Increment(ref _TaskCurrentCount);

                                  aComm.TotalCount = _TaskTotalCount;
                                  aComm.ReportValue(_TempCount, _TaskTotalCount);

                                  #endregion
                              }
                              catch (Exception ex)
                              {
                                  LogContext.GetLogger().Print.Error(ex);

                                  _TaskResult = false;
                                  return;
                              }
                          }

                          #endregion
                      }
                );

                //检测暂停
                if (aComm.IsCancel)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                //检测并行错误
                if (!_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The database commit comes before the tree-status commit, and this method has no
                // backup step between them.
                _DBHelper.Commit();

                //左侧树参数修改
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();

                #region 错误处理

                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;

                #endregion
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Rewrites TargetUrl, ProUrl1 and ProUrl2 when they appear in aModel.URLModel.Coloums and
        /// returns true if any of them was replaced. Other column names are ignored. Unlike
        /// WordEditFun there is no skip for null or empty values, so those are passed to the helper
        /// too.
        /// </summary>
        public static Boolean URLEditFun(MSeniorCard aSource, MConditionTemplate aModel)
        {
            Boolean _Result = false;

            try
            {
                // A card that is not a JW_SeniorCard leaves _Source null; the first field access
                // throws, is logged, and the method returns false.
                JW_SeniorCard _Source = aSource as JW_SeniorCard;

                foreach (String _Colum in aModel.URLModel.Coloums)
                {
                    switch (_Colum)
                    {
                        case "TargetUrl":
                            #region 跳转URL

                            // The helper receives the whole template, so it decides how the URL is
                            // rewritten; this method only picks which field to pass and stores the
                            // result when Result is true.
                            URLEditResult _EditResult4 = URLEditHelper.URLEditHttp(_Source.TargetUrl, aModel);
                            if (!_EditResult4.Result) continue;

                            _Source.TargetUrl = _EditResult4.NewValue;

                            _Result = true;

                            #endregion
                            break;
                        case "ProUrl1":
                            #region 推荐商品URL1

                            URLEditResult _EditResult10 = URLEditHelper.URLEditHttp(_Source.ProUrl1, aModel);
                            if (!_EditResult10.Result) continue;

                            _Source.ProUrl1 = _EditResult10.NewValue;

                            _Result = true;

                            #endregion
                            break;
                        case "ProUrl2":
                            #region 推荐商品URL2

                            URLEditResult _EditResult16 = URLEditHelper.URLEditHttp(_Source.ProUrl2, aModel);
                            if (!_EditResult16.Result) continue;

                            _Source.ProUrl2 = _EditResult16.NewValue;

                            _Result = true;

                            #endregion
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            // As in WordEditFun, fields changed before an exception stay changed on the object and
            // are reported through the returned flag.
            return _Result;
        }
    }
}
