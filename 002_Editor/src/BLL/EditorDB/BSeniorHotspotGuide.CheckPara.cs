/*
 * Appends a key-specific parameter to the link columns of the hotspot guide rows and saves changed
 * rows inside one database transaction. The public CheckPara reads each row into a model and hands
 * it to the private CheckPara, which edits the URLs in place. Only rows whose links changed are
 * written back, their tag is marked and their group is recorded in the tree status. Tree status is
 * committed only after the database commit. UpdateTrackPara refreshes tracking parameters on one
 * model's link columns.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.Domain.Common;
using System.ComponentModel;
using Editor.Domain.Error;
using Editor.Domain.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL;
using System.Collections.Concurrent;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHotspotGuide
    {
        /// <summary>
        /// 修改版本号并且标记
        /// </summary>
        /// <param name="aKey"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // The helper owns the connection and transaction that every command below uses; the
            // finally block releases it on every exit, including the early cancel returns.
            DBHelper helper = new DBHelper(aKey);
            helper.BeginTransaction();
            // Collects the group UUIDs of changed rows, which are committed to the tree index only
            // after the database commit succeeds.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                // Cancellation is checked before the commands are built, after them and once per
                // row.
                if (aComm.IsCancel) return;

                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = "UUID", TableName = Editor.Domain.EditorDB.JW_SeniorHotspotGuide.TableName },
                    //标题
                    new SqlColumn() { ColumnName = "Title", TableName = Editor.Domain.EditorDB.JW_SeniorHotspotGuide.TableName },
                    new SqlColumn() { ColumnName = "TargetUrl", TableName = Editor.Domain.EditorDB.JW_SeniorHotspotGuide.TableName },
                    new SqlColumn() { ColumnName = "TargetUrl1", TableName = Editor.Domain.EditorDB.JW_SeniorHotspotGuide.TableName },
                    new SqlColumn() { ColumnName = "TargetUrl2", TableName = Editor.Domain.EditorDB.JW_SeniorHotspotGuide.TableName },
                    new SqlColumn() { ColumnName = "TargetUrl3", TableName = Editor.Domain.EditorDB.JW_SeniorHotspotGuide.TableName }
                };

                string[] _UpdateColumns = new string[]
                {
                    "TargetUrl", "TargetUrl1", "TargetUrl2", "TargetUrl3", "Title", "Tag"
                };
                List<string> UrlColumns = new List<string>()
                {
                    //链接
                    "TargetUrl", "TargetUrl1", "TargetUrl2", "TargetUrl3"
                };

                // One timestamp is taken for the whole run, so every row updated in this pass gets
                // the same LastUpdateTime.
                DateTime _UpdateTime = System.DateTime.Now;
                bool _TaskResult = true;
                // The parameter to append is built once from the configured format and the
                // database key, then reused for every row and every link column.
                string newPara = string.Format(Editor.Domain.Config.DafaultValueConfig.DefaultXLPara, aKey.Key);

                if (aComm.IsCancel) return;
                // The update and default-tag commands are prepared once with parameters and
                // re-executed per row with new values.
                using (DbCommand _SelectCommand = IDB.GetSelectCommand(helper.Conn, null, null, null, _SelectColumns))
                using (DbCommand _UpdateCommand = IDB.GetUpdateCommand(helper.Conn, 0, _UpdateColumns))
                using (DbCommand _DefaultTagCommand = IDB.GetDefaultTagCommand(helper.Conn, 0))
                using (DbDataReader _Reader = IDB.ExecuteReader(_SelectCommand))
                {
                    if (_Reader != null)
                        while (_Reader.Read())
                        {
                            // Stops reading as soon as a failure or cancellation is seen; the
                            // check after the loop then rolls back everything this pass wrote.
                            if (_TaskResult == false) break;

                            if (aComm.IsCancel) break;

                            MSeniorHotspotGuide _Model = new MSeniorHotspotGuide();
                            ReaderToModel(_Reader, _Model, _SelectColumns);

                            // The private overload changes the model's URLs in place and returns
                            // true only if at least one of them changed; rows with no change are
                            // skipped with no write.
                            if (CheckPara(_Model, newPara, UrlColumns))
                            {
                                List<ValidResult> ValidResultList = ToValid(aKey, _Model);
                                List<Editor.Domain.Common.LocalStatusModel> dblLocalStatus = null;
                                if (ValidResultList != null && ValidResultList.Count > 0)
                                {
                                    dblLocalStatus = new List<Editor.Domain.Common.LocalStatusModel>();

                                    foreach (var column in ValidResultList)
                                    {
                                        LocalStatusModel newModel = new LocalStatusModel();
                                        newModel.ColumnName = column.ColumnName;
                                        newModel.ErrorCode = column.ErrorCode;

                                        dblLocalStatus.Add(newModel);
                                    }
                                }

                                // A row still marked Default becomes Update; any other tag is kept
                                // as it is.
                                if (_Model.Tag == ETagType.Default) _Model.Tag = ETagType.Update;

                                _Model.LastUpdateTime = _UpdateTime;

                                // UUID is bound separately from the column values, so the update
                                // is aimed at the row that was read.
                                IDB.SetParameter(_UpdateCommand, "UUID", _Model.UUID);
                                IDB.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                IDB.ExecuteNonQuery(_UpdateCommand);

                                // When the config value is 0 a second command runs for the same
                                // UUID after the main update.
                                if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                {
                                    IDB.SetParameter(_DefaultTagCommand, "UUID", _Model.UUID);
                                    IDB.ExecuteNonQuery(_DefaultTagCommand);
                                }

                                //修改时写入索引
                                _TreeStatus.Add(EDataType.SeniorHotspotGuide, _Model.GroupUUID);
                            }
                        }
                }

                // Cancelling during the loop discards every update already run in this pass,
                // because they all share the single transaction.
                if (aComm.IsCancel || _TaskResult == false)
                {
                    helper.Rollback();
                    return;
                }

                // The database commits first; if it throws, the catch rolls back and the tree
                // status is never committed, so the index does not record unsaved changes.
                helper.Commit();
                _TreeStatus.Commit();
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so callers get no exception and only see
                // the progress report from finally.
                helper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorHotspotGuide.CheckPara", ex);
            }
            finally
            {
                helper.ReleaseWriter();
                // Progress is reported on success, failure and cancellation alike, so the task
                // counter always advances by this step.
                aComm.ReportValue(aCurrentCount, aComm.MaxValue, null);
            }
        }

        /// <summary>
        /// 检查版本号和URL
        /// </summary>
        /// <param name="aModel"></param>
        /// <param name="updatePara"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static bool CheckPara(MSeniorHotspotGuide aModel, string updatePara, List<string> columns)
        {
            //检查链接
            try
            {
                bool updateFlag = false;

                // Column names that match no case are ignored; only the four link names are
                // handled.
                foreach (var column in columns)
                {
                    switch (column)
                    {
                        case "TargetUrl":
                            URLEditResult result = UrlParameterEditor.AddUrlParameter(aModel.TargetUrl, updatePara);
                            // Inside the switch, continue moves on to the next column and leaves
                            // this URL unchanged. Example: if only TargetUrl1 succeeds, only that
                            // field is replaced and the method returns true.
                            if (result.Result == false) continue;
                            aModel.TargetUrl = result.NewValue;
                            updateFlag = true;
                            break;
                        case "TargetUrl1":
                            URLEditResult result1 = UrlParameterEditor.AddUrlParameter(aModel.TargetUrl1, updatePara);
                            if (result1.Result == false) continue;
                            aModel.TargetUrl1 = result1.NewValue;
                            updateFlag = true;
                            break;
                        case "TargetUrl2":
                            URLEditResult result2 = UrlParameterEditor.AddUrlParameter(aModel.TargetUrl2, updatePara);
                            if (result2.Result == false) continue;
                            aModel.TargetUrl2 = result2.NewValue;
                            updateFlag = true;
                            break;
                        case "TargetUrl3":
                            URLEditResult result3 = UrlParameterEditor.AddUrlParameter(aModel.TargetUrl3, updatePara);
                            // Written as an if instead of continue, but it does the same thing:
                            // the URL is replaced only when the edit succeeds.
                            if (result3.Result == true)
                            {
                                aModel.TargetUrl3 = result3.NewValue;
                                updateFlag = true;
                            }
                            break;
                    }
                }

                return updateFlag;
            }
            catch (Exception ex)
            {
                // Fields replaced before the exception stay changed in the model, but the false
                // result makes the caller skip writing the row.
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorHotspotGuide.CheckPara(MSeniorHotspotGuide aModel , string updatePara , List<string> columns)", ex);
                return false;
            }
        }

        #region 智推-跟踪接口SDK
        /// <summary>
        /// 智推-跟踪接口SDK-610接口：客户端展示页面-编辑后的URL（后台维护的实际URL）（达人主页-辅助买家表单）
        /// [显示页URL]URL链接模块更新后自动上传，有区分PC，有token
        /// </summary>
        /// <param name="aKey">对应数据的Key字段</param>
        /// <param name="aModel">所改对应的的具体数据内容</param>
        /// <param name="aColumns">具体对应的表头字段集合</param>
        /// <param name="aPCPara">版本号</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void UpdateTrackPara(DBKey aKey, MSeniorHotspotGuide aModel, List<string> aColumns, string aPCPara)
        {
            try
            {
                // A null model is ignored and produces no log entry.
                if (aModel == null)
                {
                    return;
                }

                // Existing tracking parameters are always removed first, so with the switch off
                // the links end up with no tracking parameters.
                RemoveTrackParaFromColumns(aModel, aColumns);

                //跟踪接口开关
                if (!Editor.Domain.Config.EditorConfig.IsConv)
                {
                    return;
                }

                // Runs only when the switch is on, adding parameters with the given version to the
                // columns just cleaned.
                AddTrackParaToColumns(aModel, aColumns, aPCPara);
            }
            catch (Exception exp)
            {
                // Failures are only logged, so the model may be left after removal but before the
                // add.
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorHotspotGuide.UpdateTrackPara", exp);
            }
        }

        #endregion
    }
}
