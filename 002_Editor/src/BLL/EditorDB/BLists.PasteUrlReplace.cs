using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.Basic;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Text.RegularExpressions;


namespace Editor.BLL.EditorDB
{
    public partial class BLists
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste_Copy_DiffKey(
        TaskCommand aComm,
        DBKey aTargetKey,
        DBKey aSourceKey,
        GridIndexFactory aGridAgent,
        TreeEditStatusFactory aTreeStatus,
        long aOldGroupUUID,
        long aNewPlanUUID,
        long aNewPlanID,
        long aNewGroupUUID,
        long aNewGroupID)
        {
            DBHelper dbSource = null;
            DBHelper dbTarget = null;
            DbCommand insertCommand = null;
            try
            {
                if (aComm.IsCancel)
                    return false;
                // The target key is formatted twice with the same template, with 1 and then 2 as
                // the second argument. The two results are passed to UpdateTrackPara together with
                // the six Url column names.
                string aXLUUID = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key, 1);
                string aXLArea = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key, 2);
                List<string> aSourceCols = new List<string>()
                {
                  "Url1",
                  "Url2",
                  "Url3",
                  "Url4",
                  "Url5",
                  "Url6"
                };
           
                dbSource = new DBHelper(aSourceKey);
                dbTarget = new DBHelper(aTargetKey);
                ConcurrentDictionary<long,long> plandict= new ConcurrentDictionary<long, long>();
                // One insert command is built against the target connection and reused for every
                // row. SetParameter rebinds its values each time.
                insertCommand = listsDal.GetInsertCommand(dbTarget.Conn);
                List<SqlWhere> sqlWheres = new List<SqlWhere>();
                // Only rows whose GroupUUID equals the old group are read from the source
                // database.
                SqlWhere whereEqual = listsDal.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", aOldGroupUUID);
                sqlWheres.Add(whereEqual);
                using (DbCommand command = listsDal.GetSelectCommand(dbSource.Conn, sqlWheres, (List<SqlSort>) null, (List<SqlGroup>) null, Array.Empty<SqlColumn>()))
                {
                    using (DbDataReader reader = ((IBasic) listsDal).ExecuteReader(command))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                if (aComm.IsCancel)
                                    return false;
                                MLists aModel = new MLists();
                                ReaderToModel(reader, aModel, null);
                                aModel.GroupID = aNewGroupID;
                                aModel.GroupUUID = aNewGroupUUID;
                                aModel.PlanID = aNewPlanID;
                                aModel.PlanUUID = aNewPlanUUID;
                                // Runs after the plan and group fields are overwritten and before
                                // ToValid, so validation sees the row with its new owner and
                                // filled defaults.
                                BLists.SetAddDefault(aTargetKey, aModel);
                                List<string> cols = new List<string>()
                                {
                                    "Url1",
                                    "Url2",
                                    "Url3",
                                    "Url4",
                                    "Url5",
                                    "Url6"
                                };
                                List<ValidResult> aValidResult = BLists.ToValid(aTargetKey, aModel);
                                List<LocalStatusModel> lSMS1 = new List<LocalStatusModel>();
                                if (aValidResult != null && aValidResult.Count > 0)
                                {
                                    foreach (ValidResult validResult in aValidResult)
                                    {
                                        LocalStatusModel localStatusModel = new LocalStatusModel();
                                        localStatusModel.ColumnName = validResult.ColumnName;
                                        localStatusModel.ErrorCode = validResult.ErrorCode;
                                        lSMS1.Add(localStatusModel);
                                    }
                                }
                                // The stored status JSON is read back so its other entries
                                // survive. If it is null or empty, the null checks below treat the
                                // row as having no prior statuses.
                                List<LocalStatusModel> lSMS2 = JsonHelper.Deserialize<List<LocalStatusModel>>(aModel.LocalStatus);
                                if (lSMS1 != null && lSMS1.Count > 0)
                                {
                                    if (lSMS2 == null)
                                        lSMS2 = new List<LocalStatusModel>();
                                    else
                                        lSMS2.RemoveAll((Predicate<LocalStatusModel>) (s =>
                                        {
                                            // Clears the old statuses for AIArea,
                                            // DataQualityDegree and 拼写检查. The fresh validation
                                            // results added just below may bring them back. Every
                                            // other stored status is carried over from the source
                                            // row unchanged.
                                            if (!s.ColumnName.Equals("AIArea") && !s.ColumnName.Equals("DataQualityDegree"))
                                                return s.ColumnName.Equals("拼写检查");
                                            return true;
                                        }));
                                    lSMS2.AddRange((IEnumerable<LocalStatusModel>) lSMS1);
                                }
                                else if (lSMS2 != null)
                                    lSMS2.RemoveAll((Predicate<LocalStatusModel>) (s =>
                                    {
                                        if (!s.ColumnName.Equals("AIArea") && !s.ColumnName.Equals("DataQualityDegree"))
                                            return s.ColumnName.Equals("拼写检查");
                                        return true;
                                    }));
                                // An empty status list is written as an empty string rather than
                                // as an empty JSON array.
                                if (lSMS2 == null || lSMS2.Count == 0)
                                    aModel.LocalStatus = "";
                                else
                                    aModel.LocalStatus = JsonHelper.SerializeObject((object) lSMS2);
                                BLists.UpdateTrackPara(aTargetKey, aModel, aSourceCols, aXLUUID, aXLArea);
                                listsDal.SetParameter(insertCommand, aModel);
                                ((IBasic) BLists.listsDal).ExecuteNonQuery(insertCommand);
                                
                                //gridview添加
                                aGridAgent.Add(EDataType.Lists, aNewGroupUUID, aModel.UUID);
                                //Tree
                                aTreeStatus.Add(EDataType.Lists, aNewGroupUUID);
                                // Keyed by the new group UUID, so however many rows are copied the
                                // dictionary ends up with at most one entry. It stays empty when
                                // the source group has no rows.
                                plandict[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }
                // A cancel seen here still returns false even though every row has already been
                // inserted.
                if (aComm.IsCancel)
                    return false;
                // The duplicate check runs once, after all inserts. It is skipped when
                // IgnoreRepeatCheck is not 0 or nothing was copied.
                if (EditorConfig.IgnoreRepeatCheck == 0 && plandict.Count > 0)
                    BLists.RepeatValid(dbTarget.Conn, plandict.Keys.ToList<long>());
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error((object) ex);
                return false;
            }
            finally
            {
                insertCommand?.Dispose();
                dbSource?.ReleaseWriter();
                dbTarget?.ReleaseWriter();
            }
        }
        
#if BLISTS_BASEM_UPDATE // URLEdit: another product's row update (BaseM, DBHelper.BasicUpdateValue, MLists.UpdateTime, ILists.GetByMLists); nothing calls it (UrlEditContext.EditListsByUrl in BLists.PasteEditWorkers is the lists' URL edit worker)
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, URLEditModel aData)
        {
            // The transaction is opened before the try, so an exception from BeginTransaction
            // skips the rollback and ReleaseWriter below.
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
                // These three columns are always written. Distinct() later removes any repeats if
                // the selected columns also name them.
                List<string> _UpdateColumns = new List<string>() {"UpdateTime", "LocalRowKey", "LocalStatus"};
                if (aData.Coloums != null)
                    _UpdateColumns.AddRange((IEnumerable<string>)aData.Coloums);
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // The selected UUIDs are split into chunks of EditorConfig.TaskCount and processed
                // in parallel. Each chunk reads through its own DBHelper but writes through the
                // shared _DBHelper, so all writes join one transaction.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid,
                        EditorConfig.TaskCount),
                    (Action<List<long>>)(aTask =>
                {
                    // _TaskResult is shared by all chunks. Once any chunk fails or sees a cancel,
                    // chunks not yet started return at once and running chunks stop at the next
                    // row.
                    if (aComm.IsCancel || !_TaskResult)
                        return;
                    DBHelper dbBasic = new DBHelper(aKey);
                    try
                    {
                        List<MLists> aUpdate = new List<MLists>();
                        foreach (long aUuid in aTask)
                        {
                            if (aComm.IsCancel || !_TaskResult)
                                break;
                            MLists mlists = BLists.listsDal.GetByMLists(dbBasic.Conn, aUuid);
                            if (mlists != null)
                            {
                                // Rows where no column changed are neither re-validated nor
                                // written back.
                                if (URLEditFun(mlists, aData))
                                {
                                    BLists.SetAddDefault(aKey, mlists);
                                    List<ValidResult> validResultList = BLists.ToValid(aKey, mlists);
                                    List<LocalStatusModel> lSMS1 = new List<LocalStatusModel>();
                                    if (validResultList != null && validResultList.Count > 0)
                                    {
                                        foreach (ValidResult validResult in validResultList)
                                        {
                                            LocalStatusModel localStatusModel = new LocalStatusModel();
                                            localStatusModel.ColumnName = validResult.ColumnName;
                                            localStatusModel.ErrorCode = validResult.ErrorCode;
                                            lSMS1.Add(localStatusModel);
                                        }
                                    }
                                    List<LocalStatusModel> lSMS2 = JsonHelper.Deserialize<List<LocalStatusModel>>(mlists.LocalStatus);
                                    if (lSMS1 != null && lSMS1.Count > 0)
                                    {
                                        if (lSMS2 == null)
                                            lSMS2 = new List<LocalStatusModel>();
                                        else
                                            lSMS2.RemoveAll((aData.Coloums.Contains("Url1") ? 
                                                (Predicate<LocalStatusModel>)(s => s.ColumnName == "Url1") : 
                                                (Predicate<LocalStatusModel>)(s => s.ColumnName == "Url4")));
                                        lSMS2.AddRange((IEnumerable<LocalStatusModel>)lSMS1);
                                    }
                                    else if (lSMS2 != null)
                                        lSMS2.RemoveAll((aData.Coloums.Contains("Url1") ? (Predicate<LocalStatusModel>)(s => s.ColumnName == "Url1")
                                            : (Predicate<LocalStatusModel>)(s => s.ColumnName == "Url4")));
                                    if (lSMS2 == null || lSMS2.Count == 0)
                                        mlists.LocalStatus = "";
                                    else
                                        mlists.LocalStatus = JsonHelper.SerializeObject((object)lSMS2);
                                    aUpdate.Add(mlists);
                                }
                            }
                        }
                        // A cancel inside a chunk is turned into a failure so the outer code rolls
                        // back everything, including chunks that already wrote.
                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                        }
                        else
                        {
                            if (aUpdate.Count <= 0)
                                return;
                            // A false from any chunk clears the shared flag. Rows are written in batches
                            // of 500, and only the distinct columns in _UpdateColumns are set.
                            if (!_DBHelper.BasicUpdateValue<MLists>((BaseM)new MLists()
                            {
                                UpdateTime = _UpdateTime
                            }, null, _UpdateColumns.Distinct().ToList<string>(), aUpdate, 500))
                                _TaskResult = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        _TaskResult = false;
                        LogContext.GetLogger().Print.Error((object)ex);
                    }
                    finally
                    {
                        // Each chunk releases its own helper whether it succeeded or threw.
                        dbBasic.ReleaseWriter();
                    }
                }));
                // Rollback covers every chunk's writes because they all went through _DBHelper's
                // transaction.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                // Tree status is committed only after the database commit succeeds, so it never
                // records edits that were rolled back.
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error((object)ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // Releases the shared writer on every path, including early returns and
                // exceptions.
                _DBHelper.ReleaseWriter();
            }
        }
#endif


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool URLEditFun(MLists aSource, URLEditModel aModel)
        {
            bool flag = false;
            try
            {
                // Returns true if at least one selected column was changed. On an exception the
                // error is logged and the edits already applied to aSource remain, with the flag
                // reflecting them.
                foreach (string coloum in aModel.Coloums)
                {
                    switch (coloum)
                    {
                        case "Url1":
                            // With IsSkipNull set, null or empty values are left alone. Otherwise
                            // they are passed to URLEditHttp too.
                            if (!aModel.IsSkipNull || !string.IsNullOrEmpty(aSource.Url1))
                            {
                                URLEditResult uRLEditResult4 = URLEditHelper.URLEditHttp(aSource.Url1, aModel);
                                if (uRLEditResult4.Result)
                                {
                                    aSource.Url1 = uRLEditResult4.NewValue;
                                    flag = true;
                                }
                            }
                            break;
                        case "Url2":
                        {
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url2))
                            {
                                break;
                            }
                            URLEditResult uRLEditResult2 = URLEditHelper.URLEditHttp(aSource.Url2, aModel);
                            if (!uRLEditResult2.Result)
                            {
                                break;
                            }
                            aSource.Url2 = uRLEditResult2.NewValue;
                            flag = true;
                            break;
                        }
                        case "Url3":
                        {
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url3))
                            {
                                break;
                            }
                            URLEditResult uRLEditResult6 = URLEditHelper.URLEditHttp(aSource.Url3, aModel);
                            if (!uRLEditResult6.Result)
                            {
                                break;
                            }
                            aSource.Url3 = uRLEditResult6.NewValue;
                            flag = true;
                            break;
                        }
                        case "Url4":
                        {
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url4))
                            {
                                break;
                            }
                            URLEditResult uRLEditResult3 = URLEditHelper.URLEditHttp(aSource.Url4, aModel);
                            if (!uRLEditResult3.Result)
                            {
                                break;
                            }
                            aSource.Url4 = uRLEditResult3.NewValue;
                            flag = true;
                            break;
                        }
                        case "Url5":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url5))
                            {
                                break;
                            }
                            else
                            {
                                URLEditResult uRLEditResult5 = URLEditHelper.URLEditHttp(aSource.Url5, aModel);
                                if (!uRLEditResult5.Result)
                                {
                                    break;
                                }
                                aSource.Url5 = uRLEditResult5.NewValue;
                                flag = true;
                            }
                            // continue inside the switch moves to the next column, the same as
                            // break does in the other cases.
                            continue;
                        case "Url6":
                        {
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url6))
                            {
                                break;
                            }
                            URLEditResult uRLEditResult = URLEditHelper.URLEditHttp(aSource.Url6, aModel);
                            if (!uRLEditResult.Result)
                            {
                                break;
                            }
                            aSource.Url6 = uRLEditResult.NewValue;
                            flag = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex) {
                LogContext.GetLogger().Print.Error((object)ex);
            }
            return flag;
        }
        
#if BLISTS_WORD_REPLACE_OPTS // WordReplace: another product's option set (EWordReplaceOpt 区分大小写/通配符/通配符且区分大小写/不区分大小写), MLists.GroupFrom/UpdateTime, BaseM and DBHelper.BasicUpdateValue, WordReplaceFun; no piece holds them, nothing calls it
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordReplaceEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                List<string> _UpdateColumns = new List<string>() { "UpdateTime", "LocalRowKey", "LocalStatus" };
                // Changing a column that NeedRepeat reports on, or asking for a backup, also
                // writes GroupFrom.
                bool _NeedRepeat = BLists.NeedRepeat(aData.Coloums);
                if (_NeedRepeat || aData.NeedBackup)
                    _UpdateColumns.Add("GroupFrom");
                _UpdateColumns.AddRange((IEnumerable<string>)aData.Coloums);
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                Regex _Regex = (Regex)null;
                string aRegex = aData.FindString;
                // IgnoreCase is the default for any option not listed below.
                RegexOptions aOptions = RegexOptions.IgnoreCase;
                switch (aData.ROpt)
                {
                    case EWordReplaceOpt.区分大小写:
                        aOptions = RegexOptions.None;
                        break;
                    case EWordReplaceOpt.通配符:
                        // FindString is used as a regex pattern as given. Wrapping it in word
                        // boundaries turns "cat" into \b(cat)\b, which matches "cat" but not
                        // "concat".
                        aRegex = "\\b(" + aRegex + ")\\b";
                        break;
                    case EWordReplaceOpt.通配符且区分大小写:
                        aOptions = RegexOptions.None;
                        aRegex = "\\b(" + aRegex + ")\\b";
                        break;
                    case EWordReplaceOpt.不区分大小写:
                        aOptions = RegexOptions.IgnoreCase;
                        break;
                }
                // One Regex instance is built and shared by all parallel chunks. Regex matching is
                // safe to call from several threads at once.
                _Regex = new Regex(aRegex, aOptions);
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid,
                        EditorConfig.TaskCount),
                    (Action<List<long>>)(aTask =>
                    {
                        if (aComm.IsCancel || !_TaskResult)
                            return;
                        DBHelper dbBasic = new DBHelper(aKey);
                        try
                        {
                            List<MLists> aUpdate = new List<MLists>();
                            foreach (long aUuid in aTask)
                            {
                                if (aComm.IsCancel || !_TaskResult)
                                    break;
                                MLists mlists = BLists.listsDal.GetByMLists(dbBasic.Conn, aUuid);
                                if (mlists != null)
                                {
                                    if (BLists.WordReplaceFun(mlists, aData, _Regex))
                                    {
                                        // GroupFrom is stamped with the same time used for
                                        // UpdateTime.
                                        if (_NeedRepeat)
                                            mlists.GroupFrom = _UpdateTime;
                                        BLists.SetAddDefault(aKey, mlists);
                                        List<ValidResult> validResultList = BLists.ToValid(aKey, mlists);
                                        List<LocalStatusModel> lSMS1 = new List<LocalStatusModel>();
                                        if (validResultList != null && validResultList.Count > 0)
                                        {
                                            foreach (ValidResult validResult in validResultList)
                                            {
                                                LocalStatusModel localStatusModel = new LocalStatusModel();
                                                localStatusModel.ColumnName = validResult.ColumnName;
                                                localStatusModel.ErrorCode = validResult.ErrorCode;
                                                lSMS1.Add(localStatusModel);
                                            }
                                        }
                                        List<LocalStatusModel> lSMS2 = JsonHelper.Deserialize<List<LocalStatusModel>>(mlists.LocalStatus);
                                        if (lSMS1 != null && lSMS1.Count > 0)
                                        {
                                            if (lSMS2 == null)
                                                lSMS2 = new List<LocalStatusModel>();
                                            else
                                                lSMS2.RemoveAll((s =>
                                                {
                                                    // Removes the old statuses for every edited column
                                                    // and for the fixed names listed here, then adds the
                                                    // fresh validation results. Statuses for other
                                                    // columns are kept.
                                                    if (!aData.Coloums.Contains(s.ColumnName) && s.ColumnName != "DataQualityDegree" && (s.ColumnName != "AIArea" && s.ColumnName != "拼写检查") && (s.ColumnName != "URL" && s.ColumnName != "URL非标" && (s.ColumnName != "URL阻断" && s.ColumnName != "重复")))
                                                        return s.ColumnName == "类型";
                                                    return true;
                                                }));
                                            lSMS2.AddRange((IEnumerable<LocalStatusModel>) lSMS1);
                                        }
                                        else if (lSMS2 != null)
                                            lSMS2.RemoveAll((Predicate<LocalStatusModel>) (s => {
                                                // Same set of names as above, for rows that now pass
                                                // validation, so those statuses are cleared without
                                                // replacement.
                                                if (!aData.Coloums.Contains(s.ColumnName) && s.ColumnName != "DataQualityDegree" && (s.ColumnName != "类型" && s.ColumnName != "AIArea") && (s.ColumnName != "拼写检查" && s.ColumnName != "URL" && (s.ColumnName != "URL非标" && s.ColumnName != "URL阻断")))
                                                    return s.ColumnName == "重复";
                                                return true;
                                            }));
                                        if (lSMS2 == null || lSMS2.Count == 0)
                                            mlists.LocalStatus = "";
                                        else
                                            mlists.LocalStatus = JsonHelper.SerializeObject((object) lSMS2);
                                        aUpdate.Add(mlists);
                                        // Collects each touched row's group once, for the
                                        // duplicate check after all chunks finish.
                                        if (_NeedRepeat)
                                            _ParentDic[mlists.GroupUUID] = mlists.GroupUUID;
                                    }
                                }
                            }
                            if (aComm.IsCancel)
                            {
                                _TaskResult = false;
                            }
                            else
                            {
                                if (aUpdate.Count <= 0)
                                    return;
                                if (!_DBHelper.BasicUpdateValue<MLists>((BaseM)new MLists() {UpdateTime = _UpdateTime}, (List<short>)null, _UpdateColumns.Distinct().ToList<string>(), aUpdate, 500))
                                    _TaskResult = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            _TaskResult = false;
                            LogContext.GetLogger().Print.Error((object)ex);
                        }
                        finally
                        {
                            dbBasic.ReleaseWriter();
                        }
                    }));
                // The duplicate check uses the transaction's connection, so it sees the
                // uncommitted updates. It runs before the cancel and failure check, which means it
                // can run even when everything is then rolled back.
                if (_NeedRepeat || aData.NeedBackup)
                {
                    if (EditorConfig.IgnoreRepeatCheck == 0 &&  _ParentDic.Count > 0)
                        BLists.RepeatValid( _DBHelper.Conn,  _ParentDic.Keys.ToList<long>());
                }
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                // Grid index changes are committed only when a backup was requested. Tree status
                // is always committed after a successful database commit.
                if (aData.NeedBackup)
                    _GridAgent.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // The outer catch rolls back writes from any chunk that completed before the
                // exception.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error((object)ex);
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
