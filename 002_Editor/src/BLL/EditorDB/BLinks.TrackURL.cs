using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 设置Url追踪 of the links, which 001's TrackParaTasks calls and no piece holds (BLinks.PasteUrlReplace's URLEdit is another
    /// product's, guarded): in the form of BSeniorAndroidMulti.TrackURL, each row through the first commit's URLTrackFun
    /// (BLinks.CheckPara, as BLinks.AdvanceEdits and the other kinds' workers) with the template's address worked out for the row; one
    /// transaction, the tree status committed after it.
    /// </summary>
    public partial class BLinks
    {
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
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
                List<string> _UpdateColumns = new List<string> { CLinks.Tag, CLinks.LastUpdateTime };
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                _EditResult.TotalCount = _TaskTotalCount;
                MConditionTemplate _NewTemplate = new MConditionTemplate();
                _NewTemplate.Copy(aTemplate);
                _NewTemplate.URLModel = new URLEditModel() { Coloums = aTemplate.URLModel.Coloums, URLOpt = aTemplate.URLModel.URLOpt, IsSkipNull = aTemplate.URLModel.IsSkipNull, NeedBackup = aTemplate.URLModel.NeedBackup };
                var _PlanNames = new Dictionary<long, string>();
                var _GroupNames = new Dictionary<long, string>();
                foreach (List<long> _Part in TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount))
                {
                    if (aComm.IsCancel)
                    {
                        break;
                    }
                    var _Wheres = new List<SqlWhere>() { linkDal.GetWhereContain(ESqlConnectionSign.And, CLinks.UUID, _Part) };
                    using (DbCommand _SelectCommand = linkDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null))
                    using (DbCommand _UpdateCommand = linkDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (DbCommand _DefaultTagCommand = linkDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        var _Models = new List<MLinks>();
                        using (DbDataReader _Reader = linkDal.ExecuteReader(_SelectCommand))
                        {
                            while (_Reader != null && _Reader.Read())
                            {
                                MLinks _Model = new MLinks();
                                ReaderToModel(_Reader, _Model);
                                _Models.Add(_Model);
                            }
                        }
                        foreach (MLinks _Model in _Models)
                        {
                            if (aComm.IsCancel)
                            {
                                break;
                            }
                            ParameterValue _Value = new ParameterValue()
                            {
                                GName = TrackPlanName(_DBHelper, _Model.PlanUUID, _PlanNames),
                                PName = TrackGroupName(_DBHelper, _Model.GroupUUID, _GroupNames),
                                AID = MyConvert.ToLong(aKey.Key),
                                PID = _Model.PlanID,
                                GID = _Model.GroupID
                            };
                            StringBuilder _Url = new StringBuilder(_NewTemplate.TargetURL ?? string.Empty);
                            UrlParameterEditor.ApplyConditionEdit(_NewTemplate, _Value, _Url);
                            _NewTemplate.URLModel.URLString = _Url.ToString();
                            _TaskCurrentCount++;
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            if (!URLTrackFun(_Model, _NewTemplate))
                            {
                                continue;
                            }
                            if (_Model.Tag == ETagType.Default)
                            {
                                _Model.Tag = ETagType.Update;
                            }
                            _Model.LastUpdateTime = _UpdateTime;
                            linkDal.SetParameter(_UpdateCommand, CLinks.UUID, _Model.UUID);
                            linkDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns.ToArray());
                            linkDal.ExecuteNonQuery(_UpdateCommand);
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                linkDal.SetParameter(_DefaultTagCommand, CLinks.UUID, _Model.UUID);
                                linkDal.ExecuteNonQuery(_DefaultTagCommand);
                            }
                            _TreeStatus.Add(EDataType.Links, _Model.GroupUUID);
                            _EditResult.SuccessCount++;
                        }
                    }
                }
                if (aComm.IsCancel)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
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

        private static string TrackPlanName(DBHelper aDBHelper, long aPlanUUID, Dictionary<long, string> aNames)
        {
            string _Name;
            if (!aNames.TryGetValue(aPlanUUID, out _Name))
            {
                MPlan _Plan = BPlan.GetByIndex(aDBHelper.Conn, aPlanUUID, new SqlColumn("Name"));
                _Name = _Plan == null ? null : _Plan.Name;
                aNames[aPlanUUID] = _Name;
            }
            return _Name;
        }

        private static string TrackGroupName(DBHelper aDBHelper, long aGroupUUID, Dictionary<long, string> aNames)
        {
            string _Name;
            if (!aNames.TryGetValue(aGroupUUID, out _Name))
            {
                MGroup _Group = BGroup.GetByIndex(aDBHelper.Conn, aGroupUUID, new SqlColumn("Name"));
                _Name = _Group == null ? null : _Group.Name;
                aNames[aGroupUUID] = _Name;
            }
            return _Name;
        }
    }
}
