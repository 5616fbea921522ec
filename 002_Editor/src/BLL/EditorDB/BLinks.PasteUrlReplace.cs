using App.Logging;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.BLL;
using Editor.BLL.Factory;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;


namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 表对象BLL
    /// </summary>
    public partial class BLinks
    {
        /// <summary>
        /// 从父复制对象(快速)_最大优化
        /// </summary>
        /// <param name="aTargetKey">目标项目</param>
        /// <param name="aSourceKey">源项目</param>
        /// <param name="aGridAgent">GridIndex数据更改代理</param>
        /// <param name="aTreeStatus">TreeIndex数据更改代理</param>
        /// <param name="aOldGroupUUID">旧的分组标识</param>
        /// <param name="aNewPlanUUID">新的计划标识-关联Plan主键</param>
        /// <param name="aNewPlanID">新的计划编号-参考Plan.ID</param>
        /// <param name="aNewGroupUUID">新的分组标识-关联Group主键</param>
        /// <param name="aNewGroupID">新的分组标识-Group.ID</param>
        /// <returns>成功失败</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID,
            long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel) { return false; }

              

                // Both names are built from the target project key with selectors 1 and 2 and are
                // passed to UpdateTrackPara for every copied row.
                string TXL_Data = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key, 1);
                string TXL_Info = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key, 2);

                List<string> Cols = new List<string>() { "URL1", "URL2", "URL3", "URL4", "URL5", "URL6", "URL7", "URL8", "URL9", "URL10" };

                // Reads come from the source project connection and inserts go to the target
                // connection, so the two projects can be different databases.
                DBHelper mSourceDBAgent = new DBHelper(aSourceKey);
                DBHelper mTargetDBAgent = new DBHelper(aTargetKey);

                ConcurrentDictionary<long, long> mValidParent = new ConcurrentDictionary<long, long>();


                // One insert command is prepared and reused; SetParameter rebinds it for each row,
                // so per-row cost is only the binding and the execute.
                DbCommand mInsertCommand = linkDal.GetInsertCommand(mTargetDBAgent.Conn);

                List<SqlWhere> Wheres1 = new List<SqlWhere>();
                SqlWhere w1 = linkDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLinks.GroupUUID, aOldGroupUUID);
                Wheres1.Add(w1);

                using (DbCommand mSelectCommand = linkDal.GetSelectCommand(mSourceDBAgent.Conn, Wheres1, null, null))
                {
                    using (DbDataReader mReader = linkDal.ExecuteReader(mSelectCommand))
                    {
                        if (mReader != null)
                        {
                            while (mReader.Read())
                            {
                                // Cancellation is checked before each row; rows already inserted
                                // stay inserted, because this method opens no transaction of its
                                // own.
                                if (aComm.IsCancel) { return false; }

                                MLinks mModel = new MLinks();
                                ReaderToModel(mReader, mModel, null);

                                // Group and plan keys are replaced with the new ones before
                                // validation and insert, so the copy belongs to the new group and
                                // plan.
                                mModel.GroupID = aNewGroupID;
                                mModel.GroupUUID = aNewGroupUUID;
                                mModel.PlanID = aNewPlanID;
                                mModel.PlanUUID = aNewPlanUUID;

                                // The source status is kept here and is replaced after validation
                                // further down.
                                string mLocalStatus = mModel.LocalStatus;


                                // Defaults are applied before validation so ToValid sees the
                                // record as it will be written to the target project.
                                SetAddDefault(aTargetKey, mModel);

                                List<string> _Cols = new List<string>() { "URL1", "URL2", "URL3", "URL4", "URL5", "URL6", "URL7", "URL8", "URL9", "URL10" };
                                List<ValidResult> mValidations = ToValid(aTargetKey, mModel);
                                List<LocalStatusModel> aTemp = new List<LocalStatusModel>(); 
                                if (mValidations !=null && mValidations.Count > 0)
                                {
                                    foreach (var mTemp in mValidations)
                                    {
                                        LocalStatusModel v = new LocalStatusModel();
                                        v.ColumnName = mTemp.ColumnName;
                                        v.ErrorCode = mTemp.ErrorCode;
                                        aTemp.Add(v);
                                    }
                                }

                                List<LocalStatusModel> mLocalStatusModel = JsonHelper.Deserialize<List<LocalStatusModel>>(mModel.LocalStatus);
                                if (aTemp != null && aTemp.Count > 0)
                                {
                                    if (mLocalStatusModel == null) { mLocalStatusModel = new List<LocalStatusModel>(); }
                                    else
                                    {
                                        // Earlier entries for URL1 to URL10 are dropped before the
                                        // fresh results are added, so each URL column keeps only
                                        // its new validation state and entries for other columns
                                        // stay as they were.
                                        mLocalStatusModel.RemoveAll((LocalStatusModel x) => { return _Cols.Contains(x.ColumnName); });
                                    }
                                    mLocalStatusModel.AddRange(aTemp);
                                }
                                else
                                {
                                    //删除
                                    if (mLocalStatusModel != null)
                                    {
                                        // With no new validation results, stale URL entries are
                                        // still removed, so a copied record carries no errors that
                                        // belonged to the source project.
                                        mLocalStatusModel.RemoveAll((LocalStatusModel x) => { return _Cols.Contains(x.ColumnName); });
                                    }

                                }
                                // An empty list is stored as an empty string rather than as
                                // serialized "[]", so records with no status entries all share one
                                // stored form.
                                if (mLocalStatusModel == null || mLocalStatusModel.Count == 0) { mLocalStatus = ""; }
                                else { mLocalStatus = JsonHelper.SerializeObject(mLocalStatusModel); }

                                mModel.LocalStatus = mLocalStatus;

                                UpdateTrackPara(aTargetKey, mModel, Cols, TXL_Data, TXL_Info);

                                linkDal.SetParameter(mInsertCommand, mModel);
                                linkDal.ExecuteNonQuery(mInsertCommand);

                                // Grid and tree agents only collect changes here; the caller owns
                                // committing them.
                                aGridAgent.Add(EDataType.Links, aNewGroupUUID, mModel.UUID);
                                aTreeStatus.Add(EDataType.Links, aNewGroupUUID);

                                // Only the new group ever goes in, so the dictionary holds at most
                                // one key, and the duplicate check runs once after all rows
                                // instead of once per row.
                                mValidParent[aNewGroupUUID] = aNewGroupUUID;//父对象置重复检查
                            }
                        }
                    }
                }
                // A cancel that arrives during the last read still skips the lengthy duplicate
                // check.
                if (aComm.IsCancel) { return false; }
                // The duplicate check runs only after the reader loop ends and only if at least
                // one row was inserted; a group with no rows skips it.
                if (EditorConfig.IgnoreRepeatCheck == 0 && mValidParent.Count > 0)
                {
                    //时间较长
                    RepeatValid(mTargetDBAgent.Conn, mValidParent.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                // Every error is logged and reported as false; the caller cannot tell a failure
                // from a cancel.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

#if LINKS_OTHER_COLUMNS
        // MLinks.Name_UUID is only the UUID column's name and URL1-URL10 are JW_Links' Url1-Url10; what no part holds is the
        // label columns 标签一/标签二, URLEditModel.GroupUUID/GroupID/PlanUUID/PlanID and TXLEditFun/SetEditDefault/RepeatValidReal.
        /// <summary>
        /// 编辑文本
        /// </summary>
        /// <param name="aComm">取消操作</param>
        /// <param name="aKey">项目标识</param>
        /// <param name="aSelectedUuid">当前列表对象</param>
        /// <param name="aData">变更参数</param>
        /// <returns>操作结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, URLEditModel aData)
        {
            AdvEditResult _EditResult = new AdvEditResult();
            DBHelper _DBHelper = new DBHelper(aKey);
            // All chunks share this one transaction; it is committed only if every chunk finishes
            // and nothing is cancelled, otherwise it is rolled back as a whole.
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The label columns and URL1 are always written, whatever the caller selected; the
                // caller's columns are appended after them.
                List<string> _UpdateColumns = new List<string>() { "标签一", "标签二", "URL1" };
                if (aData.Coloums != null)
                {
                    _UpdateColumns.AddRange(aData.Coloums);
                }

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count; int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // The selection is split into chunks of EditorConfig.TaskCount ids, and each chunk
                // runs one IN query and one update command.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount),
                (List<long> aTempList) =>
                {
                    // Once any chunk has seen a cancel, chunks that start later return at once and
                    // the run ends in a rollback.
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { _TaskResult = false; return; }

                    using (DbCommand mUpdateCommand = linkDal.GetUpdateCommand(_DBHelper.Conn, _UpdateColumns))
                    {
                        List<SqlWhere> Wheres = new List<SqlWhere>();
                        SqlWhere w = linkDal.GetWhereIn(ESqlConnectionSign.None, MLinks.Name_UUID, aTempList.ToArray());
                        Wheres.Add(w);
                        using (DbCommand mSelectCommand = linkDal.GetSelectCommand(_DBHelper.Conn, Wheres))
                        {
                            using (DbDataReader mReader = linkDal.ExecuteReader(mSelectCommand))
                            {
                                if (mReader != null)
                                {
                                    while (mReader.Read())
                                    {
                                        if (aComm.IsCancel) { _TaskResult = false; return; }
                                        else { _TaskCurrentCount = _TaskCurrentCount + 1; }

                                        MLinks mModel = new MLinks();
                                        ReaderToModel(mReader, mModel, null);

                                        var tmp = URLEditFun(mModel, aData);
                                        // Records where no selected URL changed are neither
                                        // written nor counted toward the tree status.
                                        if (!tmp) { continue; }

                                        // Edited records are moved to the group and plan given in
                                        // the edit data.
                                        mModel.GroupUUID = aData.GroupUUID;
                                        mModel.GroupID = aData.GroupID;
                                        mModel.PlanUUID = aData.PlanUUID;
                                        mModel.PlanID = aData.PlanID;

                                        SetEditDefault(aKey, aData, mModel);

                                        List<string> mTXLNames = TXLEditFun(mModel, aData);
                                        // When label fields changed, all ten URL columns plus the
                                        // changed label columns are written for this record.
                                        if (mTXLNames != null && mTXLNames.Count > 0)
                                        {
                                            List<string> mTXLColumns = new List<string>() { "标签一", "标签二", "URL1", "URL2", "URL3", "URL4", "URL5", "URL6", "URL7", "URL8", "URL9", "URL10" };
                                            mTXLColumns.AddRange(mTXLNames);
                                            using (DbCommand mTXLCommand = linkDal.GetUpdateCommand(_DBHelper.Conn, mTXLColumns))
                                            {
                                                linkDal.SetParameter(mTXLCommand, mModel, mTXLColumns.ToArray());
                                                linkDal.ExecuteNonQuery(mTXLCommand);
                                            }
                                        }
                                        else
                                        {
                                            linkDal.SetParameter(mUpdateCommand, mModel, _UpdateColumns.ToArray());
                                            linkDal.ExecuteNonQuery(mUpdateCommand);
                                        }
                                        _TreeStatus.Add(EDataType.Links, mModel.GroupUUID);

                                        if (aData.IsRepeatCheck)
                                        {
                                            //主动执行
                                            //但不能太多，否则很慢,20次无感
                                            //当修改的对象大于20就不自动了,交给后续的重复性检查
                                            if (aTempList.Count < 20)
                                            {
                                                //不可以混用Dbcontext
                                                RepeatValidReal(aKey, new List<MLinks>() { mModel });
                                            }
                                        }

                                        // Above 300 records, progress is reported and the worker
                                        // sleeps only every MaxTempCommitCount records. For
                                        // example, with a count of 100, 1000 records give ten
                                        // reports.
                                        if (_TaskTotalCount > 300)
                                        {
                                            if (_TaskCurrentCount % EditorConfig.MaxTempCommitCount == 0)
                                            {
                                                if ((aKey.Option == 2 || aKey.Option == 3) && EditorConfig.IsQd)
                                                {
                                                    // Progress is a percentage of the full selection,
                                                    // for example 150 of 600 gives 25.
                                                    double mPer = 1.0 * _TaskCurrentCount / _TaskTotalCount;
                                                    aComm.Progress(
                                                        (int)(mPer * 100),
                                                        string.Format("正在修改【{0}】 {1}/{2}", EditorLang.GetDataTypeAlias(EDataType.Jump), _TaskCurrentCount, _TaskTotalCount));
                                                }
                                                // The pause gives other SQLite users a chance at the
                                                // database during long batches.
                                                Thread.Sleep(EditorConfig.SQLiteSleep);
                                            }
                                        }
                                        else
                                        {
                                            // Up to 300 records, progress is reported for every
                                            // record with no pause.
                                            if ((aKey.Option == 2 || aKey.Option == 3) && EditorConfig.IsQd)
                                            {
                                                double mPer = 1.0 * _TaskCurrentCount / _TaskTotalCount;
                                                aComm.Progress(
                                                    (int)(mPer * 100),
                                                    string.Format("正在修改【{0}】 {1}/{2}", EditorLang.GetDataTypeAlias(EDataType.Jump), _TaskCurrentCount, _TaskTotalCount));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                );

                // A cancel after the loop still rolls back everything, including chunks that
                // finished.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                _DBHelper.Commit();
                // Tree status is committed only after the database commit, so it never points at
                // changes that were rolled back.
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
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
                // The writer is released on every path, including the early cancel return and
                // after errors.
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// 标签编辑
        /// </summary>
        /// <param name="aSource">原对象</param>
        /// <param name="aModel">变更参数</param>
        /// <returns>成功否</returns>
        /// <remarks>
        /// 1：替换
        /// 2：替换（匹配一致）
        /// 3：前插
        /// 4：后插
        /// 5：清除
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool URLEditFun(MLinks aSource, URLEditModel aModel)
        {
            // Returns true if at least one selected URL column was changed, which tells the caller
            // whether the record needs writing.
            bool mResult = false;

            try
            {
                // Column names must match "URL1" to "URL10" exactly; any other name in the list is
                // ignored.
                foreach (var item in aModel.Coloums)
                {
                    if (item == "URL1")
                    {
                        // With IsSkipNull set, empty or null URLs are left untouched instead of
                        // being passed to the edit helper.
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url1)) { continue; }

                        URLEditResult mUpValue = URLEditHelper.URLEditHttp(aSource.Url1, aModel);
                        // A helper result of false means the column was not changed, and the next
                        // column is tried.
                        if (mUpValue.Result == false) { continue; }

                        aSource.Url1 = mUpValue.NewValue;
                        mResult = true;
                    }
                    else if (item == "URL2")
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url2)) { continue; }

                        URLEditResult mUpValue = URLEditHelper.URLEditHttp(aSource.Url2, aModel);
                        if (mUpValue.Result == false) { continue; }

                        aSource.Url2 = mUpValue.NewValue;
                        mResult = true;
                    }
                    else if (item == "URL3")
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url3)) { continue; }

                        URLEditResult mUpValue = URLEditHelper.URLEditHttp(aSource.Url3, aModel);
                        if (mUpValue.Result == false) { continue; }

                        aSource.Url3 = mUpValue.NewValue;
                        mResult = true;
                    }
                    else if (item == "URL4")
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url4)) { continue; }

                        URLEditResult mUpValue = URLEditHelper.URLEditHttp(aSource.Url4, aModel);
                        if (mUpValue.Result == false) { continue; }

                        aSource.Url4 = mUpValue.NewValue;
                        mResult = true;
                    }
                    else if (item == "URL5")
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url5)) { continue; }

                        URLEditResult mUpValue = URLEditHelper.URLEditHttp(aSource.Url5, aModel);
                        if (mUpValue.Result == false) { continue; }

                        aSource.Url5 = mUpValue.NewValue;
                        mResult = true;
                    }
                    else if (item == "URL6")
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url6)) { continue; }

                        URLEditResult mUpValue = URLEditHelper.URLEditHttp(aSource.Url6, aModel);
                        if (mUpValue.Result == false) { continue; }

                        aSource.Url6 = mUpValue.NewValue;
                        mResult = true;
                    }
                    else if (item == "URL7")
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url7)) { continue; }

                        URLEditResult mUpValue = URLEditHelper.URLEditHttp(aSource.Url7, aModel);
                        if (mUpValue.Result == false) { continue; }

                        aSource.Url7 = mUpValue.NewValue;
                        mResult = true;
                    }
                    else if (item == "URL8")
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url8)) { continue; }

                        URLEditResult mUpValue = URLEditHelper.URLEditHttp(aSource.Url8, aModel);
                        if (mUpValue.Result == false) { continue; }

                        aSource.Url8 = mUpValue.NewValue;
                        mResult = true;
                    }
                    else if (item == "URL9")
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url9)) { continue; }

                        URLEditResult mUpValue = URLEditHelper.URLEditHttp(aSource.Url9, aModel);
                        if (mUpValue.Result == false) { continue; }

                        aSource.Url9 = mUpValue.NewValue;
                        mResult = true;
                    }
                    else if (item == "URL10")
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url10)) { continue; }

                        URLEditResult mUpValue = URLEditHelper.URLEditHttp(aSource.Url10, aModel);
                        if (mUpValue.Result)
                        {
                            aSource.Url10 = mUpValue.NewValue;
                            mResult = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error stops the remaining columns, but edits already made to the record are
                // kept and still reported through the return value.
                LogContext.GetLogger().Print.Error(ex);
            }

            return mResult;
        }

#if LINKS_OTHER_COLUMNS
        // Another product's names (EWordReplaceOpt.Text/Begin, MLinks.Name_*, its helpers): the replace runs in BLinks.Word.
        /// <summary>
        /// 替换文本
        /// </summary>
        /// <param name="aComm">取消操作</param>
        /// <param name="aKey">项目标识</param>
        /// <param name="aSelectedUuid">当前列表对象</param>
        /// <param name="aData">变更参数</param>
        /// <returns>操作结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordReplaceEditModel aData)
        {
            AdvEditResult _EditResult = new AdvEditResult();
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                List<string> _UpdateColumns = new List<string>() { "标签一", "标签二", "URL1" };

                // Columns that need a duplicate check, or a backup run, also write the row index
                // column so the backup stamp and recheck data are saved.
                bool _NeedRepeat = NeedRepeat(aData.Coloums);
                if (_NeedRepeat || aData.NeedBackup) { _UpdateColumns.Add("行号"); }

                _UpdateColumns.AddRange(aData.Coloums);

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                Regex _Regex = null;
                // The find string is escaped in the Text, Begin and End modes, so it matches
                // literally. In the Reg mode it is used as a regular expression.
                string mFindStr = aData.ROpt == EWordReplaceOpt.Reg ? aData.FindString : Regex.Escape(aData.FindString); ;
                RegexOptions mOption = RegexOptions.IgnoreCase;
                switch (aData.ROpt)
                {
                    // Text mode matches case-sensitively; the other modes without their own option
                    // ignore case.
                    case EWordReplaceOpt.Text: { mOption = RegexOptions.None; break; }
                    // Begin anchors the match at the start of the value and requires a word
                    // boundary after it, for example "ab" matches "ab cd" but not "abc".
                    case EWordReplaceOpt.Begin: { mFindStr = "^" + mFindStr + @"\b"; break; }
                    // End anchors the match at the end of the value and requires a word boundary
                    // before it, with case-sensitive matching.
                    case EWordReplaceOpt.End: { mOption = RegexOptions.None; mFindStr = @"\b" + mFindStr + "$"; break; }
                    case EWordReplaceOpt.Reg: { mOption = RegexOptions.IgnoreCase; break; }
                }

                // One compiled Regex is shared by all parallel chunks.
                _Regex = new Regex(mFindStr, mOption);

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count; int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount),
                (List<long> aTempList) =>
                {
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { _TaskResult = false; return; }

                    using (DbCommand mUpdateCommand = linkDal.GetUpdateCommand(_DBHelper.Conn, _UpdateColumns))
                    {
                        List<SqlWhere> Wheres = new List<SqlWhere>();
                        SqlWhere w = linkDal.GetWhereIn(ESqlConnectionSign.None, MLinks.Name_UUID, aTempList.ToArray());
                        Wheres.Add(w);
                        using (DbCommand mSelectCommand = linkDal.GetSelectCommand(_DBHelper.Conn, Wheres))
                        {
                            using (DbDataReader mReader = linkDal.ExecuteReader(mSelectCommand))
                            {
                                if (mReader != null)
                                {
                                    while (mReader.Read())
                                    {
                                        if (aComm.IsCancel) { _TaskResult = false; return; }
                                        else { _TaskCurrentCount = _TaskCurrentCount + 1; }

                                        MLinks mModel = new MLinks();
                                        ReaderToModel(mReader, mModel, null);

                                        var tmp = WordReplaceFun(mModel, aData, _Regex);
                                        if (!tmp) { continue; }

                                        // Edit defaults are set only after a change was made, so
                                        // unchanged records keep their original values.
                                        SetEditDefault(aKey, aData, mModel);

                                        if (_NeedRepeat)
                                        {
                                            // Records touching duplicate-checked columns are
                                            // revalidated before the write, so the stored status
                                            // matches the new text.
                                            ValidImport(mModel, aKey);
                                        }

                                        if (aData.NeedBackup)
                                        {
                                            // The backup stamp is the local time at write time, as
                                            // text, in the row index column.
                                            mModel.RowIndexBeta = DateTime.Now.ToString();
                                        }

                                        linkDal.SetParameter(mUpdateCommand, mModel, _UpdateColumns.ToArray());
                                        linkDal.ExecuteNonQuery(mUpdateCommand);
                                        _TreeStatus.Add(EDataType.Links, mModel.GroupUUID);

                                        // Only duplicate or backup runs record changed groups, and
                                        // only those groups get the bulk duplicate check below.
                                        if (_NeedRepeat || aData.NeedBackup)
                                        {
                                            _GridAgent.Add(EDataType.Links, mModel.GroupUUID, mModel.UUID);

                                            // TryAdd keeps one entry per group however many of its
                                            // records changed.
                                            _ParentDic.TryAdd(mModel.GroupUUID, mModel.GroupUUID);
                                        }

                                        if (aData.IsRepeatCheck)
                                        {
                                            //主动执行
                                            RepeatValidReal(aKey, new List<MLinks>() { mModel });
                                        }

                                        if (_TaskTotalCount > 300)
                                        {
                                            if (_TaskCurrentCount % EditorConfig.MaxTempCommitCount == 0)
                                            {
                                                // Here progress is also reported and logged when
                                                // EditorConfig.IsLog is set, in any project option.
                                                if (((aKey.Option == 2 || aKey.Option == 3) && EditorConfig.IsQd)
                                                    || EditorConfig.IsLog)
                                                {
                                                    double mPer = 1.0 * _TaskCurrentCount / _TaskTotalCount;
                                                    aComm.Progress(
                                                        (int)(mPer * 100),
                                                        string.Format("正在替换【{0}】 {1}/{2}", EditorLang.GetDataTypeAlias(EDataType.Jump), _TaskCurrentCount, _TaskTotalCount));
                                                    ULog.WriteLine(string.Format("正在替换【{0}】 {1}/{2}", EditorLang.GetDataTypeAlias(EDataType.Jump), _TaskCurrentCount, _TaskTotalCount));
                                                }
                                                Thread.Sleep(EditorConfig.SQLiteSleep);
                                            }
                                        }
                                        else
                                        {
                                            if (((aKey.Option == 2 || aKey.Option == 3) && EditorConfig.IsQd)
                                                || EditorConfig.IsLog)
                                            {
                                                double mPer = 1.0 * _TaskCurrentCount / _TaskTotalCount;
                                                aComm.Progress(
                                                    (int)(mPer * 100),
                                                    string.Format("正在替换【{0}】 {1}/{2}", EditorLang.GetDataTypeAlias(EDataType.Jump), _TaskCurrentCount, _TaskTotalCount));
                                                ULog.WriteLine(string.Format("正在替换【{0}】 {1}/{2}", EditorLang.GetDataTypeAlias(EDataType.Jump), _TaskCurrentCount, _TaskTotalCount));

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                );

                // The bulk duplicate check runs inside the open transaction, before commit, so a
                // cancel that follows it still rolls its results back.
                if (_NeedRepeat || aData.NeedBackup)
                {
                    if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                    {
                        //时间较长
                        RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                    }
                }

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                _DBHelper.Commit();
                // Grid changes are committed only for backup runs, even though duplicate-check
                // runs also collect them.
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
    }
}
