using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Editor.Domain.EditorDB;
using Editor.Domain.Config;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using CsvHelper;
using log4net;
using App.Logging;


namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGolden
    {
        private static Editor.DalInterface.EditorDB.ISeniorGolden _SeniorGolden = Editor.BLL.Factory.DalFactory.EditorDB.SeniorGolden;
        #region 插入

#if BSENIORGOLDEN_WORD_INSERT_EDITOR
        // Written for another golden model: its word insert reads DWordGenreType/EInsertModel (types no part holds),
        // WordInsertEditModel.InsertIndex/InsertModel and writes the columns Editor and EditTime that no table holds,
        // through DBHelper.SeniorGolden and GridIndexFactory.BackupObject; nothing in the first commit calls it.
        public static AdvEditResult WordInsert(TaskCommand aComm,DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            //聚合层默认的构造函数，可以取得配置文件的数据位置
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction is opened here, before the try block. Every exit path afterwards
            // either commits or rolls back, and finally always releases the writer.
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            AdvEditResult _EditResult = new AdvEditResult();
            try
            {

                //判断是否是取消的任务
                if (aComm.IsCancel)
                {
                    // A task that was cancelled before any work starts returns false. Nothing has
                    // been written, so the only clean-up left is releasing the writer in finally.
                    _EditResult.Result = false;
                    return _EditResult;
                }

                //组合要添加的字段
                List<string> _UpdateColumns = new List<string> { "H11", "H12", "H13" };
                // The three H columns always lead the list. The columns the caller chose are
                // appended after them, so duplicates are kept as they come.
                _UpdateColumns.AddRange(aData.Coloums);
                
                //修改时间
                DateTime _UpdateTime = DateTime.Now;

                //任务数量
                int _TaskTotalCount = aSelectedUuid.Count;
                //完成任务的数量
                int _TaskCurrentCount = 0;
                var _TaskResult = true;
                // Records are split into chunks of EditorConfig.TaskCount ids and the chunks run
                // in parallel against the one shared transaction. For example, 250 ids with a
                // chunk size of 100 give chunks of 100, 100 and 50.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _NeedProcessingParts =>
                {
                    //判断任务是否取消了
                    if (!aComm.IsCancel && _TaskResult)
                    {
                        // Ids in one chunk are handled one after another. Only different chunks
                        // run at the same time.
                        foreach (var item in _NeedProcessingParts)
                        {
                            // A failure on one record is logged and the loop moves on to the next
                            // id. It marks the batch as failed, so the whole batch is rolled back
                            // after the loop.
                            try
                            {     

                                //获的当前对象的json
                                MSeniorGolden _JW_HLKeyWord = (MSeniorGolden)_DBHelper.SeniorGolden.GetObject(item);
                                

                                //备份对象
                                if (aData.NeedBackup)
                                {
                                    // The backup is taken before the record is changed, so it
                                    // holds the value as it was before this edit.
                                    _GridAgent.BackupObject(aKey, _JW_HLKeyWord, item);
                                }

                                // An id with no stored object is skipped. It is not counted as a
                                // failure.
                                if (_JW_HLKeyWord != null)
                                {            
                                    //追加的类型值
                                    DWordGenreType _GenreType = (DWordGenreType)Convert.ToInt32(aData.InsertIndex);
                                    string _InsertTargetValue = GetValue(_JW_HLKeyWord, _GenreType);
                                    string _CurreentValue = string.Empty;
                                    // An insert mode other than Header or End leaves
                                    // _CurreentValue empty. That empty string is then written into
                                    // the field.
                                    switch (aData.InsertModel)
                                    {
                                        case EInsertModel.Header:
                                            //开头
                                            _CurreentValue = aData.InsertString + _InsertTargetValue;
                                            break;
                                        case EInsertModel.End:
                                            //结尾
                                            _CurreentValue = _InsertTargetValue + aData.InsertString;
                                            break;
                                    }

                                    //刷新操作列的数据
                                    RefreshValue(_JW_HLKeyWord, _GenreType, _CurreentValue);
            

                                    //添加人
                                    _JW_HLKeyWord.Editor = aComm.Editor;
                                    //添加时间
                                    _JW_HLKeyWord.EditTime = DateTime.Now;
                                    //批量修改
                                    _DBHelper.SeniorGolden.Update(item, _JW_HLKeyWord);
                                }
                            }
                            catch (Exception ex)
                            {
                                _EditResult.Result = false;
                                _TaskResult = false;

                                //记录日志
                                LogContext.GetLogger().Print.Error(ex);
                            }
                        }

                        
                        //完成任务数量累计
                        //进度用
                        Interlocked.Add(ref _TaskCurrentCount, _NeedProcessingParts.Count);
                    }
                    else
                    {
                        // A chunk that starts after cancellation, or after another chunk has
                        // already cleared the flag, clears _TaskResult and touches nothing. The
                        // check after the loop then rolls back every change made by chunks that
                        // did run.
                        _TaskResult = false;
                    }
                });

                // Cancellation is checked again after the parallel loop. A cancel that arrives
                // while the last chunks are finishing still discards the whole batch, so a
                // transaction is never half committed.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The main store commits first. The backup and tree-status commits follow, and
                // they only run when this commit returns without throwing.
                _DBHelper.Commit();


                if (aData.NeedBackup)
                {
                    // Backups are only committed when this run asked for them. Otherwise nothing
                    // was written to _GridAgent.
                    _GridAgent.Commit();
                }

                //提交树状结果
                _TreeStatus.Commit();

                _EditResult.Result = true;
                
                return _EditResult;
            }
            catch (Exception ex)
            {
                // An exception outside the per-record handling, for example from a commit, undoes
                // the whole transaction and returns false.
                _DBHelper.Rollback();
                _EditResult.Result = false;
                //记录日志                
                LogContext.GetLogger().Print.Error(ex);
                return _EditResult;
            }
            finally
            {
                // The writer is released on every path, including the early return for an already
                // cancelled task. This is why the transaction is opened before the try block.
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        #endregion

        #region 替换

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ReplaceRowValues(MSeniorGolden aDataRow, Regex regex, WordReplaceEditModel aData)
        {
            bool _Result = false;

            regex.ToString();

            // The same replacement string is used for every column.
            string _Value = aData.ReplaceString;

            try
            {
                // Columns are handled in the order given. A column listed twice is replaced twice,
                // and the second pass works on the result of the first.
                foreach (var _Col in aData.Coloums)
                {
                    // Null entries are skipped. A name that matches no case is ignored without any
                    // message.
                    if (null != _Col)
                    {
                        switch (_Col)
                        {
                            case "Title":
                                // Every case casts the row to JW_SeniorGolden. A row of any other
                                // MSeniorGolden type throws here, and that exception is caught
                                // below.
                                WordEditResult _Title = WordEditHelper.WordEditReplace(((JW_SeniorGolden)aDataRow).Title, _Value, regex);
                                // A field is only assigned when the helper reports a change, so
                                // fields that did not match keep their current reference.
                                if (_Title.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).Title = _Title.NewValue;
                                    _Result = true;
                                }
                                break;
                            case "DescText":
                                WordEditResult _DescText = WordEditHelper.WordEditReplace(((JW_SeniorGolden)aDataRow).DescText, _Value, regex);
                                if (_DescText.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).DescText = _DescText.NewValue;
                                    _Result = true;
                                }
                                break;
                            case "ShowUrl":
                                WordEditResult _ShowUrl = WordEditHelper.WordEditReplace(((JW_SeniorGolden)aDataRow).ShowUrl, _Value, regex);
                                if (_ShowUrl.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).ShowUrl = _ShowUrl.NewValue;
                                    _Result = true;
                                }
                                break;

                            case "TargetUrl":
                                // Link fields such as the target URL and the sub-link URLs go
                                // through WordEditReplaceHttp. Text fields go through
                                // WordEditReplace.
                                WordEditResult _TargetUrl = WordEditHelper.WordEditReplaceHttp(((JW_SeniorGolden)aDataRow).TargetUrl, _Value, regex);
                                if (_TargetUrl.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).TargetUrl = _TargetUrl.NewValue;
                                    _Result = true;
                                }
                                break;
                            case "H11":
                                WordEditResult _H11 = WordEditHelper.WordEditReplace(((JW_SeniorGolden)aDataRow).H11, _Value, regex);
                                if (_H11.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).H11 = _H11.NewValue;
                                    _Result = true;
                                }
                                break;
                            case "H12":
                                WordEditResult _H12 = WordEditHelper.WordEditReplace(((JW_SeniorGolden)aDataRow).H12, _Value, regex);
                                if (_H12.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).H12 = _H12.NewValue;
                                    _Result = true;
                                }
                                break;
                            case "H13":
                                WordEditResult _H13 = WordEditHelper.WordEditReplace(((JW_SeniorGolden)aDataRow).H13, _Value, regex);
                                if (_H13.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).H13 = _H13.NewValue;
                                    _Result = true;
                                }
                                break;

                            //Subpath11
                            case "SubpathText11":
                                // The sub-link text fields are numbered by group and then by
                                // position, from 11 to 33, and they follow the same pattern as the
                                // fields above.
                                WordEditResult _SubpathText11 = WordEditHelper.WordEditReplace(((JW_SeniorGolden)aDataRow).SubpathText11, _Value, regex);
                                if (_SubpathText11.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).SubpathText11 = _SubpathText11.NewValue;
                                    _Result = true;
                                }
                                break;
                            case "SubpathText12":
                                WordEditResult _SubpathText12 = WordEditHelper.WordEditReplace(((JW_SeniorGolden)aDataRow).SubpathText12, _Value, regex);
                                if (_SubpathText12.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).SubpathText12 = _SubpathText12.NewValue;
                                    _Result = true;
                                }
                                break;
                            case "SubpathText13":
                                WordEditResult _SubpathText13 = WordEditHelper.WordEditReplace(((JW_SeniorGolden)aDataRow).SubpathText13, _Value, regex);
                                if (_SubpathText13.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).SubpathText13 = _SubpathText13.NewValue;
                                    _Result = true;
                                }
                                break;
                            //Subpath21
                            case "SubpathText21":
                                WordEditResult _SubpathText21 = WordEditHelper.WordEditReplace(((JW_SeniorGolden)aDataRow).SubpathText21, _Value, regex);
                                if (_SubpathText21.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).SubpathText21 = _SubpathText21.NewValue;
                                    _Result = true;
                                }
                                break;
                            case "SubpathText22":
                                WordEditResult _SubpathText22 = WordEditHelper.WordEditReplace(((JW_SeniorGolden)aDataRow).SubpathText22, _Value, regex);
                                if (_SubpathText22.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).SubpathText22 = _SubpathText22.NewValue;
                                    _Result = true;
                                }
                                break;
                            case "SubpathText23":
                                WordEditResult _SubpathText23 = WordEditHelper.WordEditReplace(((JW_SeniorGolden)aDataRow).SubpathText23, _Value, regex);
                                if (_SubpathText23.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).SubpathText23 = _SubpathText23.NewValue;
                                    _Result = true;
                                }
                                break;
                            //Subpath31
                            case "SubpathText31":
                                WordEditResult _SubpathText31 = WordEditHelper.WordEditReplace(((JW_SeniorGolden)aDataRow).SubpathText31, _Value, regex);
                                if (_SubpathText31.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).SubpathText31 = _SubpathText31.NewValue;
                                    _Result = true;
                                }
                                break;
                            case "SubpathText32":
                                WordEditResult _SubpathText32 = WordEditHelper.WordEditReplace(((JW_SeniorGolden)aDataRow).SubpathText32, _Value, regex);
                                if (_SubpathText32.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).SubpathText32 = _SubpathText32.NewValue;
                                    _Result = true;
                                }
                                break;
                            case "SubpathText33":
                                WordEditResult _SubpathText33 = WordEditHelper.WordEditReplace(((JW_SeniorGolden)aDataRow).SubpathText33, _Value, regex);
                                if (_SubpathText33.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).SubpathText33 = _SubpathText33.NewValue;
                                    _Result = true;
                                }
                                break;
                            //Subpath11
                            case "SubpathUrl11":
                                // The sub-link URL fields use the same numbering as the text
                                // fields, but they are replaced through the link helper.
                                WordEditResult _SubpathUrl11 = WordEditHelper.WordEditReplaceHttp(((JW_SeniorGolden)aDataRow).SubpathUrl11, _Value, regex);
                                if (_SubpathUrl11.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).SubpathUrl11 = _SubpathUrl11.NewValue;
                                    _Result = true;
                                }
                                break;
                            case "SubpathUrl12":
                                WordEditResult _SubpathUrl12 = WordEditHelper.WordEditReplaceHttp(((JW_SeniorGolden)aDataRow).SubpathUrl12, _Value, regex);
                                if (_SubpathUrl12.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).SubpathUrl12 = _SubpathUrl12.NewValue;
                                    _Result = true;
                                }
                                break;
                            case "SubpathUrl13":
                                WordEditResult _SubpathUrl13 = WordEditHelper.WordEditReplaceHttp(((JW_SeniorGolden)aDataRow).SubpathUrl13, _Value, regex);
                                if (_SubpathUrl13.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).SubpathUrl13 = _SubpathUrl13.NewValue;
                                    _Result = true;
                                }
                                break;
                            //Subpath21
                            case "SubpathUrl21":
                                WordEditResult _SubpathUrl21 = WordEditHelper.WordEditReplaceHttp(((JW_SeniorGolden)aDataRow).SubpathUrl21, _Value, regex);
                                if (_SubpathUrl21.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).SubpathUrl21 = _SubpathUrl21.NewValue;
                                    _Result = true;
                                }
                                break;
                            case "SubpathUrl22":
                                WordEditResult _SubpathUrl22 = WordEditHelper.WordEditReplaceHttp(((JW_SeniorGolden)aDataRow).SubpathUrl22, _Value, regex);
                                if (_SubpathUrl22.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).SubpathUrl22 = _SubpathUrl22.NewValue;
                                    _Result = true;
                                }
                                break;
                            case "SubpathUrl23":
                                WordEditResult _SubpathUrl23 = WordEditHelper.WordEditReplaceHttp(((JW_SeniorGolden)aDataRow).SubpathUrl23, _Value, regex);
                                if (_SubpathUrl23.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).SubpathUrl23 = _SubpathUrl23.NewValue;
                                    _Result = true;
                                }
                                break;
                            //Subpath31
                            case "SubpathUrl31":
                                WordEditResult _SubpathUrl31 = WordEditHelper.WordEditReplaceHttp(((JW_SeniorGolden)aDataRow).SubpathUrl31, _Value, regex);
                                if (_SubpathUrl31.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).SubpathUrl31 = _SubpathUrl31.NewValue;
                                    _Result = true;
                                }
                                break;
                            case "SubpathUrl32":
                                WordEditResult _SubpathUrl32 = WordEditHelper.WordEditReplaceHttp(((JW_SeniorGolden)aDataRow).SubpathUrl32, _Value, regex);
                                if (_SubpathUrl32.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).SubpathUrl32 = _SubpathUrl32.NewValue;
                                    _Result = true;
                                }
                                break;
                            case "SubpathUrl33":
                                WordEditResult _SubpathUrl33 = WordEditHelper.WordEditReplaceHttp(((JW_SeniorGolden)aDataRow).SubpathUrl33, _Value, regex);
                                if (_SubpathUrl33.Result)
                                {
                                    ((JW_SeniorGolden)aDataRow).SubpathUrl33 = _SubpathUrl33.NewValue;
                                    _Result = true;
                                }
                                break;

                        }
                    }
                }
            }
            catch(Exception ex)
            {
                //记录日志
                LogContext.GetLogger().Print.Error(ex);
            }
            
            // False means no listed column changed. It also covers an empty column list.
            return _Result;
        }

        #endregion
    }
}
