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
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using UrlParameterEditing;
using DataColumn = Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks;

namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinks
    {
        /// <summary>
        /// 字段URL编辑 (the call of the batch tracking command): .14's TrackURL is written on another product's
        /// framework and stays under its #if; this entry runs the first commit's row worker URLTrackFun (.14)
        /// over the selected rows in batches of EditorConfig.TaskCount, in one transaction, and saves each
        /// changed row as the other batch workers do (SaveRow); each row's plan and unit names fill the template first,
        /// as the other kinds' tracking workers do.
        /// </summary>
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
                    aComm.Complate(null, null, "任务已经取消!", 0);
                    _EditResult.Result = false;
                    return _EditResult;
                }
                List<string> _UpdateColumns = new List<string>() { DataColumn.Tag, DataColumn.LastUpdateTime, DataColumn.LocalStatus };
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                _EditResult.TotalCount = UUIDs.Count;
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                // each row's plan and unit names go into the template's URLString (ApplyConditionEdit), as
                // the other kinds' tracking workers do; the caller's template stays as given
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
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    _Wheres.Add(mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, DataColumn.UUID, _Part));
                    using (DbCommand select = mobileShortSublinksDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, null))
                    using (DbCommand update = mobileShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (DbCommand utagcmd = mobileShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        var _Rows = new List<MMobileShortSublinks>();
                        using (DbDataReader reader = ((IBasic)mobileShortSublinksDal).ExecuteReader(select))
                        {
                            while (reader != null && reader.Read())
                            {
                                MMobileShortSublinks _M = new MMobileShortSublinks();
                                ReaderToModel(reader, _M, null);
                                _Rows.Add(_M);
                            }
                        }
                        foreach (MMobileShortSublinks _M in _Rows)
                        {
                            ParameterValue _Value = new ParameterValue()
                            {
                                GName = Name(_PlanNames, _M.PlanUUID, u => { MPlan p = BPlan.GetByIndex(_DBHelper.Conn, u, new SqlColumn("Name")); return p == null ? null : p.Name; }),
                                PName = Name(_GroupNames, _M.GroupUUID, u => { MGroup g = BGroup.GetByIndex(_DBHelper.Conn, u, new SqlColumn("Name")); return g == null ? null : g.Name; }),
                                AID = MyConvert.ToLong(aKey.Key),
                                PID = _M.PlanID,
                                GID = _M.GroupID
                            };
                            StringBuilder _Url = new StringBuilder(_NewTemplate.TargetURL ?? string.Empty);
                            UrlParameterEditor.ApplyConditionEdit(_NewTemplate, _Value, _Url);
                            _NewTemplate.URLModel.URLString = _Url.ToString();
                            if (URLTrackFun(_M, _NewTemplate))
                            {
                                SaveRow(_M, ToValid(aKey, _M), _UpdateTime, update, _UpdateColumns.ToArray(), utagcmd);
                                _TreeStatus.Add(EDataType.MobileShortSublinks, _M.GroupUUID);
                                _EditResult.SuccessCount++;
                            }
                            aComm.ReportValue(++_TaskCurrentCount, _TaskTotalCount);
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

        private static string Name(Dictionary<long, string> aNames, long aUUID, Func<long, string> aRead)
        {
            string _Name;
            if (!aNames.TryGetValue(aUUID, out _Name))
            {
                _Name = aRead(aUUID);
                aNames[aUUID] = _Name;
            }
            return _Name;
        }
    }
}
