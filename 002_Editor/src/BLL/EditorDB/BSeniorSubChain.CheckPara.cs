/*
 * Adds a tracking parameter, built from the database key, to the link columns of senior sub-chain
 * rows, revalidates each changed row and writes it back in one transaction. CheckPara streams rows
 * from a select command, hands each model to ModyfiyUrl, and for rows whose links changed stores
 * validation errors in LocalStatus, updates the row, optionally runs a tag-clearing command and
 * records the row's group in a tree-status factory. The tree status is committed only after the
 * database commit. Cancellation is polled before and during the read loop, and a cancel seen after
 * the loop rolls the work back. UpdateTrackPara is a separate per-model entry point that runs
 * PauseOnUpdate and then, when conversion is enabled, CheckConv.
 */
using Pro.Common;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.BLL.Factory;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.CommEnum;
using System;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using System.Data.Common;
using Editor.DalInterface.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSubChain
    {
        /// <summary>
        /// The finally block always releases the writer and reports aCurrentCount against
        /// aComm.MaxValue, so progress is reported even on cancel, early return or exception.
        /// </summary>
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // Returning here skips both commit and rollback; only the finally block runs.
                if (aComm.IsCancel)
                    return;

                // ReaderToModel is given this same array, so the model is filled only from these
                // columns and other fields keep their defaults.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                  {
                     new SqlColumn(){ColumnName = nameof(JW_SeniorSubChain.UUID), TableName = JW_SeniorSubChain.TableName},
                new SqlColumn(){ColumnName = nameof(JW_SeniorSubChain.GroupUUID), TableName = JW_SeniorSubChain.TableName},
                new SqlColumn(){ColumnName = nameof(JW_SeniorSubChain.Tag), TableName = JW_SeniorSubChain.TableName},
                new SqlColumn(){ColumnName = nameof(JW_SeniorSubChain.TargetUrl), TableName = JW_SeniorSubChain.TableName},
                new SqlColumn(){ColumnName = nameof(JW_SeniorSubChain.Target1), TableName = JW_SeniorSubChain.TableName},
                new SqlColumn(){ColumnName = nameof(JW_SeniorSubChain.Target2), TableName = JW_SeniorSubChain.TableName},
                new SqlColumn(){ColumnName = nameof(JW_SeniorSubChain.Target3), TableName = JW_SeniorSubChain.TableName},
                new SqlColumn(){ColumnName = nameof(JW_SeniorSubChain.LocalStatus), TableName = JW_SeniorSubChain.TableName}                  };

                // UUID is not in this list; it is bound separately for each row before the update
                // runs.
                string[] _UpdateColumns = new string[]
                      {
                        nameof(JW_SeniorSubChain.TargetUrl),
                        nameof(JW_SeniorSubChain.Target1),
                        nameof(JW_SeniorSubChain.Target2),
                        nameof(JW_SeniorSubChain.Target3),
                        nameof(JW_SeniorSubChain.Tag),
                        nameof(JW_SeniorSubChain.LocalStatus),
                        nameof(JW_SeniorSubChain.LastUpdateTime)                      };
                // These are the columns ModyfiyUrl tries to edit; a name that its switch does not
                // match is ignored.
                List<string> colums = new List<string>() { nameof(JW_SeniorSubChain.TargetUrl), nameof(JW_SeniorSubChain.Target1), nameof(JW_SeniorSubChain.Target2), nameof(JW_SeniorSubChain.Target3) };
                // Every row updated in this run gets the same LastUpdateTime.
                DateTime updateTime = DateTime.Now;
                bool _TaskResult = true;
                // The key's value is substituted into the configured default parameter text, so
                // each database gets its own parameter.
                string xlpara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                if (aComm.IsCancel)
                    return;
                using (DbCommand _SelectCommand = mData.GetSelectCommand(_DBHelper.Conn, null, null, null, _SelectColumns))
                {
                    using (DbCommand _UpdateCommand = mData.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    {
                        using (DbCommand _clearTagCommand = mData.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        { //更新状态
                            using (DbDataReader reader = mData.ExecuteReader(_SelectCommand))
                            {
                                // With a null reader no rows are touched, but the empty
                                // transaction is still committed below.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (!_TaskResult)
                                            return;
                                        // Breaking rather than returning lets the check after the
                                        // loop roll back the rows already updated.
                                        if (aComm.IsCancel)
                                            break;

                                        MSeniorSubChain _Model = new MSeniorSubChain();
                                        ReaderToModel(reader, _Model, _SelectColumns);
                                        // Only rows where at least one link column actually
                                        // changed are validated and written. Unchanged rows are
                                        // not written and their group is not recorded.
                                        if (ModyfiyUrl(_Model, xlpara, colums))
                                        {

                                            List<ValidResult> validationResultList = ToValid(aKey, _Model);

                                            // errorlist stays null when validation returns null or
                                            // an empty list, which makes LocalStatus an empty
                                            // string. For example, two results become a
                                            // two-element JSON array of column name and error code
                                            // pairs.
                                            List<LocalStatusModel> errorlist = null;
                                            if (validationResultList != null
                                                &&
                                                validationResultList.Count > 0)
                                            {
                                                errorlist = new List<LocalStatusModel>();
                                                foreach (ValidResult item in validationResultList)
                                                {
                                                    LocalStatusModel _ErrorItem = new LocalStatusModel();
                                                    _ErrorItem.ColumnName = item.ColumnName;
                                                    _ErrorItem.ErrorCode = item.ErrorCode;
                                                    errorlist.Add(_ErrorItem);
                                                }
                                            }
                                            _Model.LocalStatus = errorlist == null ? "" : JsonHelper.SerializeObject(errorlist);
                                            // Only a Default tag is promoted to Update. Any other
                                            // tag is kept as read.
                                            if (_Model.Tag == ETagType.Default)
                                            {
                                                _Model.Tag = ETagType.Update;
                                            }
                                            _Model.LastUpdateTime = updateTime;
                                            // The update and clear-tag commands are created once
                                            // and reused, so the UUID parameter must be rebound
                                            // for every row.
                                            mData.SetParameter(_UpdateCommand, nameof(JW_SeniorSubChain.UUID), _Model.UUID);
                                            mData.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                            mData.ExecuteNonQuery(_UpdateCommand);

                                            // The clear-tag command runs after the row update, and
                                            // only when IgnoreTagCheck is 0. Any other value skips
                                            // it.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                mData.SetParameter(_clearTagCommand, nameof(JW_SeniorSubChain.UUID), _Model.UUID);
                                                mData.ExecuteNonQuery(_clearTagCommand);
                                            }
                                            
                                            // Recorded groups are persisted only by
                                            // _TreeStatus.Commit after a successful database
                                            // commit. On rollback or exception they are never
                                            // committed.
                                            _TreeStatus.Add(EDataType.SeniorSubChain, _Model.GroupUUID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Rolling back here discards every row update made before the cancel was noticed.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. The caller sees only the progress
                // report from the finally block.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            finally
            {
                _DBHelper.ReleaseWriter();
                aComm.ReportValue(aCurrentCount, aComm.MaxValue, null);
            }
        }
        /// <summary>
        /// ModyfiyUrl edits the model in place and returns true if any listed column was changed.
        /// If an exception occurs, it returns false even though earlier edits remain on the model;
        /// the caller then does not write that row.
        /// </summary>
        private static bool ModyfiyUrl(MSeniorSubChain model, string para, List<string> colums)
        {
            try
            {
                bool needUpdate = false;
                foreach (var item in colums)
                {
                    switch (item)
                    {
                        case nameof(JW_SeniorSubChain.TargetUrl):
                            // When Result is false the column keeps its old value and does not
                            // count toward needUpdate.
                            URLEditResult _EditResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(model.TargetUrl, para);
                            if (_EditResult.Result)
                            {
                                model.TargetUrl = _EditResult.NewValue;
                                needUpdate = true;
                            }
                            break;
                        case nameof(JW_SeniorSubChain.Target1):
                            URLEditResult _EditResult3 = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(model.Target1, para);
                            if (_EditResult3.Result)
                            {
                                model.Target1 = _EditResult3.NewValue;
                                needUpdate = true;
                            }
                            break;
                        case nameof(JW_SeniorSubChain.Target2):
                            URLEditResult _EditResult4 = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(model.Target2, para);
                            if (_EditResult4.Result)
                            {
                                model.Target2 = _EditResult4.NewValue;
                                needUpdate = true;
                            }
                            break;
                        case nameof(JW_SeniorSubChain.Target3):
                            URLEditResult _EditResult5 = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(model.Target3, para);
                            if (_EditResult5.Result)
                            {
                                model.Target3 = _EditResult5.NewValue;
                                needUpdate = true;
                            }
                            break;
                        default:
                            break;
                    }
                }
                return needUpdate;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// A null model is a no-op. PauseOnUpdate runs first and CheckConv runs only when
        /// EditorConfig.IsConv is true. Exceptions from either are logged and swallowed.
        /// </summary>
        public static void UpdateTrackPara(DBKey aKey, MSeniorSubChain aModel, List<string> aColumns, string aPCPara)
        {
            try
            {
                if (aModel == null)
                    return;
                PauseOnUpdate(aModel, aColumns);
                if (!EditorConfig.IsConv)
                    return;
                CheckConv(aModel, aColumns, aPCPara);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
