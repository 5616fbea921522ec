using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSubChain
    {
        #region 自定义方法

        /// <summary>
        /// Applies the insert text to each column named in data.Coloums on one record, and returns
        /// true if at least one field was changed. Column names that match no case, and null
        /// entries, leave the record as it is. A name listed twice is applied twice, so the text is
        /// inserted twice.
        /// </summary>
        private static bool WordInsert(MSeniorGoodsCardSubChain grid, WordInsertEditModel data)
        {
            var result = false;
            try
            {
                // Inside the switch, "continue" moves on to the next column, so a skipped or
                // rejected field never sets result.
                foreach (var coloum in data.Coloums)
                {
                    if (coloum == null)
                    {
                        continue;
                    }

                    // The case labels must match the model's property names exactly. A column
                    // added to the model needs a case here, or inserts into it are silently
                    // ignored.
                    switch (coloum)
                    {
                        case "Title":
                        {
                            // With IsSkipNull set, empty fields stay empty instead of becoming
                            // just the insert text.
                            if (data.IsSkipNull && string.IsNullOrEmpty(grid.Title))
                            {
                                continue;
                            }

                            var res = WordEditHelper.WordEditInsert(grid.Title, data.InsertString, data.Post);

                            // The field is left unchanged when the helper reports no result.
                            if (!res.Result)
                            {
                                continue;
                            }

                            grid.Title = res.NewValue;

                            result = true;
                            break;
                        }
                        case "ShowUrl":
                        {
                            if (data.IsSkipNull && string.IsNullOrEmpty(grid.ShowUrl))
                            {
                                continue;
                            }

                            var res = WordEditHelper.WordEditInsert(grid.ShowUrl, data.InsertString, data.Post);

                            if (!res.Result)
                            {
                                continue;
                            }

                            grid.ShowUrl = res.NewValue;

                            result = true;
                            break;
                        }
                        // URL fields go through WordEditInsertHttp instead of WordEditInsert, so
                        // the helper can handle the link form. ShowUrl is the exception and uses
                        // the plain insert.
                        case "TargetUrl":
                        {
                            if (data.IsSkipNull && string.IsNullOrEmpty(grid.TargetUrl))
                            {
                                continue;
                            }

                            var res = WordEditHelper.WordEditInsertHttp(grid.TargetUrl, data.InsertString, data.Post);

                            if (!res.Result)
                            {
                                continue;
                            }

                            grid.TargetUrl = res.NewValue;

                            result = true;
                            break;
                        }
                        case "ProTitle1":
                        {
                            if (data.IsSkipNull && string.IsNullOrEmpty(grid.ProTitle1))
                            {
                                continue;
                            }

                            var res = WordEditHelper.WordEditInsert(grid.ProTitle1, data.InsertString, data.Post);

                            if (!res.Result)
                            {
                                continue;
                            }

                            grid.ProTitle1 = res.NewValue;

                            result = true;
                            break;
                        }
                        case "ProH11":
                        {
                            if (data.IsSkipNull && string.IsNullOrEmpty(grid.ProH11))
                            {
                                continue;
                            }

                            var res = WordEditHelper.WordEditInsert(grid.ProH11, data.InsertString, data.Post);

                            if (!res.Result)
                            {
                                continue;
                            }

                            grid.ProH11 = res.NewValue;

                            result = true;
                            break;
                        }
                        case "ProText11":
                        {
                            if (data.IsSkipNull && string.IsNullOrEmpty(grid.ProText11))
                            {
                                continue;
                            }

                            var res = WordEditHelper.WordEditInsert(grid.ProText11, data.InsertString, data.Post);

                            if (!res.Result)
                            {
                                continue;
                            }

                            grid.ProText11 = res.NewValue;

                            result = true;
                            break;
                        }
                        case "ProH12":
                        {
                            if (data.IsSkipNull && string.IsNullOrEmpty(grid.ProH12))
                            {
                                continue;
                            }

                            var res = WordEditHelper.WordEditInsert(grid.ProH12, data.InsertString, data.Post);

                            if (!res.Result)
                            {
                                continue;
                            }

                            grid.ProH12 = res.NewValue;

                            result = true;
                            break;
                        }
                        case "ProText12":
                        {
                            if (data.IsSkipNull && string.IsNullOrEmpty(grid.ProText12))
                            {
                                continue;
                            }

                            var res = WordEditHelper.WordEditInsert(grid.ProText12, data.InsertString, data.Post);

                            if (!res.Result)
                            {
                                continue;
                            }

                            grid.ProText12 = res.NewValue;

                            result = true;
                            break;
                        }
                        case "ProPrice1":
                        {
                            if (data.IsSkipNull && string.IsNullOrEmpty(grid.ProPrice1))
                            {
                                continue;
                            }

                            var res = WordEditHelper.WordEditInsert(grid.ProPrice1, data.InsertString, data.Post);

                            if (!res.Result)
                            {
                                continue;
                            }

                            grid.ProPrice1 = res.NewValue;

                            result = true;
                            break;
                        }
                        // This is a link field, so it uses the Http variant like TargetUrl.
                        case "ProUrl1":
                        {
                            if (data.IsSkipNull && string.IsNullOrEmpty(grid.ProUrl1))
                            {
                                continue;
                            }

                            var res = WordEditHelper.WordEditInsertHttp(grid.ProUrl1, data.InsertString, data.Post);

                            if (!res.Result)
                            {
                                continue;
                            }

                            grid.ProUrl1 = res.NewValue;

                            result = true;
                            break;
                        }
                        case "ProTitle2":
                        {
                            if (data.IsSkipNull && string.IsNullOrEmpty(grid.ProTitle2))
                            {
                                continue;
                            }

                            var res = WordEditHelper.WordEditInsert(grid.ProTitle2, data.InsertString, data.Post);

                            if (!res.Result)
                            {
                                continue;
                            }

                            grid.ProTitle2 = res.NewValue;

                            result = true;
                            break;
                        }
                        case "ProH21":
                        {
                            if (data.IsSkipNull && string.IsNullOrEmpty(grid.ProH21))
                            {
                                continue;
                            }

                            var res = WordEditHelper.WordEditInsert(grid.ProH21, data.InsertString, data.Post);

                            if (!res.Result)
                            {
                                continue;
                            }

                            grid.ProH21 = res.NewValue;

                            result = true;
                            break;
                        }
                        case "ProText21":
                        {
                            if (data.IsSkipNull && string.IsNullOrEmpty(grid.ProText21))
                            {
                                continue;
                            }

                            var res = WordEditHelper.WordEditInsert(grid.ProText21, data.InsertString, data.Post);

                            if (!res.Result)
                            {
                                continue;
                            }

                            grid.ProText21 = res.NewValue;

                            result = true;
                            break;
                        }
                        case "ProH22":
                        {
                            if (data.IsSkipNull && string.IsNullOrEmpty(grid.ProH22))
                            {
                                continue;
                            }

                            var res = WordEditHelper.WordEditInsert(grid.ProH22, data.InsertString, data.Post);

                            if (!res.Result)
                            {
                                continue;
                            }

                            grid.ProH22 = res.NewValue;

                            result = true;
                            break;
                        }
                        case "ProText22":
                        {
                            if (data.IsSkipNull && string.IsNullOrEmpty(grid.ProText22))
                            {
                                continue;
                            }

                            var res = WordEditHelper.WordEditInsert(grid.ProText22, data.InsertString, data.Post);

                            if (!res.Result)
                            {
                                continue;
                            }

                            grid.ProText22 = res.NewValue;

                            result = true;
                            break;
                        }
                        case "ProPrice2":
                        {
                            if (data.IsSkipNull && string.IsNullOrEmpty(grid.ProPrice2))
                            {
                                continue;
                            }

                            var res = WordEditHelper.WordEditInsert(grid.ProPrice2, data.InsertString, data.Post);

                            if (!res.Result)
                            {
                                continue;
                            }

                            grid.ProPrice2 = res.NewValue;

                            result = true;
                            break;
                        }
                        // This is a link field, so it uses the Http variant like TargetUrl.
                        case "ProUrl2":
                        {
                            if (data.IsSkipNull && string.IsNullOrEmpty(grid.ProUrl2))
                            {
                                continue;
                            }

                            var res = WordEditHelper.WordEditInsertHttp(grid.ProUrl2, data.InsertString, data.Post);

                            if (!res.Result)
                            {
                                continue;
                            }

                            grid.ProUrl2 = res.NewValue;

                            result = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. Fields already changed before the
                // failure stay changed on grid, and the return value reflects them.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

            return result;
        }

#if BSENIORGOODSCARDSUBCHAIN_DECORATION
        // WordDelete rewrites decoration, update_time and decoration_version columns that no sub-chain table
        // holds, through a DAL task (DSeniorGoodsCardSubChain.GetInstance(...).WordDeleteTask) and a grid-index
        // member (GridIndexFactory.SeniorGoodsCardSubChain.Modify) that no part holds.
        /// <summary>
        /// Clears the chosen columns on every selected record inside one transaction. It returns
        /// Result true only when every record task succeeded and the job was not cancelled. The
        /// write lock is released on every path.
        /// </summary>
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
        {
            var _DBHelper = new DBHelper(aKey);

            // The transaction is opened before the try block, so the finally block that releases
            // the writer also covers the early cancel return.
            _DBHelper.BeginTransaction();

            var _GridAgent = new GridIndexFactory(aKey);

            var _TreeStatus = new TreeEditStatusFactory(aKey);

            var _EditResult = new AdvEditResult();

            try
            {
                // A cancel that arrives before any work starts returns false without touching a
                // record.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // Every record rewrite includes decoration, update_time and decoration_version
                // along with the user-chosen columns. The chosen names are appended as given, so
                // the column list passed in must be valid for the task.
                var _UpdateColumns = new List<string>() { "decoration", "update_time", "decoration_version" };

                _UpdateColumns.AddRange(aData.Coloums);

                // One timestamp is taken for the whole batch, so every record edited by this call
                // gets the same update_time.
                var _UpdateTime = DateTime.Now;

                var _TaskTotalCount = aSelectedUuid.Count;

                var _TaskCurrentCount = 0;

                var _TaskResult = true;

                // The selection is split into groups according to EditorConfig.TaskCount. Groups
                // run in parallel, and records within a group run one after another. All groups
                // share the same DBHelper and its transaction.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount),
                    _TaskUuIds =>
                    {
                        foreach (var _TaskUuId in _TaskUuIds)
                        {
                            // Breaking here stops only this group. Other groups stop when they
                            // next check the flag, so some records may still be processed after a
                            // failure or cancel. Those changes are undone by the rollback below.
                            if (aComm.IsCancel || !_TaskResult)
                            {
                                break;
                            }

                            // _TaskResult is shared by all groups and is only ever set to false by a
                            // failed record, so the final check after the loop sees any failure.
                            if (!DSeniorGoodsCardSubChain.GetInstance(_DBHelper).WordDeleteTask(_TaskUuId, _UpdateColumns, _UpdateTime, aData))
                            {
                                _TaskResult = false;
                            }

                            // The backup entry is recorded for every processed record, whether or
                            // not its task returned true. The backup only takes effect once
                            // _GridAgent.Commit runs.
                            if (aData.NeedBackup)
                            {
                                _GridAgent.SeniorGoodsCardSubChain.Modify(_TaskUuId);
                            }
                        }
                    });

                // Either condition throws away all changes made by every group, so a partial bulk
                // edit is never kept.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The database is committed first. The backup and tree status are committed only
                // after it, so they never record edits that were rolled back.
                _DBHelper.Commit();

                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }

                // Tree status is committed whether or not a backup was asked for.
                _TreeStatus.Commit();

                _EditResult.Result = true;

                return _EditResult;
            }
            catch (Exception e)
            {
                // Any exception from a group surfaces here after Parallel.ForEach finishes and
                // rolls back the whole transaction. It is logged and reported as a false result,
                // not rethrown.
                _DBHelper.Rollback();

                App.Logging.LogContext.GetLogger().Print.Error(e);

                _EditResult.Result = false;

                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// Clears each chosen column on one record to an empty string, not null. Returns true if at
        /// least one field had a value. Fields that are already empty or null are not counted, so a
        /// record whose chosen fields are all empty reports no change.
        /// </summary>
        private static bool WordDeleteGrid(MSeniorGoodsCardSubChain grid, WordDeleteEditModel data)
        {
            var result = false;
            try
            {
                // Null entries and unknown names are skipped, the same way as in WordInsert. A
                // repeated name is harmless here, because the second pass finds the field already
                // empty.
                foreach (var coloum in data.Coloums)
                {
                    if (coloum == null)
                    {
                        continue;
                    }

                    switch (coloum)
                    {
                        case "Title":
                            {
                                // "continue" in this switch moves to the next column, so an empty
                                // field leaves result untouched.
                                if (string.IsNullOrEmpty(grid.Title))
                                {
                                    continue;
                                }

                                grid.Title = "";
                                result = true;
                                break;
                            }
                        case "ShowUrl":
                            {
                                if (string.IsNullOrEmpty(grid.ShowUrl))
                                {
                                    continue;
                                }

                                grid.ShowUrl = "";
                                result = true;
                                break;
                            }
                        case "TargetUrl":
                            {
                                if (string.IsNullOrEmpty(grid.TargetUrl))
                                {
                                    continue;
                                }

                                grid.TargetUrl = "";
                                result = true;
                                break;
                            }
                        case "ProTitle1":
                            {
                                if (string.IsNullOrEmpty(grid.ProTitle1))
                                {
                                    continue;
                                }

                                grid.ProTitle1 = "";
                                result = true;
                                break;
                            }
                        case "ProH11":
                            {
                                if (string.IsNullOrEmpty(grid.ProH11))
                                {
                                    continue;
                                }

                                grid.ProH11 = "";
                                result = true;
                                break;
                            }
                        case "ProText11":
                            {
                                if (string.IsNullOrEmpty(grid.ProText11))
                                {
                                    continue;
                                }

                                grid.ProText11 = "";
                                result = true;
                                break;
                            }
                        case "ProH12":
                            {
                                if (string.IsNullOrEmpty(grid.ProH12))
                                {
                                    continue;
                                }

                                grid.ProH12 = "";
                                result = true;
                                break;
                            }
                        case "ProText12":
                            {
                                if (string.IsNullOrEmpty(grid.ProText12))
                                {
                                    continue;
                                }

                                grid.ProText12 = "";
                                result = true;
                                break;
                            }
                        case "ProPrice1":
                            {
                                if (string.IsNullOrEmpty(grid.ProPrice1))
                                {
                                    continue;
                                }

                                grid.ProPrice1 = "";
                                result = true;
                                break;
                            }
                        case "ProUrl1":
                            {
                                if (string.IsNullOrEmpty(grid.ProUrl1))
                                {
                                    continue;
                                }

                                grid.ProUrl1 = "";
                                result = true;
                                break;
                            }
                        case "ProTitle2":
                            {
                                if (string.IsNullOrEmpty(grid.ProTitle2))
                                {
                                    continue;
                                }

                                grid.ProTitle2 = "";
                                result = true;
                                break;
                            }
                        case "ProH21":
                            {
                                if (string.IsNullOrEmpty(grid.ProH21))
                                {
                                    continue;
                                }

                                grid.ProH21 = "";
                                result = true;
                                break;
                            }
                        case "ProText21":
                            {
                                if (string.IsNullOrEmpty(grid.ProText21))
                                {
                                    continue;
                                }

                                grid.ProText21 = "";
                                result = true;
                                break;
                            }
                        case "ProH22":
                            {
                                if (string.IsNullOrEmpty(grid.ProH22))
                                {
                                    continue;
                                }

                                grid.ProH22 = "";
                                result = true;
                                break;
                            }
                        case "ProText22":
                            {
                                if (string.IsNullOrEmpty(grid.ProText22))
                                {
                                    continue;
                                }

                                grid.ProText22 = "";
                                result = true;
                                break;
                            }
                        case "ProPrice2":
                            {
                                if (string.IsNullOrEmpty(grid.ProPrice2))
                                {
                                    continue;
                                }

                                grid.ProPrice2 = "";
                                result = true;
                                break;
                            }
                        // Every clearable field needs a case here that matches its property name.
                        // Otherwise the field is ignored without any error.
                        case "ProUrl2":
                            {
                                if (string.IsNullOrEmpty(grid.ProUrl2))
                                {
                                    continue;
                                }

                                grid.ProUrl2 = "";
                                result = true;
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. Fields cleared before it stay cleared on
                // grid, and the result reflects them.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

            return result;
        }

        #endregion
    }
}
