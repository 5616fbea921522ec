using System;
using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.CommEnum;
using Pro.Common;
using System.Text.RegularExpressions;
using Editor.Domain.Config;
using System.Linq;
using System.Threading.Tasks;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Bulk text edits for rich product-showcase ads. Each public entry point runs its batches in
    /// parallel inside one transaction, then commits the backup and tree-status agents only after
    /// the database commit succeeds.
    /// </summary>
    public partial class BSeniorGoodsWindow
    {
        #region 【多词替换】
        //aSelectedUuid 已去重
#if BSENIORGOODSWINDOW_FLAG_UPDATEMAN // over columns Flag/UpdateTime/UpdateMan (EFlag) that no table holds, a SeniorGoodsWindowFactory data access and an iBoxDB grid index (IBoxDBOperationGridIndex); nothing calls it
        public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordReplaceEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // This cancel check comes before any work, so nothing needs rolling back yet; the
                // finally block still releases the writer.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                #region
                // The three audit columns always go first, followed by the edited columns. The
                // same list drives both the backup index and the tree edit status.
                List<String> _UpdateColumns = new List<string>() { "Flag", "UpdateTime", "UpdateMan" };
                _UpdateColumns.AddRange(aData.Coloums);
                //查找替换字符串的转换
                Regex _Regex = null;
                // FindString is escaped, so any metacharacters in it match literally.
                String find = Regex.Escape(aData.FindString);
                // Matching ignores case unless an option below sets RegexOptions.None.
                RegexOptions options = RegexOptions.IgnoreCase;
                switch (aData.ROpt)
                {
                    case EWordReplaceOpt.StringExactIgnoreCase: options = RegexOptions.IgnoreCase; break;
                    // No digit may adjoin the term on either side, and the neighbouring
                    // characters are not part of the match. So in "a12b" the term "12" matches, "x123"
                    // does not, and a term at the very start or end of a field can match.
                    case EWordReplaceOpt.AllStringExactIgnoreCase: find = @"(?<!\d)" + find + @"(?!\d)"; break;
                    case EWordReplaceOpt.AllStringExactCase: options = RegexOptions.None; find = @"(?<!\d)" + find + @"(?!\d)"; break;
                    default: break;
                }
                _Regex = new Regex(find, options);
                // One timestamp is shared by every row and by the backup index, so all records
                // from this run carry the same UpdateTime.
                DateTime _UpdateTime = DateTime.Now;//对于替换操作，首先需要初始化的操作时间。
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0; //修改进度条【0】
                bool _TaskResult = true;//任务状态复位为true;
                //开启线程，进行任务分割
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (mSplit) =>
                {
                    //每一个任务都需要的内容 *2020-02-21 正常来说，对于使用parallel的场景，应该把每一次当作一个独立的事务来使用。
                    DBHelper _DBHelperSplit = new DBHelper(aKey);//为每个线程独立分配一个dbHelper（内部的dbHelper是用事务的。但是这里加进不加入事务。）
                    List<JW_SeniorGoodsWindow> _Editmodels = new List<JW_SeniorGoodsWindow>();
                    List<JW_SeniorGoodsWindow> _Models = new SeniorGoodsWindowFactory(aKey).SelectBatch(mSplit);
                    foreach (var _item in _Models)
                    {
                        // Rows where no column changed are skipped. They get no Modify flag, no
                        // update, no backup entry and no tree-status entry.
                        if (!ReplaceASingleSeniorGoodsWindowWord(_item, _Regex, aData)) { continue; }
                        _item.Flag = EFlag.Modify;
                        _item.UpdateTime = _UpdateTime;
                        _item.UpdateMan = aData.CurrentUserString;
                        _Editmodels.Add(_item);
                    }
                    // Only changed rows are written. An empty list is passed through when a batch
                    // has no matches.
                    new SeniorGoodsWindowFactory(aKey).UpdateBatch(_Editmodels);
                    if (aData.NeedBackup)
                    {
                        // The backup index is built from the models after they have been edited,
                        // keyed by the shared timestamp and the operation type.
                        List<IBoxDBOperationGridIndex> _Indexes = IBoxDBOperationGridIndex.CreateBackupIndex(_Editmodels.ToList<IGridIndexViewModel>(), _UpdateColumns, aData.LoginKeyIndex,
                                                aData.OperateType.ToString(), aData.LoginName, _UpdateTime);
                        _GridAgent.UpdateForBackUpOperation(_Indexes);
                    }
                    _TreeStatus.UpdateSeniorGoodsWindow(_Editmodels, _UpdateColumns);
                    _TaskCurrentCount += mSplit.Count;//修改进度条计数
                });//trycatch、finally 不放在任务分割里面处理。方法内部可能存在需要同时回滚的其他业务。
                // Cancellation is checked only before and after the parallel run, so a cancel
                // during the run still lets every batch finish before the rollback.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                //成功之后，再次设置环境
                _DBHelper.Commit();
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
                #endregion
            }
            catch (Exception ex)
            {
                // Rollback covers the writes made by all batches, because they share the one
                // transaction.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // Runs on every path, including the early cancel return, so the writer is always
                // released.
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        /// <summary>
        /// Returns true if at least one selected column changed. Null or unrecognised column names
        /// are ignored. If an exception occurs, it is logged, and any edits already applied to the
        /// model remain with the result reflecting them.
        /// </summary>
        private static bool ReplaceASingleSeniorGoodsWindowWord(JW_SeniorGoodsWindow aModel, Regex aRegex, WordReplaceEditModel aData) {
            Boolean _EditResult = false;
            String _RKey = aRegex.ToString();
            String RString = aData.ReplaceString;
            try
            {
                #region[]
                foreach (var item in aData.Coloums)
                {
                    if (item == null) { continue; }
                    switch (item)
                    {
                        // Each case writes back only when the helper reports a change, so a column
                        // left unchanged does not mark the row as edited.
                        case "Title": { var _replaceStr = WordEditHelper.WordEditReplace(aModel.Title, RString, aRegex); if (_replaceStr.Result) { aModel.Title = _replaceStr.NewValue; _EditResult = true; } break; }
                        case "ShowUrl": { var _replaceStr = WordEditHelper.WordEditReplace(aModel.ShowUrl, RString, aRegex); if (_replaceStr.Result) { aModel.ShowUrl = _replaceStr.NewValue; _EditResult = true; } break; }
                        // TargetUrl goes through the Http variant of the replace helper, unlike
                        // every other column.
                        case "TargetUrl": { var _replaceStr = WordEditHelper.WordEditReplaceHttp(aModel.TargetUrl, RString, aRegex); if (_replaceStr.Result) { aModel.TargetUrl = _replaceStr.NewValue; _EditResult = true; } break; }
                        case "Goods1Title": { var _replaceStr = WordEditHelper.WordEditReplace(aModel.Goods1Title, RString, aRegex); if (_replaceStr.Result) { aModel.Goods1Title = _replaceStr.NewValue; _EditResult = true; } break; }
                        case "Goods1Text": { var _replaceStr = WordEditHelper.WordEditReplace(aModel.Goods1Text, RString, aRegex); if (_replaceStr.Result) { aModel.Goods1Text = _replaceStr.NewValue; _EditResult = true; } break; }
                        case "Goods1Pic": { var _replaceStr = WordEditHelper.WordEditReplace(aModel.Goods1Pic, RString, aRegex); if (_replaceStr.Result) { aModel.Goods1Pic = _replaceStr.NewValue; _EditResult = true; } break; }
                        case "Goods1Url": { var _replaceStr = WordEditHelper.WordEditReplace(aModel.Goods1Url, RString, aRegex); if (_replaceStr.Result) { aModel.Goods1Url = _replaceStr.NewValue; _EditResult = true; } break; }
                        case "Goods2Title": { var _replaceStr = WordEditHelper.WordEditReplace(aModel.Goods2Title, RString, aRegex); if (_replaceStr.Result) { aModel.Goods2Title = _replaceStr.NewValue; _EditResult = true; } break; }
                        case "Goods2Text": { var _replaceStr = WordEditHelper.WordEditReplace(aModel.Goods2Text, RString, aRegex); if (_replaceStr.Result) { aModel.Goods2Text = _replaceStr.NewValue; _EditResult = true; } break; }
                        case "Goods2Pic": { var _replaceStr = WordEditHelper.WordEditReplace(aModel.Goods2Pic, RString, aRegex); if (_replaceStr.Result) { aModel.Goods2Pic = _replaceStr.NewValue; _EditResult = true; } break; }
                        case "Goods2Url": { var _replaceStr = WordEditHelper.WordEditReplace(aModel.Goods2Url, RString, aRegex); if (_replaceStr.Result) { aModel.Goods2Url = _replaceStr.NewValue; _EditResult = true; } break; }
                        case "Goods3Title": { var _replaceStr = WordEditHelper.WordEditReplace(aModel.Goods3Title, RString, aRegex); if (_replaceStr.Result) { aModel.Goods3Title = _replaceStr.NewValue; _EditResult = true; } break; }
                        case "Goods3Text": { var _replaceStr = WordEditHelper.WordEditReplace(aModel.Goods3Text, RString, aRegex); if (_replaceStr.Result) { aModel.Goods3Text = _replaceStr.NewValue; _EditResult = true; } break; }
                        case "Goods3Pic": { var _replaceStr = WordEditHelper.WordEditReplace(aModel.Goods3Pic, RString, aRegex); if (_replaceStr.Result) { aModel.Goods3Pic = _replaceStr.NewValue; _EditResult = true; } break; }
                        case "Goods3Url": { var _replaceStr = WordEditHelper.WordEditReplace(aModel.Goods3Url, RString, aRegex); if (_replaceStr.Result) { aModel.Goods3Url = _replaceStr.NewValue; _EditResult = true; } break; }
                        case "Goods4Title": { var _replaceStr = WordEditHelper.WordEditReplace(aModel.Goods4Title, RString, aRegex); if (_replaceStr.Result) { aModel.Goods4Title = _replaceStr.NewValue; _EditResult = true; } break; }
                        case "Goods4Text": { var _replaceStr = WordEditHelper.WordEditReplace(aModel.Goods4Text, RString, aRegex); if (_replaceStr.Result) { aModel.Goods4Text = _replaceStr.NewValue; _EditResult = true; } break; }
                        case "Goods4Pic": { var _replaceStr = WordEditHelper.WordEditReplace(aModel.Goods4Pic, RString, aRegex); if (_replaceStr.Result) { aModel.Goods4Pic = _replaceStr.NewValue; _EditResult = true; } break; }
                        case "Goods4Url": { var _replaceStr = WordEditHelper.WordEditReplace(aModel.Goods4Url, RString, aRegex); if (_replaceStr.Result) { aModel.Goods4Url = _replaceStr.NewValue; _EditResult = true; } break; }
                        default: break;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return _EditResult;
        }
        #endregion 【多词替换】

        #region【词语插入】
        //aSelectedUuid 已去重
#if BSENIORGOODSWINDOW_FLAG_UPDATEMAN // over columns Flag/UpdateTime/UpdateMan (EFlag) that no table holds, a SeniorGoodsWindowFactory data access and an iBoxDB grid index (IBoxDBOperationGridIndex); nothing calls it
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // The cancel check runs before any work; the finally block still releases the
                // writer.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                #region
                List<String> _UpdateColumns = new List<string>() { "Flag", "UpdateTime", "UpdateMan" };
                _UpdateColumns.AddRange(aData.Coloums);
                // One timestamp is shared by every inserted row and by its backup index.
                DateTime _UpdateTime = DateTime.Now;//对于替换操作，首先需要初始化的操作时间。
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0; //修改进度条【0】
                bool _TaskResult = true;//任务状态复位为true;
                //开启线程，进行任务分割
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (mSplit) =>
                {
                    //每一个任务都需要的内容
                    DBHelper _DBHelperSplit = new DBHelper(aKey);//为每个线程独立分配一个dbHelper（内部的dbHelper是用事务的。但是这里加进不加入事务。）
                    List<JW_SeniorGoodsWindow> _Editmodels = new List<JW_SeniorGoodsWindow>();
                    List<JW_SeniorGoodsWindow> _Models = new SeniorGoodsWindowFactory(aKey).SelectBatch(mSplit);
                    foreach (var _item in _Models)
                    {
                        // Rows the insert helper leaves unchanged are not flagged, written, backed
                        // up or tracked.
                        if (!ReplaceASeniorGoodsWindowWordInsert(_item, aData)) { continue; }
                        _item.Flag = EFlag.Modify;
                        _item.UpdateTime = _UpdateTime;
                        _item.UpdateMan = aData.CurrentUserString;
                        _Editmodels.Add(_item);
                    }
                    new SeniorGoodsWindowFactory(aKey).UpdateBatch(_Editmodels);
                    if (aData.NeedBackup)
                    {
                        List<IBoxDBOperationGridIndex> _Indexes = IBoxDBOperationGridIndex.CreateBackupIndex(_Editmodels.ToList<IGridIndexViewModel>(), _UpdateColumns, aData.LoginKeyIndex,
                                                aData.OperateType.ToString(), aData.LoginName, _UpdateTime);
                        _GridAgent.UpdateForBackUpOperation(_Indexes);
                    }
                    _TreeStatus.UpdateSeniorGoodsWindow(_Editmodels, _UpdateColumns);
                    _TaskCurrentCount += mSplit.Count;//修改进度条计数
                });//trycatch、finally 不放在任务分割里面处理。方法内部可能存在需要同时回滚的其他业务。
                // Rollback applies to every batch at once, because all batches run inside the
                // single transaction.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                //成功之后，再次设置环境
                _DBHelper.Commit();
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
                #endregion
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        #endregion
    }
}
