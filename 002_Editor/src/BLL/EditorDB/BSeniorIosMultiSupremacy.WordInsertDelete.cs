using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.DalInterface.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// (JW_SeniorIosMultiSupremacy)表批量文字编辑操作类
    /// </summary>
    ///
    public partial class BSeniorIosMultiSupremacy
    {
#region  公共方法
   // 上述注释为替换处理使用禁止删除  CommonResult_Begin
   
        #region 文字插入操作
        /// <summary>
        /// 文字插入方法
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, WordInsertEditModel aData)
        {
            //获得配置
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus =
                new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
              
                // A cancel before the loop returns before any record is read or changed.
                if(aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                List<String> _UpdateColumns = new List<String>() { CommonField.UpdateTime, CommonField.UpdateResult, CommonField.Status };
                // Only the fixed bookkeeping columns plus the columns the user selected are sent
                // to the grid update.
                _UpdateColumns.AddRange(aData.Coloums);

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // The ids are cut into chunks using EditorConfig.TaskCount. Each chunk runs as one
                // parallel body, and its ids are handled one after another within that body.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount),
                    _Uuids =>
                    {
                        foreach (Int64 _Uuid in _Uuids)
                        {
                            if(aComm.IsCancel)
                            {
                                // This return only ends the current chunk. The other chunks stop
                                // when they next check the flag, so records already handled stay
                                // in the open transaction until the rollback below.
                                return;
                            }
                            //获得对应得信息，并执行插入
                            JW_SeniorIosMultiSupremacy _Model =S_JW_SeniorIosMultiSupremacyAgent.GetIdx((UInt32)_Uuid);
                            List<String> _RecordColumns = new List<String>(_UpdateColumns);

                            //对特殊值应用进行修改
                            _RecordColumns.Remove("ResultCode");
                            // These result and status id columns are never written by a text edit,
                            // even if the caller listed them in Coloums.
                            _RecordColumns.Remove("StatusInfoID");
                            _RecordColumns.Remove("ResultInfoID");
                            if (aData.NeedBackup)
                            {
                                // With backup on, a record is written only when its tree edit
                                // status has the TargetUrl flag set. Otherwise it is left as it
                                // was, but its tree status is still updated and it still counts
                                // toward progress.
                                if (_TreeStatus.GetTreeEditStatus<JW_SeniorIosMultiSupremacy>(_Model, true).TargetUrl)
                                {
                                    // TargetUrl is dropped from the write set on this path, so an
                                    // edit to it is not stored even if TargetUrl was among the
                                    // selected columns.
                                    _RecordColumns.Remove("TargetUrl");
                                    // When no field changed, IsSdkOk and SdkResult are taken out
                                    // of the written columns, so the stored SDK check state of an
                                    // untouched record is kept.
                                    if (!ApplyWordEdit((MSeniorIosMultiSupremacy)_Model, aData))
                                    {
                                        // These names are removed for this record only; later
                                        // records start again from the full column list.
                                        _RecordColumns.Remove("IsSdkOk");
                                        _RecordColumns.Remove("SdkResult");
                                    }
                                    _GridAgent.Update(_Model, aData.ShowColumns, _RecordColumns);
                                }
                            }
                            else
                            {
                                if (!ApplyWordEdit((MSeniorIosMultiSupremacy)_Model, aData))
                                {
                                    _RecordColumns.Remove("IsSdkOk");
                                    _RecordColumns.Remove("SdkResult");
                                }
                                _GridAgent.Update(_Model, aData.ShowColumns, _RecordColumns);
                            }
                            _TreeStatus.UpdateTreeEditStatus(_Model);
                            _TaskCurrentCount++;
                            // Progress shows the record's Title after the edit, so a changed title
                            // appears with the inserted text.
                            aComm.SetProcess(_TaskCurrentCount, _TaskTotalCount, _Model.Title);
                        }
                    });

                // A cancel during the loop undoes the whole batch, not only the unfinished part.
                if(aComm.IsCancel)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                if(!_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The database is committed first. Then the grid index is committed, but only when
                // backup is on, since only that path fills it. The tree status is committed last.
                _DBHelper.Commit();

                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
              
                _TreeStatus.Commit();
              
                _EditResult.Result = true;
                return _EditResult;
            }
            catch(Exception ex)
            {
                // Any exception from a worker reaches this point through Parallel.ForEach, and the
                // whole batch is rolled back.
                _DBHelper.Rollback();
                ConsoleHelper.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every exit path, including the early cancel return
                // taken right after the transaction was opened.
                _DBHelper.ReleaseWriter();

            }
           
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static bool ApplyWordEdit(MSeniorIosMultiSupremacy aData, WordInsertEditModel aModel)
        {
            // This is true only if at least one selected field actually got a new value. The
            // caller uses it to decide whether the SDK columns are written.
            bool _IsDataOk = false;
            try
            {
                // AppLibRelations holds JSON. App name and download URL columns listed there are
                // tied to the app library and are skipped. A null result means none are tied.
                List<AppLibRelation> _AppLibRelation = MyJson.Deserialize<List<AppLibRelation>>(((JW_SeniorIosMultiSupremacy)aData).AppLibRelations);
                foreach(String _Coloums in aModel.Coloums)
                {
                    // A null column name is ignored and does not stop the rest.
                    if(_Coloums == null)
                    {
                        continue;
                    }
                    switch(_Coloums)
                    {
                        case "Title":
                            // With IsSkipNull set, a field that is null or empty is left
                            // unchanged. For example, an empty More stays empty instead of
                            // becoming just the inserted text.
                            if(aModel.IsSkipNull)
                            {
                                if(String.IsNullOrEmpty(((JW_SeniorIosMultiSupremacy)aData).Title))
                                {
                                    continue;
                                }
                            }
                            WordEditResult _TitleResult = WordEditHelper.WordEditInsert(((JW_SeniorIosMultiSupremacy)aData).Title, aModel.InsertString, aModel.Post);
                            // Inside the switch, continue moves on to the next column. The field
                            // keeps its value and does not count as a change.
                            if(!_TitleResult.Result)
                            {
                                continue;
                            }
                            ((JW_SeniorIosMultiSupremacy)aData).Title = _TitleResult.NewValue;
                            _IsDataOk = true;
                            break;
                        case "DescText":
                            if(aModel.IsSkipNull)
                            {
                                if(String.IsNullOrEmpty(((JW_SeniorIosMultiSupremacy)aData).DescText))
                                {
                                    continue;
                                }
                            }
                            Editor.Domain.Common.WordEditResult _DescTextResult = WordEditHelper.WordEditInsert(((JW_SeniorIosMultiSupremacy)aData).DescText,
                                aModel.InsertString, aModel.Post);
                            if(!_DescTextResult.Result)
                            {
                                continue;
                            }
                            ((JW_SeniorIosMultiSupremacy)aData).DescText = _DescTextResult.NewValue;
                            _IsDataOk = true;

                            break;
                        case "App1Name":
                            if(aModel.IsSkipNull)
                            {
                                if(String.IsNullOrEmpty(((JW_SeniorIosMultiSupremacy)aData).App1Name))
                                {
                                    continue;
                                }
                            }

                            if(_AppLibRelation != null)
                            {
                                // If App1Name is bound to the app library, it is not edited here.
                                if(_AppLibRelation.Find(p => p.ColumnName.Equals(AppLibRelationColumn.App1Name)) != null)
                                {
                                    continue;
                                }
                            }
                            Editor.Domain.Common.WordEditResult _App1NameResult = WordEditHelper.WordEditInsert(((JW_SeniorIosMultiSupremacy)aData).App1Name,
                                aModel.InsertString, aModel.Post);
                            if(!_App1NameResult.Result)
                            {
                                continue;
                            }
                            ((JW_SeniorIosMultiSupremacy)aData).App1Name = _App1NameResult.NewValue;
                            _IsDataOk = true;
                            break;
                        case "App2Name":
                            if(aModel.IsSkipNull)
                            {
                                if(String.IsNullOrEmpty(((JW_SeniorIosMultiSupremacy)aData).App2Name))
                                {
                                    continue;
                                }
                            }

                            if(_AppLibRelation != null)
                            {
                                if(_AppLibRelation.Find(p => p.ColumnName.Equals(AppLibRelationColumn.App2Name)) != null)
                                {
                                    continue;
                                }
                            }
                            Editor.Domain.Common.WordEditResult _App2NameResult = WordEditHelper.WordEditInsert(((JW_SeniorIosMultiSupremacy)aData).App2Name,
                                aModel.InsertString, aModel.Post);
                            if(!_App2NameResult.Result)
                            {
                                continue;
                            }
                            ((JW_SeniorIosMultiSupremacy)aData).App2Name = _App2NameResult.NewValue;
                            _IsDataOk = true;
                            break;
                        case "App3Name":
                            if(aModel.IsSkipNull)
                            {
                                if(String.IsNullOrEmpty(((JW_SeniorIosMultiSupremacy)aData).App3Name))
                                {
                                    continue;
                                }
                            }

                            if(_AppLibRelation != null)
                            {
                                if(_AppLibRelation.Find(p => p.ColumnName.Equals(AppLibRelationColumn.App3Name)) != null)
                                {
                                    continue;
                                }
                            }
                            Editor.Domain.Common.WordEditResult _App3NameResult = WordEditHelper.WordEditInsert(((JW_SeniorIosMultiSupremacy)aData).App3Name,
                                aModel.InsertString, aModel.Post);
                            if(!_App3NameResult.Result)
                            {
                                continue;
                            }
                            ((JW_SeniorIosMultiSupremacy)aData).App3Name = _App3NameResult.NewValue;
                            _IsDataOk = true;
                            break;
                        case "More":
                            if(aModel.IsSkipNull)
                            {
                                if(String.IsNullOrEmpty(((JW_SeniorIosMultiSupremacy)aData).More))
                                {
                                    continue;
                                }
                            }
                            Editor.Domain.Common.WordEditResult _MoreResult = WordEditHelper.WordEditInsert(((JW_SeniorIosMultiSupremacy)aData).More,
                                aModel.InsertString, aModel.Post);
                            if(!_MoreResult.Result)
                            {
                                continue;
                            }
                            ((JW_SeniorIosMultiSupremacy)aData).More = _MoreResult.NewValue;
                            _IsDataOk = true;
                            break;
                        case "App1Desc":
                            if(aModel.IsSkipNull)
                            {
                                if(String.IsNullOrEmpty(((JW_SeniorIosMultiSupremacy)aData).App1Desc))
                                {
                                    continue;
                                }
                            }
                            Editor.Domain.Common.WordEditResult _App1DescResult = WordEditHelper.WordEditInsert(((JW_SeniorIosMultiSupremacy)aData).App1Desc,
                                aModel.InsertString, aModel.Post);
                            if(!_App1DescResult.Result)
                            {
                                continue;
                            }
                            ((JW_SeniorIosMultiSupremacy)aData).App1Desc = _App1DescResult.NewValue;
                            _IsDataOk = true;
                            break;
                        case "App2Desc":
                            if(aModel.IsSkipNull)
                            {
                                if(String.IsNullOrEmpty(((JW_SeniorIosMultiSupremacy)aData).App2Desc))
                                {
                                    continue;
                                }
                            }
                            Editor.Domain.Common.WordEditResult _App2DescResult = WordEditHelper.WordEditInsert(((JW_SeniorIosMultiSupremacy)aData).App2Desc,
                                aModel.InsertString, aModel.Post);
                            if(!_App2DescResult.Result)
                            {
                                continue;
                            }
                            ((JW_SeniorIosMultiSupremacy)aData).App2Desc = _App2DescResult.NewValue;
                            _IsDataOk = true;
                            break;
                        case "App3Desc":
                            if(aModel.IsSkipNull)
                            {
                                if(String.IsNullOrEmpty(((JW_SeniorIosMultiSupremacy)aData).App3Desc))
                                {
                                    continue;
                                }
                            }
                            // The download URLs and TargetUrl use the Http variant of the insert,
                            // while Title, DescText, the app names, More, the descriptions and
                            // ShowUrl use the plain one.
                            Editor.Domain.Common.WordEditResult _App3DescResult = WordEditHelper.WordEditInsert(((JW_SeniorIosMultiSupremacy)aData).App3Desc,
                                aModel.InsertString, aModel.Post);
                            if(!_App3DescResult.Result)
                            {
                                continue;
                            }
                            ((JW_SeniorIosMultiSupremacy)aData).App3Desc = _App3DescResult.NewValue;
                            _IsDataOk = true;
                            break;
                        case "App1DownloadUrl":
                            if(aModel.IsSkipNull)
                            {
                                if(String.IsNullOrEmpty(((JW_SeniorIosMultiSupremacy)aData).App1DownloadUrl))
                                {
                                    continue;
                                }
                            }

                            if(_AppLibRelation != null)
                            {
                                if(_AppLibRelation.Find(p => p.ColumnName.Equals(AppLibRelationColumn.App1DownloadUrl)) != null)
                                {
                                    continue;
                                }
                            }
                            Editor.Domain.Common.WordEditResult _App1DownloadUrlResult = WordEditHelper.WordEditInsertHttp(((JW_SeniorIosMultiSupremacy)aData).App1DownloadUrl,
                                aModel.InsertString, aModel.Post);
                            if(!_App1DownloadUrlResult.Result)
                            {
                                continue;
                            }
                            ((JW_SeniorIosMultiSupremacy)aData).App1DownloadUrl = _App1DownloadUrlResult.NewValue;
                            _IsDataOk = true;
                            break;
                        case "App2DownloadUrl":
                            if(aModel.IsSkipNull)
                            {
                                if(String.IsNullOrEmpty(((JW_SeniorIosMultiSupremacy)aData).App2DownloadUrl))
                                {
                                    continue;
                                }
                            }

                            if(_AppLibRelation != null)
                            {
                                if(_AppLibRelation.Find(p => p.ColumnName.Equals(AppLibRelationColumn.App2DownloadUrl)) != null)
                                {
                                    continue;
                                }
                            }
                            Editor.Domain.Common.WordEditResult _App2DownloadUrlResult = WordEditHelper.WordEditInsertHttp(((JW_SeniorIosMultiSupremacy)aData).App2DownloadUrl,
                                aModel.InsertString, aModel.Post);
                            if(!_App2DownloadUrlResult.Result)
                            {
                                continue;
                            }
                            ((JW_SeniorIosMultiSupremacy)aData).App2DownloadUrl = _App2DownloadUrlResult.NewValue;
                            _IsDataOk = true;
                            break;
                        case "App3DownloadUrl":
                            if(aModel.IsSkipNull)
                            {
                                if(String.IsNullOrEmpty(((JW_SeniorIosMultiSupremacy)aData).App3DownloadUrl))
                                {
                                    continue;
                                }
                            }

                            if(_AppLibRelation != null)
                            {
                                if(_AppLibRelation.Find(p => p.ColumnName.Equals(AppLibRelationColumn.App3DownloadUrl)) != null)
                                {
                                    continue;
                                }
                            }
                            Editor.Domain.Common.WordEditResult _App3DownloadUrlResult = WordEditHelper.WordEditInsertHttp(((JW_SeniorIosMultiSupremacy)aData).App3DownloadUrl,
                                aModel.InsertString, aModel.Post);
                            if(!_App3DownloadUrlResult.Result)
                            {
                                continue;
                            }
                            ((JW_SeniorIosMultiSupremacy)aData).App3DownloadUrl = _App3DownloadUrlResult.NewValue;
                            _IsDataOk = true;
                            break;
                        case "ShowUrl":
                            if(aModel.IsSkipNull)
                            {
                                if(String.IsNullOrEmpty(((JW_SeniorIosMultiSupremacy)aData).ShowUrl))
                                {
                                    continue;
                                }
                            }
                            // ShowUrl uses the plain insert, unlike the other link fields.
                            Editor.Domain.Common.WordEditResult _ShowUrlResult = WordEditHelper.WordEditInsert(((JW_SeniorIosMultiSupremacy)aData).ShowUrl,
                                aModel.InsertString, aModel.Post);
                            if(!_ShowUrlResult.Result)
                            {
                                continue;
                            }
                            ((JW_SeniorIosMultiSupremacy)aData).ShowUrl = _ShowUrlResult.NewValue;
                            _IsDataOk = true;
                            break;
                        case "TargetUrl":
                            if(aModel.IsSkipNull)
                            {
                                if(String.IsNullOrEmpty(((JW_SeniorIosMultiSupremacy)aData).TargetUrl))
                                {
                                    continue;
                                }
                            }
                            // TargetUrl can be changed here in memory. Whether it is stored
                            // depends on the caller's column list.
                            Editor.Domain.Common.WordEditResult _TargetUrlResult = WordEditHelper.WordEditInsertHttp(((JW_SeniorIosMultiSupremacy)aData).TargetUrl,
                                aModel.InsertString, aModel.Post);
                            if(!_TargetUrlResult.Result)
                            {
                                continue;
                            }
                            ((JW_SeniorIosMultiSupremacy)aData).TargetUrl = _TargetUrlResult.NewValue;
                            _IsDataOk = true;
                            break;
                    }
                }

            }
            catch(Exception ex)
            {
                // The error is logged and not thrown. Fields edited before the failure keep their
                // new values, and the return value still reports them.
                ConsoleHelper.Error(ex);

            }
            // Returns false when no selected column was changed, including when the JSON parse
            // fails before any field is reached.
            return _IsDataOk;

        }
        #endregion

        #region 文字删除操作
        /// <summary>
        /// 文字删除方法
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, WordDeleteEditModel aData)
        {
            //获得配置
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus =
                new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();

            try
            {
             
                // A cancel before the loop returns before any record is read or changed.
                if(aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                List<String> _UpdateColumns = new List<String>() { CommonField.UpdateTime, CommonField.UpdateResult, CommonField.Status};
                // Only the fixed bookkeeping columns plus the selected columns are sent to the
                // grid update.
                _UpdateColumns.AddRange(aData.Coloums);

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // The deletion uses the same chunking as insertion, one parallel body per chunk of
                // EditorConfig.TaskCount ids.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount),
                    _Uuids =>
                    {
                        foreach (Int64 _Uuid in _Uuids)
                        {
                            if(aComm.IsCancel)
                            {
                                // This ends only the current chunk. The rollback after the loop
                                // undoes what other chunks already wrote.
                                return;
                            }
                            //获得对应得信息，并执行插入
                            JW_SeniorIosMultiSupremacy _Model = S_JW_SeniorIosMultiSupremacyAgent.GetIdx((UInt32)_Uuid);
                            List<String> _RecordColumns = new List<String>(_UpdateColumns);

                            //对特殊值应用进行修改
                            _RecordColumns.Remove("ResultCode");
                            // These result and status id columns are never written by a text edit.
                            _RecordColumns.Remove("StatusInfoID");
                            _RecordColumns.Remove("ResultInfoID");
                            if (aData.NeedBackup)
                            {
                                // With backup on, only records whose tree edit status has the
                                // TargetUrl flag set are written. Other records are still counted
                                // and their tree status is updated.
                                if (_TreeStatus.GetTreeEditStatus<JW_SeniorIosMultiSupremacy>(_Model, true).TargetUrl)
                                {
                                    // TargetUrl is kept out of the stored columns on this path.
                                    _RecordColumns.Remove("TargetUrl");
                                    if (!ApplyWordEdit((MSeniorIosMultiSupremacy)_Model, aData))
                                    {
                                        // If nothing changed, the SDK check columns are kept as
                                        // stored. Their removal applies to this record only.
                                        _RecordColumns.Remove("IsSdkOk");
                                        _RecordColumns.Remove("SdkResult");
                                    }
                                    _GridAgent.Update(_Model, aData.ShowColumns, _RecordColumns);
                                }
                            }
                            else
                            {
                                if (!ApplyWordEdit((MSeniorIosMultiSupremacy)_Model, aData))
                                {
                                    _RecordColumns.Remove("IsSdkOk");
                                    _RecordColumns.Remove("SdkResult");
                                }
                                _GridAgent.Update(_Model, aData.ShowColumns, _RecordColumns);
                            }
                            _TreeStatus.UpdateTreeEditStatus(_Model);
                            _TaskCurrentCount++;
                            // Progress shows the Title after the deletion is applied.
                            aComm.SetProcess(_TaskCurrentCount, _TaskTotalCount, _Model.Title);
                        }
                    });

                // A cancel during the loop rolls back the whole batch.
                if(aComm.IsCancel)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                if(!_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The order is database, then the grid index (backup only, since only that path
                // fills it), then the tree status.
                _DBHelper.Commit();
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch(Exception ex)
            {
                // Any exception from a worker, surfaced by Parallel.ForEach, rolls back every
                // record in the batch.
                _DBHelper.Rollback();
                ConsoleHelper.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every exit path, including the early cancel return.
                _DBHelper.ReleaseWriter();

            }

        }
        #endregion

     // 上述注释为替换处理使用禁止删除  CommonResult_End
#endregion
    }
}
