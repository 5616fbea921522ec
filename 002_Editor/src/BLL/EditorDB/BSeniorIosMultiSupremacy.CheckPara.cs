/*
 * Rewrites URL columns of iOS multi-supremacy rows and applies a default parameter string to every
 * stored row's TargetUrl inside one database transaction. URLEditFun edits the target and app
 * download URLs of one in-memory row from a condition template and reports whether anything
 * changed. CheckPara reads UUID, GroupUUID, TargetUrl and Tag for all rows and passes each one to
 * ApplyDefaultPara. Only rows whose URL changed are validated, re-tagged, written back and
 * recorded in the tree edit status. The transaction and the tree status are committed together at
 * the end, and cancellation or an exception rolls the transaction back.
 */
using System;
using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;

using Pro.Common;
using Editor.Domain.Config;
using System.Collections.Concurrent;
using Editor.Domain.SQL.Model;
using Editor.BLL.Validate.Template;
using log4net;
using Privonex.shenmaapi.Model;
namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosMultiSupremacy
    {
        /// <summary>
        /// Edits aSource in place and returns true if at least one URL column got a new value.
        /// Column names in the template that match no case are ignored.
        /// </summary>
        public static bool URLEditFun(MSeniorIosMultiSupremacy aSource, MConditionTemplate aModel)
        {
            bool changed = false;

            try
            {
                // AppLibRelations is a JSON list, and a null result means no app slot is
                // protected. Invalid JSON throws, so the catch block logs it and the method
                // returns false before any column is edited.
                var appRelations = MyJson.Deserialize<List<AppLibRelation>>(aSource.AppLibRelations);
                foreach (var colum in aModel.URLModel.Coloums)
                {
                    switch (colum)
                    {
                        case "TargetUrl":

                            // The helper's Result flag decides whether NewValue is used, so a
                            // column whose edit reports false keeps its current value.
                            var targetResult = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                            if (targetResult.Result)
                            {
                                aSource.TargetUrl = targetResult.NewValue;
                                changed = true;
                            }

                            continue;
                        case "App1DownloadUrl":

                            // An app slot that is linked to an app library entry with UseFlag set
                            // is skipped. For example, a relation {AppIndex: 1, UseFlag: true}
                            // leaves App2DownloadUrl untouched while App1 and App3 are still
                            // edited; AppIndex runs from 0 to 2 for apps 1 to 3.
                            if (appRelations != null && appRelations.Find(r => r.AppIndex == 0 && r.UseFlag == true) != null) { continue; }

                            var app1Result = URLEditHelper.URLEditHttp(aSource.App1DownloadUrl, aModel);
                            if (app1Result.Result)
                            {
                                aSource.App1DownloadUrl = app1Result.NewValue;
                                changed = true;
                            }

                            continue;
                        case "App2DownloadUrl":
                            if (appRelations != null && appRelations.Find(r => r.AppIndex == 1 && r.UseFlag == true) != null) { continue; }

                            var app2Result = URLEditHelper.URLEditHttp(aSource.App2DownloadUrl, aModel);
                            if (app2Result.Result)
                            {
                                aSource.App2DownloadUrl = app2Result.NewValue;
                                changed = true;
                            }
                            continue;
                        case "App3DownloadUrl":
                            if (appRelations != null && appRelations.Find(r => r.AppIndex == 2 && r.UseFlag == true) != null) { continue; }

                            var app3Result = URLEditHelper.URLEditHttp(aSource.App3DownloadUrl, aModel);
                            if (app3Result.Result)
                            {
                                aSource.App3DownloadUrl = app3Result.NewValue;
                                changed = true;
                            }
                            continue;
                    }

                }
            }
            catch (Exception ex)
            {
                // Columns edited before the exception stay changed on aSource, but the method
                // still returns the flag as it stood when the exception was thrown.
                LogManager.GetLogger(typeof(BSeniorIosMultiSupremacy)).Error(ex);
            }

            return changed;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // The transaction, the writer released in finally and the tree status all belong to
            // this key. The commands below run on its connection, so every row update commits or
            // rolls back as one unit.
            var transaction = new DBHelper(aKey);
            transaction.BeginTransaction();
            var treeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                // Returning here or on the later cancel checks skips the commit, but the finally
                // block still releases the writer and reports progress.
                if (aComm.IsCancel) { return; }

                // Only these four columns are loaded into each model. The other properties of the
                // model keep their defaults and are never written back.
                SqlColumn[] queryColumn = new SqlColumn[]
                {
                    new SqlColumn(){ColumnName=nameof(JW_SeniorIosMultiSupremacy.UUID), TableName = JW_SeniorIosMultiSupremacy.TableName},

                    new SqlColumn(){ColumnName=nameof(JW_SeniorIosMultiSupremacy.GroupUUID), TableName = JW_SeniorIosMultiSupremacy.TableName},
                    new SqlColumn(){ColumnName=nameof(JW_SeniorIosMultiSupremacy.TargetUrl), TableName = JW_SeniorIosMultiSupremacy.TableName},

                                new SqlColumn(){ColumnName=nameof(JW_SeniorIosMultiSupremacy.Tag), TableName = JW_SeniorIosMultiSupremacy.TableName},


                };
                // These are the columns the update command writes. UUID is set separately as the
                // row key, so GroupUUID and Tag are rewritten with the values just read.
                string[] UpdateColumns = new[]
                {
                    nameof(JW_SeniorIosMultiSupremacy.TargetUrl),

                    nameof(JW_SeniorIosMultiSupremacy.GroupUUID),

                    nameof(JW_SeniorIosMultiSupremacy.Tag),

                    nameof(JW_SeniorIosMultiSupremacy.LastUpdateTime)

                };

                // This lists which fields ApplyDefaultPara edits, and it only recognises
                // TargetUrl.
                List<string> groupFilterList = new List<string> { nameof(JW_SeniorIosMultiSupremacy.TargetUrl) };

                // The time is taken once, so every row updated in this run gets the same
                // LastUpdateTime.
                var updateTime = DateTime.Now;
                var taskResult = true;
                // The default parameter string is built from a configured format filled with this
                // key's Key value.
                var filePara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                if (aComm.IsCancel) { return; }
                // The update and tag commands are created once with placeholder ids and reused for
                // each row by resetting their parameters.
                using (var cmd_data = _Dal.GetSelectCommand(transaction.Conn, null, null, null, queryColumn))
                {
                    using (var cmd_update = _Dal.GetUpdateCommand(transaction.Conn, 0L, UpdateColumns))
                    {
                        using (var cmd_defaultTag = _Dal.GetDefaultTagCommand(transaction.Conn, 0L))
                        {


                            using (var reader = _Dal.ExecuteReader(cmd_data))
                            {

                                // A null reader updates no rows, and the transaction is still
                                // committed.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (!taskResult) { return; }

                                        if (aComm.IsCancel) { return; }



                                        MSeniorIosMultiSupremacy item = new MSeniorIosMultiSupremacy();

                                        ReaderToModel(reader, item, queryColumn);



                                        // A row is written only when adding the parameter changed
                                        // its TargetUrl. Rows that already carry it, or whose edit
                                        // failed, are left as they are.
                                        if (ApplyDefaultPara(item, filePara, groupFilterList))
                                        {
                                            // Validation errors are copied into LocalStatusModel
                                            // entries. The row is still updated whatever the
                                            // validation finds.
                                            var validResults = ToValid(aKey, item);


                                            List<LocalStatusModel> statusList = null;
                                            if (validResults != null && validResults.Count > 0)
                                            {
                                                statusList = new List<LocalStatusModel>();
                                                foreach (var error in validResults)
                                                {
                                                    var localError = new LocalStatusModel();

                                                    localError.ColumnName = error.ColumnName;

                                                    localError.ErrorCode = error.ErrorCode;

                                                    statusList.Add(localError);
                                                }
                                            }
                                            // An untouched row (Default) is re-tagged Update so it
                                            // is marked as edited. Other tag values are kept as
                                            // they are.
                                            if (item.Tag == ETagType.Default)
                                            {
                                                item.Tag = ETagType.Update;
                                            }



                                            // UUID is bound first as the key, then the model's
                                            // values for UpdateColumns, before the update runs.
                                            item.LastUpdateTime = updateTime;
                                            _Dal.SetParameter(cmd_update, nameof(JW_SeniorIosMultiSupremacy.UUID), item.UUID);
                                            _Dal.SetParameter(cmd_update, item, UpdateColumns);
                                            _Dal.ExecuteNonQuery(cmd_update);
                                            // The command from GetDefaultTagCommand runs for this
                                            // row only when the IgnoreTagCheck setting is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                _Dal.SetParameter(cmd_defaultTag, nameof(JW_SeniorIosMultiSupremacy.UUID), item.UUID);
                                                _Dal.ExecuteNonQuery(cmd_defaultTag);
                                            }
                                            // The group of each changed row is queued for the tree
                                            // status. This takes effect only through
                                            // treeStatus.Commit after the database commit.
                                            treeStatus.Add(EDataType.SeniorIosMultiSupremacy, item.GroupUUID);
                                        }

                                    }

                                }
                            }
                        }

                    }
                }

                // A cancel flagged after the last row has been read still discards every update
                // made in this run.
                if (aComm.IsCancel || !taskResult)
                {
                    transaction.Rollback();
                    return;
                }

                // The database commits before the tree status, so the tree is only marked for
                // changes that were saved.
                transaction.Commit();
                treeStatus.Commit();

            }
            catch (Exception ex)
            {

                // Any exception undoes all row updates in the run, and the queued tree status is
                // never committed.
                transaction.Rollback();
                LogManager.GetLogger(typeof(BSeniorIosMultiSupremacy)).Error(ex);
            }
            finally
            {

                // This runs on every path, including early returns, so the writer taken for this
                // key is always released.
                transaction.ReleaseWriter();

                // Progress is reported with aCurrentCount even when the run was cancelled or
                // failed.
                aComm.ReportValue(aCurrentCount, aComm.MaxValue, null);
            }
        }

        /// <summary>
        /// Adds aBaseValue as URL parameters to the fields named in aGroupFilter and returns true
        /// if any of them changed. Filter names other than TargetUrl are ignored.
        /// </summary>
        private static bool ApplyDefaultPara(MSeniorIosMultiSupremacy aFileSource, string aBaseValue, List<string> aGroupFilter)
        {
            try
            {
                var changed = false;

                foreach (var filter in aGroupFilter)
                {

                    if (filter == nameof(JW_SeniorIosMultiSupremacy.TargetUrl))
                    {
                        var editResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aFileSource.TargetUrl, aBaseValue);
                        if (editResult.Result)
                        {
                            aFileSource.TargetUrl = editResult.NewValue;
                            changed = true;
                        }
                    }

                }

                return changed;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(typeof(BSeniorIosMultiSupremacy)).Error(ex);
                // A failed edit counts as unchanged, so CheckPara skips the row. The model may
                // already hold a changed TargetUrl, but it is not written.
                return false;
            }
        }

    }

}
