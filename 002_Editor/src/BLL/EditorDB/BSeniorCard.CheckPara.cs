/*
 * Rewrites the URL fields of every senior card row inside one database transaction. Each row's
 * TargetUrl, ProUrl1 and ProUrl2 get a parameter string built from the database key, then the row
 * is validated, its tag and timestamp are set, and it is written back. A row is written back only
 * when at least one URL field changed. Group UUIDs of written rows are collected for tree status
 * counts, and those counts are committed only after the database commit. UpdateTrackPara
 * separately strips tracking parameters from chosen columns and, when conversion is enabled, adds
 * them back.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Bll.Validate.Template;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorCard
    {
        /// <summary>
        /// 高级卡片自动校验
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        /// <param name="aCurrentCount"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // Every command below is built on this helper's connection, so all row updates commit
            // or roll back together as one batch.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            // Collects the group UUID of each written row during the loop; the counts are applied
            // only by _TreeStatus.Commit after the database commit.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            // Returning from inside this try skips both Commit and Rollback, but the finally block
            // still releases the writer and reports progress.
            try
            {
                //提前判断是否取消，用于快速响应取消动作
                if (aComm.IsCancel) { return; }

                //SELECT 字段
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                     new SqlColumn(){ ColumnName = JW_SeniorCard._ConstsSeniorCard.UUID, TableName=JW_SeniorCard.TableName},
                     new SqlColumn(){ ColumnName = JW_SeniorCard._ConstsSeniorCard.GroupUUID, TableName=JW_SeniorCard.TableName} ,
                     new SqlColumn(){ ColumnName = JW_SeniorCard._ConstsSeniorCard.TargetUrl, TableName=JW_SeniorCard.TableName} ,
                     new SqlColumn(){ ColumnName = JW_SeniorCard._ConstsSeniorCard.ProUrl1, TableName=JW_SeniorCard.TableName} ,
                     new SqlColumn(){ ColumnName = JW_SeniorCard._ConstsSeniorCard.ProUrl2, TableName=JW_SeniorCard.TableName} ,
                     new SqlColumn(){ ColumnName = JW_SeniorCard._ConstsSeniorCard.Tag, TableName=JW_SeniorCard.TableName} ,
                };

                //UPDATE字段
                string[] _UpdateColumns = new string[] {
                    JW_SeniorCard._ConstsSeniorCard.TargetUrl,
                    JW_SeniorCard._ConstsSeniorCard.ProUrl1,
                    JW_SeniorCard._ConstsSeniorCard.ProUrl2,
                    JW_SeniorCard._ConstsSeniorCard.GroupUUID,
                    JW_SeniorCard._ConstsSeniorCard.Tag,
                    JW_SeniorCard._ConstsSeniorCard.LastUpdateTime,
                    };

                // RepDataFormUrl switches on the literal strings "TargetUrl", "ProUrl1" and
                // "ProUrl2", so an entry here only has an effect if its constant's value equals
                // one of those labels.
                List<string> _Fileds = new List<string> {
                    JW_SeniorCard._ConstsSeniorCard.TargetUrl,
                    JW_SeniorCard._ConstsSeniorCard.ProUrl1,
                    JW_SeniorCard._ConstsSeniorCard.ProUrl2};

                // Taken once, so every row written in this run gets the same LastUpdateTime.
                DateTime now = DateTime.Now;
                bool _TaskResult = true;

                // The key's Key value is placed into the configured default format, and the
                // resulting text is what gets appended to each URL field.
                string XLPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);

                //提前判断是否取消，用于快速响应取消动作
                if (aComm.IsCancel) { return; }

                // The update and default-tag commands are prepared once and reused for every row
                // by resetting their parameters; the reader stays open while those commands run on
                // the same connection.
                using (DbCommand selectCommand = _SeniorCard.GetSelectCommand(_DBHelper.Conn, null, null, null, _SelectColumns))
                using (DbCommand _Update = _SeniorCard.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                using (DbCommand defaultTag = _SeniorCard.GetDefaultTagCommand(_DBHelper.Conn, 0))
                using (DbDataReader reader = _SeniorCard.ExecuteReader(selectCommand))
                {
                    // A null reader means no rows are processed, and control falls through to the
                    // commit with nothing written.
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            if (!_TaskResult) { return; }

                            //提前判断是否取消，用于快速响应取消动作
                            if (aComm.IsCancel) { return; }

                            //转为Model
                            MSeniorCard _item = new MSeniorCard();
                            // Fills only the columns listed in _SelectColumns, so the other
                            // properties of the model keep their default values.
                            ReaderToModel(reader, _item, _SelectColumns);

                            //根据字段做更名
                            bool isSuccess = RepDataFormUrl(_item, XLPara, _Fileds);

                            //处理不成功的继续处理下一行
                            if (!isSuccess) { continue; }
                            //成功后的处理
                            {
                                //校验
                                List<ValidResult> validResult = ToValid(aKey, _item);

                                List<LocalStatusModel> errorList = null;
                                if (validResult != null && validResult.Count > 0) 
                                {
                                    errorList = new List<LocalStatusModel>();
                                    foreach (ValidResult v in validResult)
                                    {
                                        LocalStatusModel model = new LocalStatusModel();
                                        model.ColumnName = v.ColumnName;
                                        model.ErrorCode = v.ErrorCode;
                                        errorList.Add(model);
                                    }
                                }
                                
                                //未修改的改为已修改
                                if (_item.Tag == ETagType.Default)
                                {
                                    // Only an unchanged row (Default) is moved to Update; any other
                                    // tag is written back unchanged.
                                    _item.Tag = ETagType.Update;
                                }


                                // Set after the tag change so that both values go out together
                                // through the LastUpdateTime and Tag entries in _UpdateColumns.
                                _item.LastUpdateTime = now;

                                //将值输入到 Paramater
                                _SeniorCard.SetParameter(_Update, JW_SeniorCard._ConstsSeniorCard.UUID, _item.UUID);
                                // UUID is set separately because it identifies the row and is not
                                // one of the updated columns.
                                _SeniorCard.SetParameter(_Update, _item, _UpdateColumns);
                                // The update for a row runs before its default-tag statement, so
                                // the second statement acts on the row as already rewritten.
                                _SeniorCard.ExecuteNonQuery(_Update);

                                //更新默认值
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    // When IgnoreTagCheck is 0, a second statement runs against
                                    // the same UUID after every successful update.
                                    _SeniorCard.SetParameter(defaultTag, JW_SeniorCard._ConstsSeniorCard.UUID, _item.UUID);
                                    _SeniorCard.ExecuteNonQuery(defaultTag);
                                }


                                //状态统计处理
                                _TreeStatus.Add(EDataType.SeniorCard, _item.GroupUUID);
                            }
                        }
                    }
                }

                //提前判断是否取消，用于快速响应取消动作
                if (aComm.IsCancel || !_TaskResult)
                {
                    // On cancellation here all row updates from this run are discarded and the
                    // tree status counts are never committed.
                    _DBHelper.Rollback();
                    return;
                }
                // The database commit comes first, so tree status counts are applied only for rows
                // that were actually saved.
                _DBHelper.Commit();

                //处理树状统计
                _TreeStatus.Commit();
            }
            catch (Exception ex)
            {
                // Any exception rolls back the whole batch, so one failing row also discards the
                // updates already made to earlier rows in this run.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("注入全局参数异常，类名：BSeniorCard，方法名 CheckPara", ex);
            }
            finally
            {
                // Runs on every exit path, including cancellation and errors, so progress is
                // always reported as aCurrentCount out of aComm.MaxValue.
                _DBHelper.ReleaseWriter();
                aComm.ReportValue(aCurrentCount, aComm.MaxValue, null);
            }
        }

        /// <summary>
        /// 根据字段做名字替换
        /// </summary>
        /// <param name="aItem"></param>
        /// <param name="XLPara"></param>
        /// <param name="Fileds"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool RepDataFormUrl(MSeniorCard aItem, string XLPara, List<string> Fileds)
        {
            // Becomes true as soon as any single field is rewritten; the caller uses it to decide
            // whether to save the row at all.
            bool MY_Changed = false;
            try
            {
                foreach (string column in Fileds)
                {
                    // A field name that matches no case label is ignored and leaves the model
                    // unchanged.
                    switch (column)
                    {
                        case "TargetUrl":
                            {
                                var value = aItem.TargetUrl;
                                var result = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(value, XLPara);
                                // When the editor reports no change, the field keeps its old
                                // value.
                                if (result.Result == false)
                                {
                                    // Inside a switch within foreach, continue moves straight on
                                    // to the next field name.
                                    continue;
                                }
                                MY_Changed = true;
                                aItem.TargetUrl = result.NewValue;
                                // break leaves only the switch, and the loop goes on to the next
                                // field.
                                break;
                            }
                        case "ProUrl1":
                            {
                                var value = aItem.ProUrl1;
                                var result = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(value, XLPara);
                                if (result.Result == false)
                                {
                                    continue;
                                }
                                MY_Changed = true;
                                aItem.ProUrl1 = result.NewValue;
                                break;
                            }
                        case "ProUrl2":
                            {
                                var value = aItem.ProUrl2;
                                var result = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(value, XLPara);
                                if (result.Result == false)
                                {
                                    continue;
                                }
                                MY_Changed = true;
                                aItem.ProUrl2 = result.NewValue;
                                break;
                            }
                    }
                }
                // For example, if TargetUrl is accepted but ProUrl1 and ProUrl2 are rejected, the
                // result is true and only TargetUrl has been rewritten.
                return MY_Changed;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("RepDataFormUrl方法异常", ex);
                // An exception makes the caller skip the row. Fields rewritten before the
                // exception stay changed on the in-memory model but are never saved.
                return false;
            }
        }

        /// <summary>
        /// 更新轨迹参数
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aModel"></param>
        /// <param name="aColumns"></param>
        /// <param name="aPCPara"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateTrackPara(DBKey aKey, MSeniorCard aModel, List<string> aColumns, string aPCPara)
        {
            // Removal always runs, while adding back depends on EditorConfig.IsConv, so with
            // conversion off the chosen columns are left without tracking parameters.
            try
            {
                // A null model is a no-op, and no error is logged.
                if (aModel == null) { return; }
                //更新值，包含白名单网站处理
                RemoveTrackParaFromColumns(aModel, aColumns);

                //系统参数是否转换
                if (!EditorConfig.IsConv) { return; }

                //转换文件值，存储模板变量
                AddTrackParaToColumns(aModel, aColumns, aPCPara);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so aModel may be left with only
                // RemoveTrackParaFromColumns applied if AddTrackParaToColumns fails.
                App.Logging.LogContext.GetLogger().Print.Error("轨迹参数处理，类名：BSeniorCard，方法名 UpdateTrackPara", ex);
            }
        }
    }
}
