/*
 * Adds a tracking parameter to the TargetUrl of senior atlas rows inside one database transaction,
 * and strips or re-adds tracking parameters on a single in-memory model. CheckPara reads UUID,
 * GroupUUID, TargetUrl and Tag for each row the select returns and passes the row to
 * CheckLinkCorect. When that changes the URL, it writes back the URL, tag and timestamp,
 * optionally runs the tag command, and records the group for tree status. The database and tree
 * status commit only after the reader finishes without cancellation or error, and progress is
 * reported in finally on every exit.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Data.SQLite;
using System.Data.Common;
using System.Runtime.CompilerServices;

using Pro.Common;

using Editor.BLL;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;

using Editor.DalInterface.EditorDB;
using Editor.BLL.Factory;
using Editor.BLL.Validate;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAtlas
    {
        #region 方法

        #region CheckPara
        /// <summary>
        /// 检查所有目标链接中的参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // The transaction starts before the try so that the catch can roll it back and the
            // finally can release the writer.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // Returning here still runs finally, which releases the writer and reports
                // progress.
                if (aComm.IsCancel) { return; }

                #region 取数据
                // These names drive which model properties SetParameter copies into the update
                // command, so a column added here must also be in the update statement.
                string[] updateColumns = new List<string> { nameof(JW_SeniorAtlas.TargetUrl), nameof(JW_SeniorAtlas.GroupUUID),
                                                            nameof(JW_SeniorAtlas.Tag), nameof(JW_SeniorAtlas.LastUpdateTime) }.ToArray();

                // Only these four columns are read, so the model's other properties keep their
                // defaults after ReaderToModel.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.UUID), TableName = JW_SeniorAtlas.TableName,},
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.GroupUUID), TableName = JW_SeniorAtlas.TableName,},
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.TargetUrl), TableName = JW_SeniorAtlas.TableName,},
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.Tag), TableName = JW_SeniorAtlas.TableName,},
                };
                #endregion

                #region 变量定义
                //检查的字段列表
                List<string> columnList = new List<string> { nameof(JW_SeniorAtlas.TargetUrl) };
                //检查的参数
                string aPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                //当前更新时间
                DateTime aUpdateDate = DateTime.Now;
                bool _result = true;
                #endregion

                if (aComm.IsCancel) { return; }

                // The three commands are built once and reused for every row with fresh parameter
                // values, while the reader stays open on the same connection.
                using (DbCommand _Select = dal.GetSelectCommand(_DBHelper.Conn, null, null, null, _SelectColumns))
                using (DbCommand _Update = dal.GetUpdateCommand(_DBHelper.Conn, 0, updateColumns))
                using (DbCommand _CheckTagUsed = dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                using (DbDataReader aReader = dal.ExecuteReader(_Select))
                {
                    // A null reader leaves nothing to process, and flow continues to the commit.
                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            #region 小循环
                            if (!_result) { return; }
                            // Cancellation is checked per row; returning disposes the commands and
                            // reader before finally runs.
                            if (aComm.IsCancel) { return; }

                            MSeniorAtlas _result_model = new MSeniorAtlas();
                            ReaderToModel(aReader, _result_model, _SelectColumns);

                            // Rows are written only when the URL actually received the parameter;
                            // rows without a change, or where CheckLinkCorect catches an
                            // exception, are skipped.
                            if (CheckLinkCorect(_result_model, aPara, columnList))
                            {
                                var Mess = ToValid(aKey, _result_model);
                                {
                                    List<LocalStatusModel> _ErrorCode = null;
                                    if (Mess != null && Mess.Count > 0)
                                    {
                                        _ErrorCode = new List<LocalStatusModel>();
                                        foreach (var item in Mess)
                                        {
                                            LocalStatusModel model = new LocalStatusModel();
                                            model.ColumnName = item.ColumnName;
                                            model.ErrorCode = item.ErrorCode;
                                            _ErrorCode.Add(model);
                                        }
                                    }
                                }
                                // Only a Default tag is switched to Update; any other tag is left
                                // as it is.
                                if (_result_model.Tag == ETagType.Default)
                                {
                                    _result_model.Tag = ETagType.Update;
                                }
                                // Every updated row gets the same timestamp, taken once before the
                                // loop.
                                _result_model.LastUpdateTime = aUpdateDate;

                                //运行更新
                                dal.SetParameter(_Update, nameof(JW_SeniorAtlas.UUID), _result_model.UUID);
                                // The UUID parameter is set first, then the four update columns
                                // are copied from the model.
                                dal.SetParameter(_Update, _result_model, updateColumns);
                                dal.ExecuteNonQuery(_Update);

                                // The tag command runs only when IgnoreTagCheck is 0; any other
                                // value skips it.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    dal.SetParameter(_CheckTagUsed, nameof(JW_SeniorAtlas.UUID), _result_model.UUID);
                                    dal.ExecuteNonQuery(_CheckTagUsed);
                                }

                                // The group is recorded once per updated row and is only published
                                // by _TreeStatus.Commit.
                                _TreeStatus.Add(EDataType.SeniorAtlas, _result_model.GroupUUID);
                            }
                            #endregion
                        }
                    }
                }

                // Cancellation during the loop discards all row updates made so far.
                if (aComm.IsCancel || _result == false)
                {
                    _DBHelper.Rollback();
                    return;
                }
                _DBHelper.Commit();
                // Tree status commits after the database commit, so it is not published for data
                // that failed to commit.
                _TreeStatus.Commit();
            }
            catch (Exception aE)
            {
                // Exceptions are logged and swallowed, so the caller sees only the progress
                // report.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(aE);
            }
            finally
            {
                _DBHelper.ReleaseWriter();
                aComm.ReportValue(aCurrentCount, aComm.MaxValue);
            }
        }

        /// <summary>
        /// Returns true when at least one listed column changed, editing md.TargetUrl in place;
        /// only TargetUrl is handled, and null or other names are ignored. For example, with
        /// columns [TargetUrl], a Result of true replaces the URL and returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CheckLinkCorect(MSeniorAtlas md, string aPara, List<string> aColumnList)
        {
            try
            {
                bool isBackTrue = false;
                foreach (string item in aColumnList)
                {
                    if (item == null) { continue; }

                    if (item == nameof(JW_SeniorAtlas.TargetUrl))
                    {
                        var urlEdit = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(md.TargetUrl, aPara);
                        if (urlEdit.Result)
                        {
                            md.TargetUrl = urlEdit.NewValue;
                            isBackTrue = true;
                        }
                    }
                }

                return isBackTrue;
            }
            catch (Exception aE)
            {
                App.Logging.LogContext.GetLogger().Print.Error(aE);
                // An exception counts as "no change", so CheckPara skips the row.
                return false;
            }
        }
        #endregion

        #region UpdateTrackPara
        /// <summary>
        /// 转监测
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateTrackPara(DBKey aKey, MSeniorAtlas aModel, List<string> aColumns, string aPCPara)
        {
            try
            {
                if (aModel == null) { return; }

                // Tracking parameters are removed whatever the configuration says; with IsConv
                // false the call only strips them, and with IsConv true it re-adds them using
                // aPCPara.
                RemoveTrackParaFromColumns(aModel, aColumns);

                if (!EditorConfig.IsConv) { return; }
                AddTrackParaToColumns(aModel, aColumns, aPCPara);
            }
            catch (Exception aE)
            {
                // Errors are logged only, so the model may be left stripped but not re-tagged.
                App.Logging.LogContext.GetLogger().Print.Error(aE);
            }
        }
        #endregion
        #endregion
    }
}
