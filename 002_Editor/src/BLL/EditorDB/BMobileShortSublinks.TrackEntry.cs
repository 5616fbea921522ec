using System;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using DataColumn = Editor.Domain.EditorDB.TableColumn.CMobileShortSublinks;

namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinks
    {
        /// <summary>
        /// 字段URL编辑 (the call of the batch tracking command): .14's TrackURL is written on another product's
        /// framework and stays under its #if; this entry runs the first commit's row worker URLTrackFun (.14)
        /// over the selected rows in batches of EditorConfig.TaskCount, in one transaction, and saves each
        /// changed row as the other batch workers do (SaveRow).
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
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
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
                    using (DbDataReader reader = ((IBasic)mobileShortSublinksDal).ExecuteReader(select))
                    {
                        while (reader != null && reader.Read())
                        {
                            MMobileShortSublinks _M = new MMobileShortSublinks();
                            ReaderToModel(reader, _M, null);
                            if (URLTrackFun(_M, aTemplate))
                            {
                                SaveRow(_M, ToValid(aKey, _M), _UpdateTime, update, _UpdateColumns.ToArray(), utagcmd);
                                _TreeStatus.Add(EDataType.MobileShortSublinks, _M.GroupUUID);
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
    }
}
