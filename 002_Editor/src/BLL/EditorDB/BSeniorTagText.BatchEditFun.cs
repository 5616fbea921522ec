/*
 * Applies a URL-edit template to every senior tag text row selected by the given task UUIDs, then
 * revalidates and saves each edited row. For each row it builds a row-specific URL from the
 * template and the row's values, runs URLEditFun, checks the edited columns with ToValid, and
 * merges the errors into the row's JSON status. The update and default-tag commands are prepared
 * once and reused for every row. Progress, cancellation and the success count pass through the
 * task command and the result passed by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Editor.Domain.EditorDB;
using System.Data.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Pro.Common;
using Editor.DalInterface.Basic;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagText
    {
        /// <summary>
        /// Returns true when the reader is exhausted, and false when no DB helper is configured, on
        /// cancellation, or when an exception is caught and logged. SuccessCount in _EditResult is
        /// raised once per saved row, so it still counts rows written before an early false.
        /// </summary>
        public static bool BatchEditFun(TaskCommand aComm, MConditionTemplate aTemplate, DBKey aKey, List<long> taskUuid, ref AdvEditResult _EditResult)
        {
            DBHelper _DBHelper = null;
            TreeEditStatusFactory _TreeStatus = null;
            try
            {
                // The helper is looked up per database key; when it is null the method returns
                // false before anything is read.
                _DBHelper = BSpecialEnvConfig.GetConfigDBHelper(aKey);
                // Collects the group UUIDs of edited rows, one Add per saved row.
                _TreeStatus = new TreeEditStatusFactory(aKey.Key);

                if (_DBHelper == null)
                    return false;

                bool _TaskResult = true;
                List<string> _UpdateColumns = new List<string>();
                int _TaskCurrentCount = 0;
                // The total shown in progress reports counts the segment text table for the same
                // task UUIDs, not the rows the reader yields.
                int _TaskTotalCount = _DBHelper.GetAdvCount(taskUuid, ETableName.JW_SEGMENTTEXT);

                // Taken once before the loop, so every row saved in this batch gets the same
                // LastUpdateTime.
                DateTime _UpdateTime = DateTime.Now;

                if (aComm != null) aComm.Maximum = _DBHelper.GetAdvCount(taskUuid, ETableName.JW_SEGMENTTEXT);

                {
                    // Cancellation is checked here and again for each row; both paths report the
                    // Info178 message with value 0 and return false.
                    if (aComm.IsCancel)
                    {
                        aComm.Complate(null, null, EditorLanguageFactory.GetLanguage(EditorLanguageEnum.Info178), 0);
                        return false;
                    }

                    // Each row overwrites URLModel.URLString, so the edits go to this copy and
                    // leave the caller's template unchanged.
                    MConditionTemplate _NewTemplate = new MConditionTemplate();
                    _NewTemplate.Copy(aTemplate);

                    List<SqlWhere> where = new List<SqlWhere>();
                    // Selects only rows whose system key is one of the values in taskUuid.
                    SqlWhere _Where = new JW_SeniorTagText().GetWhereContain(ESqlConnectionSign.And, DBKey.SysDBKeyString, taskUuid);
                    where.Add(_Where);

                    // Columns that ReaderToModel maps onto the model; title and custom ID are read
                    // by name below.
                    SqlColumn[] cols = new SqlColumn[] { new SqlColumn() { TableName = JW_SeniorTagText.TableName, ColumnName = DBKey.SysDBKeyString }, new SqlColumn() { TableName = JW_SeniorTagText.TableName, ColumnName = JW_SeniorTag.FieldUUID }, new SqlColumn() { TableName = JW_SeniorTagText.TableName, ColumnName = JW_SeniorTagText.FieldGroupID }, new SqlColumn() { TableName = JW_SeniorTagText.TableName, ColumnName = JW_SeniorTag.FieldTitle },new SqlColumn() { TableName = JW_SeniorTagText.TableName, ColumnName = JW_SeniorTagText.FieldTag }, new SqlColumn() { TableName = JW_SeniorTagText.TableName, ColumnName = JW_SeniorTagText.FieldLocalStatus }, new SqlColumn() { TableName = JW_SeniorTagText.TableName, ColumnName = JW_SeniorTagText.FieldPChange }, new SqlColumn() { TableName = JW_SeniorTagText.TableName, ColumnName = JW_SeniorTagText.FieldLocal } };
                    // The commands are built once and only their parameters change per row, while
                    // the reader stays open on the same connection.
                    using (DbCommand _Select = new JW_SeniorTagText().GetSelectUnionCommand(_DBHelper.Conn, where, null, null))
                    using (DbCommand _Update = new JW_SeniorTagText().GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (DbCommand _DCommand = new JW_SeniorTagText().GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _DataReader = ((IBasic)new JW_SeniorTagText()).ExecuteReader(_Select))
                    {
                        // A null reader skips the loop, so the method returns true with nothing
                        // processed.
                        if (_DataReader != null)
                            while (_DataReader.Read())
                            {
                                if (!_TaskResult) return false;
                                if (aComm.IsCancel)
                                {
                                    aComm.Complate(null, null, EditorLanguageFactory.GetLanguage(EditorLanguageEnum.Info178), 0);
                                    return false;
                                }

                                MSeniorTagText _NewMode = new MSeniorTagText();
                                ReaderToModel(_DataReader, _NewMode, cols);

                                object rData = new object();

                                // Title fills PName and custom ID fills GName, which feed the URL
                                // substitution; DBNull leaves the default.
                                rData = _DataReader[JW_SeniorTag.FieldTitle];
                                if (rData != DBNull.Value)
                                    _NewMode.PName = rData.ToString();

                                rData = _DataReader[JW_SeniorTag.FieldCustomID];
                                if (rData != DBNull.Value)
                                    _NewMode.GName = rData.ToString();

                                // strURL starts as the template's target URL, and URLEditBiz.Do
                                // rewrites it using pv (key, group and plan IDs and names); the
                                // result becomes the URL the edit uses.
                                StringBuilder strURL = new StringBuilder();
                                strURL.Append(_NewTemplate.TargetURL.ToString());
                                ParameterValue pv = new ParameterValue()
                                {
                                    GName = _NewMode.GName,
                                    PName = _NewMode.PName,
                                    AID = aKey.Key,
                                    GID = _NewMode.GroupID.ToString(),
                                    PID = _NewMode.PlanID.ToString()
                                };
                                new URLEditBiz().Do(_NewTemplate, pv, ref strURL);
                                _NewTemplate.URLModel.URLString = strURL.ToString();

                                // A row the edit rejects is neither saved nor counted, but
                                // progress is still reported with the unchanged counter.
                                if (!URLEditFun(_NewMode, _NewTemplate))
                                {
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    continue;
                                }

                                // Only the columns this template edits are revalidated.
                                List<ValidResult> vlm = ToValid(aKey, _NewMode, _NewTemplate.URLModel.Coloums, true);

                                List<LocalStatusModel> localStatus = null;

                                // Each validation failure becomes a column name and error code
                                // pair.
                                if (vlm != null && vlm.Count > 0)
                                {
                                    localStatus = new List<LocalStatusModel>();
                                    foreach (ValidResult item in vlm)
                                    {
                                        LocalStatusModel _CellStatus = new LocalStatusModel();
                                        _CellStatus.ColumnName = item.ColumnName;
                                        _CellStatus.ErrorCode = item.ErrorCode;
                                        localStatus.Add(_CellStatus);
                                    }

                                }

                                // Merge rule: stored entries for edited columns are dropped and
                                // replaced by the new results, while entries for other columns
                                // stay. Example: stored [A:e1, B:e2], template edits B, validation
                                // gives B:e3, giving [A:e1, B:e3]; with no errors it gives [A:e1].
                                List<LocalStatusModel> dbStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_NewMode.LocalStatus);

                                if (localStatus != null && localStatus.Count > 0)
                                {
                                    if (dbStatus == null)
                                    {
                                        dbStatus = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        dbStatus.RemoveAll((e) =>
                                        {
                                            return _NewTemplate.URLModel.Coloums.Contains(e.ColumnName);
                                        });
                                    }
                                    dbStatus.AddRange(localStatus);
                                }
                                else
                                {
                                    if (dbStatus != null)
                                        dbStatus.RemoveAll((e) =>
                                        {
                                            return _NewTemplate.URLModel.Coloums.Contains(e.ColumnName);
                                        });
                                }

                                // An empty or missing list is saved as an empty string instead of
                                // serialized JSON.
                                if (dbStatus == null || dbStatus.Count == 0)
                                {
                                    _NewMode.LocalStatus = "";
                                }
                                else
                                {
                                    _NewMode.LocalStatus = JsonHelper.SerializeObject(dbStatus);
                                }

                                // Rows still at the Default tag are marked CHECK once edited;
                                // other tags are kept.
                                if (_NewMode.Tag == ETagType.Default)
                                    _NewMode.Tag = ETagType.CHECK;

                                _NewMode.LastUpdateTime = _UpdateTime;

                                ((IBasic)new JW_SeniorTagText()).SetParameter(_Update, DBKey.SysDBKeyString, _NewMode.UUID);
                                // Binds the model's values for the update column names onto the
                                // reused update command.
                                new JW_SeniorTagText().SetParameter<MSeniorTagText>(_Update, _NewMode, _UpdateColumns.ToArray());
                                ((IBasic)new JW_SeniorTagText()).ExecuteNonQuery(_Update);
                                // When IgnoreTagCheck is 0, the default-tag command runs for the
                                // same UUID right after the update.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    ((IBasic)new JW_SeniorTagText()).SetParameter(_DCommand, DBKey.SysDBKeyString, _NewMode.UUID);
                                    ((IBasic)new JW_SeniorTagText()).ExecuteNonQuery(_DCommand);
                                }

                                // Records the row's group UUID so its tree status reflects the
                                // edit.
                                _TreeStatus.Add(EDataType.SeniorTagText, _NewMode.GroupUUID);

                                // The current count and SuccessCount rise only after the row's
                                // writes have executed.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                    }
                }
                return _TaskResult;
            }
            catch (Exception err)
            {
                // Any exception, including a failed write partway through, is logged and turns
                // into false; rows saved before it stay counted.
                App.Logging.LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }
    }
}
