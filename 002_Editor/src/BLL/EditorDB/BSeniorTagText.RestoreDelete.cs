using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The shared state and the two batch workers of Restore and Delete (BSeniorTagText.AddRestoreDelete), which no
    /// piece holds: declared once as .AddRestoreDelete reads them; each worker does for its batch of selected rows
    /// what .AddRestoreDelete's ParentRestore / ParentDelete do for the rows of one group.
    /// </summary>
    public partial class BSeniorTagText
    {
        private static SqlColumn[] _SelectColumns;
        private static string[] _UpdateColumns;
        private static ConcurrentDictionary<long, long> _ParentDic;
        private static bool _TaskResult;
        private static int _TaskCurrentCount;
        private static int _TaskTotalCount;

        private static void RestoreTask(TaskCommand aComm, DbConnection aConn, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, List<long> aUuids)
        {
            try
            {
                if (aComm.IsCancel || !_TaskResult)
                    return;
                List<SqlWhere> wheres = new List<SqlWhere> { m_DalSeniorTagText.GetWhereContain(ESqlConnectionSign.And, CSeniorTagText.UUID, aUuids) };
                using (DbCommand commSelect = m_DalSeniorTagText.GetSelectCommand(aConn, wheres, null, null, _SelectColumns))
                using (DbCommand commUpdateTag = m_DalSeniorTagText.GetRestoreCommand(aConn, 0L))
                using (DbCommand commDelete = m_DalSeniorTagText.GetDeleteCommand(aConn, 0L))
                using (DbDataReader reader = m_DalSeniorTagText.ExecuteReader(commSelect))
                {
                    while (reader != null && reader.Read())
                    {
                        if (aComm.IsCancel || !_TaskResult)
                            return;
                        MSeniorTagText model = new MSeniorTagText();
                        ReaderToModel(reader, model, _SelectColumns);
                        if (model.Tag == ETagType.Add)
                        {
                            aGridAgent.Delete(EDataType.SeniorTagText, model.UUID);
                            m_DalSeniorTagText.SetParameter(commDelete, CSeniorTagText.UUID, model.UUID);
                            m_DalSeniorTagText.ExecuteNonQuery(commDelete);
                        }
                        else
                        {
                            m_DalSeniorTagText.SetParameter(commUpdateTag, CSeniorTagText.UUID, model.UUID);
                            m_DalSeniorTagText.ExecuteNonQuery(commUpdateTag);
                        }
                        _ParentDic[model.GroupUUID] = model.GroupUUID;
                        aTreeStatus.Add(EDataType.SeniorTagText, model.GroupUUID);
                        MyTools.CountIncrement(ref _TaskCurrentCount);
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }

        private static void delete(TaskCommand aComm, DbConnection aConn, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, List<long> aUuids)
        {
            try
            {
                if (aComm.IsCancel || !_TaskResult)
                    return;
                List<SqlWhere> wheres = new List<SqlWhere> { m_DalSeniorTagText.GetWhereContain(ESqlConnectionSign.And, CSeniorTagText.UUID, aUuids) };
                using (DbCommand commSelect = m_DalSeniorTagText.GetSelectCommand(aConn, wheres, null, null, _SelectColumns))
                using (DbCommand commUpdate = m_DalSeniorTagText.GetUpdateCommand(aConn, 0L, _UpdateColumns))
                using (DbCommand commDelete = m_DalSeniorTagText.GetDeleteCommand(aConn, 0L))
                using (DbDataReader reader = m_DalSeniorTagText.ExecuteReader(commSelect))
                {
                    while (reader != null && reader.Read())
                    {
                        if (aComm.IsCancel || !_TaskResult)
                            return;
                        MSeniorTagText model = new MSeniorTagText();
                        ReaderToModel(reader, model, _SelectColumns);
                        if (model.Tag == ETagType.Add)
                        {
                            aGridAgent.Delete(EDataType.SeniorTagText, model.UUID);
                            m_DalSeniorTagText.SetParameter(commDelete, CSeniorTagText.UUID, model.UUID);
                            m_DalSeniorTagText.ExecuteNonQuery(commDelete);
                        }
                        else
                        {
                            model.Tag = ETagType.Delete;
                            model.LastUpdateTime = DateTime.Now;
                            m_DalSeniorTagText.SetParameter(commUpdate, CSeniorTagText.UUID, model.UUID);
                            m_DalSeniorTagText.SetParameter(commUpdate, model, _UpdateColumns);
                            m_DalSeniorTagText.ExecuteNonQuery(commUpdate);
                        }
                        _ParentDic[model.GroupUUID] = model.GroupUUID;
                        aTreeStatus.Add(EDataType.SeniorTagText, model.GroupUUID);
                        MyTools.CountIncrement(ref _TaskCurrentCount);
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }
    }
}
