/*
 * Rewrites URL parameters in the lists table and writes the changed rows back. CheckPara opens one
 * transaction and reads each row's UUID, tag, six URL columns and update time.
 * ApplyUrlReplacements tries each URL column against a host string built from configuration and
 * the database key. A row with at least one changed column is validated, retagged, stamped and
 * updated, and its group is recorded for a tree-status commit that runs only after the database
 * commit. UpdateTrackPara cleans a single model's URLs in the given columns and, when conversion
 * is enabled in configuration, also runs a cross-field replacement.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Pro.Common;
using Editor.BLL.Factory;
using Editor.Domain.SQL.Model;
using App.Logging;
using UrlParameterEditing;
using Editor.Domain.EditorDB.TableColumn;

namespace Editor.BLL.EditorDB
{
    public partial class BLists
    {
        #region 用户自定义方法
        /// <summary>
        /// 检测参数
        /// </summary>
        /// <param name="aKey">数据库Key</param>
        /// <param name="aComm">任务命令</param>
        /// <param name="aCurrentCount">当前进度</param>
        /// <returns></returns>
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // The helper and its transaction are created before the try block, so a failure here
            // is not rolled back or logged by the catch below.
            DBHelper _DBHelper = new DBHelper(aKey);
            //开始事物
            _DBHelper.BeginTransaction();
            // Collects the group UUIDs of changed rows during the loop. They are committed only
            // after the database transaction commits, so a rollback leaves tree status untouched.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            // Every return inside this block, including the cancellation checks, passes through
            // the finally block, which releases the writer and reports progress.
            try
            {
                if (aComm.IsCancel)
                    return;
                //检测SQL
                #region SQL

                SqlColumn[] _SelectColumns = new SqlColumn[]
                    {
                        new SqlColumn( ){ ColumnName = CLists.UUID, TableName = Editor.Domain.EditorDB.JW_Lists.TableName},
                        new SqlColumn( ){ ColumnName = CLists.Tag, TableName = Editor.Domain.EditorDB.JW_Lists.TableName},
                        new SqlColumn( ){ ColumnName = CLists.Url1, TableName = Editor.Domain.EditorDB.JW_Lists.TableName},
                        new SqlColumn( ){ ColumnName = CLists.Url2, TableName = Editor.Domain.EditorDB.JW_Lists.TableName},
                        new SqlColumn( ){ ColumnName = CLists.Url3, TableName = Editor.Domain.EditorDB.JW_Lists.TableName},
                        new SqlColumn( ){ ColumnName = CLists.Url4, TableName = Editor.Domain.EditorDB.JW_Lists.TableName},
                        new SqlColumn( ){ ColumnName = CLists.Url5, TableName = Editor.Domain.EditorDB.JW_Lists.TableName},
                        new SqlColumn( ){ ColumnName = CLists.Url6, TableName = Editor.Domain.EditorDB.JW_Lists.TableName},
                        new SqlColumn( ){ ColumnName = CLists.LastUpdateTime, TableName = Editor.Domain.EditorDB.JW_Lists.TableName},
                    };

                // Column order matters here: SetParameter(model, columns) fills the update command
                // from the model in this order. UUID comes last and is also set separately as the
                // key before the column values are applied.
                string[] _UpdateColumns = new string[]
                    {
                        CLists.Url1,
                        CLists.Url2,
                        CLists.Url3,
                        CLists.Url4,
                        CLists.Url5,
                        CLists.Url6,
                        CLists.Tag,
                        CLists.LastUpdateTime,
                        CLists.UUID
                    };

                // These names are matched by the switch in ApplyUrlReplacements, so each entry
                // must be one of Url1 to Url6.
                List<string> _URLColumns = new List<string>()
                    { 
                        CLists.Url1, CLists.Url2, 
                        CLists.Url3, CLists.Url4,
                        CLists.Url5, CLists.Url6
                    };

                #endregion
                // Taken once, so every row changed in this run gets the same LastUpdateTime.
                DateTime _UpdateTime = DateTime.Now;

                //过滤URL主体
                bool _TaskResult = true;
                // DefaultXLPara is a format string: {0} receives the database key and {1} receives
                // 1 here, or 2 for the main default host below.
                string _ReplaceUrlHost = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 1);
                string _MainDefaultHost = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 2);
                if (aComm.IsCancel)
                    return;
                //创建命令
                using (DbCommand aSelectCom = listsDal.GetSelectCommand(_DBHelper.Conn, null, null, null, _SelectColumns))
                {
                    // The commands are built once and reused for every row, with only their
                    // parameters reset, so all row updates go through the same connection and
                    // transaction.
                    using (DbCommand _updateComm = listsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    {
                        using (DbCommand defaultTagCom = listsDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader _DataReader = listsDal.ExecuteReader(aSelectCom))
                            {
                                // A null reader means no rows are processed; control still reaches
                                // the commit below.
                                if (_DataReader != null)
                                {
                                    while (_DataReader.Read())
                                    {
                                        // Checked on every row, so cancelling mid-scan stops
                                        // before the next row is changed.
                                        if (_TaskResult == false)
                                            return;
                                        if (aComm.IsCancel)
                                            return;

                                        MLists aModel = new MLists();
                                        // Only the columns in _SelectColumns are copied into the
                                        // model. Other model properties keep whatever MLists gives
                                        // them by default.
                                        ReaderToModel(_DataReader, aModel, _SelectColumns);
                                        // Rows where no URL column changed are skipped entirely:
                                        // no validation, no tag change and no update.
                                        if (ApplyUrlReplacements(aModel, _ReplaceUrlHost, _URLColumns))
                                        {
                                            // Each validation failure is copied into a
                                            // LocalStatusModel that carries its column name and
                                            // error code. An empty or null result leaves
                                            // listStatusModel null.
                                            List<ValidResult> aValResult = ToValid(aKey, aModel);
                                            List<LocalStatusModel> listStatusModel = null;
                                            if (aValResult != null && aValResult.Count >= 1)
                                            {
                                                listStatusModel = new List<LocalStatusModel>();
                                                foreach (ValidResult vl in aValResult)
                                                {
                                                    LocalStatusModel lslm = new LocalStatusModel();
                                                    lslm.ColumnName = vl.ColumnName;
                                                    lslm.ErrorCode = vl.ErrorCode;
                                                    listStatusModel.Add(lslm);
                                                }
                                            }

                                            // Only a Default tag is promoted to Update. Any other
                                            // tag value is written back unchanged.
                                            if (aModel.Tag == ETagType.Default)
                                            {
                                                aModel.Tag = ETagType.Update;
                                            }
                                            aModel.LastUpdateTime = _UpdateTime;
                                            // The UUID parameter selects the row. The next call
                                            // then fills the remaining update parameters from the
                                            // model.
                                            listsDal.SetParameter(_updateComm, CLists.UUID, aModel.UUID);
                                            listsDal.SetParameter(_updateComm, aModel, _UpdateColumns);
                                            listsDal.ExecuteNonQuery(_updateComm);
                                            // With IgnoreTagCheck at 0, a second command keyed by
                                            // the same UUID runs after every updated row. Any
                                            // other value skips it.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                listsDal.SetParameter(defaultTagCom, CLists.UUID, aModel.UUID);
                                                listsDal.ExecuteNonQuery(defaultTagCom);
                                            }
                                            // Marks the row's group for a later tree-status
                                            // refresh. This is applied only by _TreeStatus.Commit
                                            // after a successful database commit.
                                            _TreeStatus.Add(EDataType.Lists, aModel.GroupUUID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // A cancel seen after the loop still discards every row update made in this
                // transaction.
                if (aComm.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    return;
                }
                else
                {
                    // The database commit comes first so tree status is never committed for
                    // updates that were rolled back.
                    _DBHelper.Commit();
                    _TreeStatus.Commit();
                    return;
                }
            }
            catch (Exception e)
            {
                // Any exception in the scan or the updates undoes all rows changed so far and is
                // logged, not rethrown.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(CheckParaLogHeadings.RowNumber, e);
                return;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
                // Progress is reported as aCurrentCount out of aComm.MaxValue whatever the
                // outcome, including cancel and error.
                aComm.ReportValue(aCurrentCount, aComm.MaxValue);
            }
        }

        /// <summary>
        /// 替换URL主体
        /// </summary>
        /// <param name="aModel">ML模型</param>
        /// <param name="ReplaceUrlHost">替换Host</param>
        /// <param name="aURLColumns">URL列数组</param>
        /// <returns></returns>
        private static bool ApplyUrlReplacements(MLists aModel, string ReplaceUrlHost, List<string> aURLColumns)
        {
            // A failure part-way through can leave earlier URL properties already replaced on the
            // model. The catch returns false, so the caller does not write that row.
            try
            {
                bool Result = false;
                // Result becomes true if at least one column is replaced. For example, if only
                // Url3 and Url5 succeed, those two properties are changed and true is returned.
                foreach (string item in aURLColumns)
                {
                    switch (item)
                    {
                        case CLists.Url1:
                            // When Result is false, NewValue is ignored and the property keeps its
                            // value.
                            URLEditResult eResult1 = UrlParameterEditor.ReplaceUrlParameter(aModel.Url1, ReplaceUrlHost);
                            // This continue moves to the next column in the foreach. The break
                            // statements only leave the switch, so both paths go on to the next
                            // column.
                            if (eResult1.Result == false)
                                continue;
                            aModel.Url1 = eResult1.NewValue;
                            Result = true;
                            break;
                        case CLists.Url2:
                            URLEditResult eResult2 = UrlParameterEditor.ReplaceUrlParameter(aModel.Url2, ReplaceUrlHost);
                            if (eResult2.Result == false)
                                continue;
                            aModel.Url2 = eResult2.NewValue;
                            Result = true;
                            break;
                        case CLists.Url3:
                            URLEditResult eResult3 = UrlParameterEditor.ReplaceUrlParameter(aModel.Url3, ReplaceUrlHost);
                            if (eResult3.Result == false)
                                continue;
                            aModel.Url3 = eResult3.NewValue;
                            Result = true;
                            break;
                        case CLists.Url4:
                            URLEditResult eResult4 = UrlParameterEditor.ReplaceUrlParameter(aModel.Url4, ReplaceUrlHost);
                            if (eResult4.Result == false)
                                continue;
                            aModel.Url4 = eResult4.NewValue;
                            Result = true;
                            break;
                        case CLists.Url5:
                            URLEditResult eResult5 = UrlParameterEditor.ReplaceUrlParameter(aModel.Url5, ReplaceUrlHost);
                            if (eResult5.Result == false)
                                continue;
                            aModel.Url5 = eResult5.NewValue;
                            Result = true;
                            break;
                        case CLists.Url6:
                            URLEditResult eResult6 = UrlParameterEditor.ReplaceUrlParameter(aModel.Url6, ReplaceUrlHost);
                            if (eResult6.Result == false)
                                continue;
                            aModel.Url6 = eResult6.NewValue;
                            Result = true;
                            break;
                    }
                }
                // False means no URL column was edited, and the caller treats the row as
                // unchanged.
                return Result;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(CheckParaLogHeadings.FilterLib, e);
                return false;
            }
        }

        /// <summary>
        /// 更新跟踪值(包括快捷键)
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aModel">ML模型</param>
        /// <param name="aColumns">更新列</param>
        /// <param name="aPCPara">PC转M的前缀字符串</param>
        /// <param name="aMPara">M转PC的前缀字符串</param>
        /// <returns></returns>
        public static void UpdateTrackPara(DBKey aKey, MLists aModel, List<string> aColumns, string aPCPara, string aMPara)
        {
            try
            {
                // A null model is ignored. Note that aColumns is passed on without being checked.
                if (aModel == null)
                    return;
                // Cleaning always runs. The cross-field replacement below runs only when
                // EditorConfig.IsConv is true, after cleaning, with the PC and M prefix strings.
                CleanUrlsInColumns(aModel, aColumns);
                //跨字段转换
                if (EditorConfig.IsConv == false)
                    return;
                ReplaceUrlsInColumns(aModel, aColumns, aPCPara, aMPara);
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so callers get no signal that the model may be
                // partly updated.
                LogContext.GetLogger().Print.Error(CheckParaLogHeadings.FilterLib, e);
            }
        }
        #endregion
    }
}
