/*
 * Rewrites URL parameters in the windows table as one transactional batch. CheckPara reads every
 * window row and hands each one to ReplaceUrls, which substitutes a default parameter string built
 * from the database key into Url1–Url4. Each row that changed is revalidated, retagged,
 * timestamped, written back, and its group is recorded in a tree-status factory. The database
 * commit and then the tree-status commit run only when the task was not cancelled; errors roll
 * back and are logged. UpdateTrackPara separately passes a window to ClearUrlValues and, when
 * EditorConfig.IsConv is set, to ReplaceUrlsInColumns with PC and mobile parameter strings.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using App.Logging;
using UrlParameterEditing;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BWindows
    {
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // The transaction opens before the try block. The early returns on cancel inside the
            // try reach neither Commit nor Rollback; they only pass through the finally block's
            // ReleaseWriter and progress report.
            DBHelper _DBHelper = new DBHelper(aKey);
            //开启事务
            _DBHelper.BeginTransaction();
            // Group UUIDs are collected here while rows are updated, and they are committed only
            // after the database commit succeeds.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ ColumnName="UUID", TableName=JW_Windows.TableName },
                    new SqlColumn(){ ColumnName="GroupUUID", TableName=JW_Windows.TableName },
                    new SqlColumn(){ ColumnName="Url1", TableName=JW_Windows.TableName },
                    new SqlColumn(){ ColumnName="Url2", TableName=JW_Windows.TableName },
                    new SqlColumn(){ ColumnName="Url3", TableName=JW_Windows.TableName },
                    new SqlColumn(){ ColumnName="Url4", TableName=JW_Windows.TableName },
                    new SqlColumn(){ ColumnName="Tag", TableName=JW_Windows.TableName }
                };
                // UUID is not among the written columns; it is bound as a separate parameter
                // before each update runs.
                string[] _UpdateColumns = new string[]
                {
                    "Url1","Url2","Url3","Url4","GroupUUID","Tag","LastUpdateTime"
                };
                // Only these names reach ReplaceUrls, whose switch ignores any other column name.
                List<string> _ProtocolColumns = new List<string>()
                {
                    "Url1","Url2","Url3","Url4"
                };
                // All rows updated in one run share this single timestamp rather than each getting
                // its own time.
                DateTime _UpdateTime = DateTime.Now;
                bool CanEdit = true;
                string _DefaultXLPata = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 1);
                if (aComm.IsCancel)
                {
                    return;
                }
                // The select, update and tag commands are built once on the shared connection and
                // reused for every row, with their parameters rebound on each pass.
                using (DbCommand DbComm = windowsDal.GetSelectCommand(_DBHelper.Conn, null, null, null, _SelectColumns))
                {
                    using (DbCommand cUpdateComm = windowsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    {
                        using (DbCommand DeleteTagComm = windowsDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader DbRead = windowsDal.ExecuteReader(DbComm))
                            {
                                // A null reader processes no rows, but the transaction is still
                                // committed below.
                                if (DbRead != null)
                                {
                                    while (DbRead.Read())
                                    {
                                        if (!CanEdit) return;
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MWindows aModel = new MWindows();
                                        ReaderToModel(DbRead, aModel, _SelectColumns);
                                        // A row is validated and written only when at least one of
                                        // its four URLs was actually rewritten; unchanged rows are
                                        // left untouched.
                                        if (ReplaceUrls(aModel, _DefaultXLPata, _ProtocolColumns))
                                        {
                                            List<ValidResult> _ValidResults = ToValid(aKey, aModel);
                                            List<LocalStatusModel> lis_Status = null;
                                            if (_ValidResults != null && _ValidResults.Count > 0)
                                            {
                                                lis_Status = new List<LocalStatusModel>();
                                                foreach (var ent in _ValidResults)
                                                {
                                                    LocalStatusModel _Status = new LocalStatusModel();
                                                    _Status.ColumnName = ent.ColumnName;
                                                    _Status.ErrorCode = ent.ErrorCode;
                                                    lis_Status.Add(_Status);
                                                }
                                            }
                                            // Only a Default tag is promoted to Update; any other
                                            // tag value is written back unchanged.
                                            if (aModel.Tag == ETagType.Default)
                                            {
                                                aModel.Tag = ETagType.Update;
                                            }
                                            aModel.LastUpdateTime = _UpdateTime;
                                            windowsDal.SetParameter(cUpdateComm, "UUID", aModel.UUID);
                                            windowsDal.SetParameter(cUpdateComm, aModel, _UpdateColumns);
                                            windowsDal.ExecuteNonQuery(cUpdateComm);
                                            // With IgnoreTagCheck equal to 0, the tag command also
                                            // runs for the same UUID right after each update.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                windowsDal.SetParameter(DeleteTagComm, "UUID", aModel.UUID);
                                                windowsDal.ExecuteNonQuery(DeleteTagComm);
                                            }
                                            _TreeStatus.Add(EDataType.Windows, aModel.GroupUUID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Cancellation is checked once more after the loop, so a cancel that arrives
                // during the last row still rolls back all of the writes.
                if (aComm.IsCancel || !CanEdit)
                {
                    _DBHelper.Rollback();
                    return;
                }
                // The database commit comes first. If it throws, control jumps to the catch block
                // and the tree status is never committed.
                _DBHelper.Commit();
                _TreeStatus.Commit();
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so the caller gets no signal of failure
                // beyond the log entry.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error("Window校正Url参数，参数错误!", e);
            }
            finally
            {
                _DBHelper.ReleaseWriter();
                // Runs on every exit path, including the cancel returns and errors, so progress
                // always advances to aCurrentCount.
                aComm.ReportValue(aCurrentCount, aComm.MaxValue);
            }
        }

        /// <summary>
        /// 校正Window参数
        /// </summary>
        /// <param name="aModel"></param>
        /// <param name="aData"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        static bool ReplaceUrls(MWindows aModel, string aData, List<string> aColumns)
        {
            // Returns true if any listed column was rewritten. For example, if Url1's edit fails
            // and Url2's succeeds, only Url2 changes and the result is true.
            try
            {
                bool IsChange = false;
                foreach (var ent in aColumns)
                {
                    switch (ent)
                    {
                        case "Url1":
                            URLEditResult _NewResult = UrlParameterEditor.ReplaceUrlParameter(aModel.Url1, aData);
                            if (!_NewResult.Result)
                            {
                                // Inside the switch, continue skips to the next column in the
                                // foreach, leaving both the field and IsChange untouched. The
                                // break statements below exit only the switch.
                                continue;
                            }
                            aModel.Url1 = _NewResult.NewValue;
                            IsChange = true;
                            break;
                        case "Url2":
                            URLEditResult _NewResult2 = UrlParameterEditor.ReplaceUrlParameter(aModel.Url2, aData);
                            if (!_NewResult2.Result)
                            {
                                continue;
                            }
                            aModel.Url2 = _NewResult2.NewValue;
                            IsChange = true;
                            break;
                        case "Url3":
                            URLEditResult _NewResult3 = UrlParameterEditor.ReplaceUrlParameter(aModel.Url3, aData);
                            if (!_NewResult3.Result)
                            {
                                continue;
                            }
                            aModel.Url3 = _NewResult3.NewValue;
                            IsChange = true;
                            break;
                        case "Url4":
                            URLEditResult _NewResult4 = UrlParameterEditor.ReplaceUrlParameter(aModel.Url4, aData);
                            if (!_NewResult4.Result)
                            {
                                continue;
                            }
                            aModel.Url4 = _NewResult4.NewValue;
                            IsChange = true;
                            break;
                    }
                }
                // False means that no URL was replaced, or that every replacement attempt reported
                // failure.
                return IsChange;
            }
            catch (Exception E)
            {
                LogContext.GetLogger().Print.Error("CheckPara", E);
                // Fields that were already reassigned before the exception stay changed on the
                // model. Returning false still keeps CheckPara from writing that row.
                return false;
            }
        }

        /// <summary>
        /// 窗口级错误进行转换操作
        /// </summary>
        /// <param name="aModel"></param>
        public static void UpdateTrackPara(DBKey aKey, MWindows aModel, List<string> aColumns, string aPCPara, string aMPara)
        {
            try
            {
                // A null model is ignored quietly, before any clearing or conversion is attempted.
                if (aModel == null)
                {
                    return;
                }
                ClearUrlValues(aModel, aColumns);
                // Clearing always happens first, and conversion is applied only when the IsConv
                // setting allows it; when it is off, the listed columns stay as ClearUrlValues
                // left them.
                if (!EditorConfig.IsConv)
                {
                    return;
                }
                ReplaceUrlsInColumns(aModel, aColumns, aPCPara, aMPara);
            }
            catch (Exception E)
            {
                // Errors from clearing or conversion are logged and not rethrown, so the caller
                // cannot tell a failed conversion from a successful one.
                LogContext.GetLogger().Print.Error("窗口级错误进行转换操作,参数错误!", E);
            }
        }
    }
}
