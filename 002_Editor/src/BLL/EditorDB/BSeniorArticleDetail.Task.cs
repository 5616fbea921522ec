using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// What BSeniorArticleDetail.RestoreDeletePaste calls and no piece holds: DaoBasic.Work, which runs a step on the given
    /// connection (the caller's, whose transaction it holds) and returns the step's result, and CopyAcross,
    /// the paste of articles copied from another account into each target group (a new row per group, with
    /// the group's plan and the new-row defaults), in the form of .CutCopyPaste's PasteCopy. Also the state of .EditTasks's
    /// CopyOrUpdateTask (its context Context and its counters, declared once here as its Run reads them, in the form
    /// of .EditTasks's ImageEditTask/ImageEditContext); its edit step is .ImageAndTrackUrl's CommonFun (WordCommonEditModel).
    /// </summary>
    public partial class BSeniorArticleDetail
    {
        private static class DaoBasic
        {
            internal static bool Work(DBKey aKey, Func<DbConnection, bool> aStep, DbConnection aConn)
            {
                return aStep(aConn);
            }
        }

        private static bool CopyAcross(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            DBHelper _SourceHelper = new DBHelper(aData.Key);
            DBHelper _TargetHelper = new DBHelper(aKey);
            _TargetHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                using (DbCommand _InsertCommand = iObject.GetInsertCommand(_TargetHelper.Conn))
                {
                    foreach (long _GroupUUID in aNewGroupUUIDList)
                    {
                        MGroup _Group = BGroup.GetByIndex(_TargetHelper.Conn, _GroupUUID);
                        if (_Group == null)
                        {
                            continue;
                        }
                        foreach (long _UUID in aData.Indexs)
                        {
                            if (aComm.IsCancel)
                            {
                                _TargetHelper.Rollback();
                                return false;
                            }
                            MSeniorArticleDetail _Model = GetByIndex(_SourceHelper.Conn, _UUID);
                            if (_Model == null)
                            {
                                continue;
                            }
                            _Model.PlanUUID = _Group.PlanUUID;
                            _Model.PlanID = _Group.PlanID;
                            _Model.GroupUUID = _Group.UUID;
                            _Model.GroupID = _Group.ID;
                            SetAddDefault(aKey, _Model);
                            iObject.SetParameter(_InsertCommand, _Model);
                            iObject.ExecuteNonQuery(_InsertCommand);
                            _GridAgent.Add(EDataType.SeniorArticleDetail, _Group.UUID, _Model.UUID);
                            _TreeStatus.Add(EDataType.SeniorArticleDetail, _Group.UUID);
                        }
                    }
                }
                _TargetHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _TargetHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _TargetHelper.ReleaseWriter();
            }
        }
        private sealed partial class CopyOrUpdateTask
        {
            public bool _TaskResult = true;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
            public CopyOrUpdateContext Context;
        }

        private sealed class CopyOrUpdateContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public WordCommonEditModel aData;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
        }
    }
}
