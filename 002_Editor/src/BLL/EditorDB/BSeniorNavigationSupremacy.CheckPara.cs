/*
 * Rewrites the three target URL fields of SeniorNavigationSupremacy records. URLEditFun applies a
 * caller's edit template to one in-memory record. CheckPara runs a batch pass inside one
 * transaction. It reads rows through a select built with no filter arguments, and
 * ReplaceDefaultPara substitutes a key-derived default parameter into each row's URLs. Each row
 * whose URLs changed is then validated, written back, optionally passed to the tag command, and
 * its group is queued for a tree status commit. The static constructor binds the shared
 * data-access object that every method here uses.
 */
using System;
using System.Collections.Generic;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using System.Data.Common;
using Editor.Domain.Common;
using Editor.Domain.Error;
using System.Collections.Concurrent;
using Editor.Domain.Config;
using Editor.Domain.SQL.Model;
using Editor.Domain.CommEnum;
using Editor.BLL.Factory;
using System.Windows;

namespace Editor.BLL.EditorDB
{ 
    public partial class BSeniorNavigationSupremacy
    {
        static BSeniorNavigationSupremacy()
        {
            // The shared data-access object is assigned once, before any static member of the
            // class runs.
            SeniorNavigationSupremacy = DalFactory.EditorDB.SeniorNavigationSupremacy;
        }
        
        public static bool URLEditFun(MSeniorNavigationSupremacy aSource, MConditionTemplate aModel)
        {
            // Stays false unless at least one listed column changes, so the caller can tell
            // whether the record needs saving.
            bool bo_Edit = false;
            try
            {
                // Only the three URL column names are handled, and any other name in Coloums is
                // skipped. A name listed twice is edited again, starting from its already edited
                // value.
                foreach (string lColumn in aModel.URLModel.Coloums)
                {
                    switch (lColumn)
                    {
                        #region SeniorNavigationSupremacy 底部菜单高级版219
                        case "TargetUrl":
                            {
                                URLEditResult rs_Edit = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                                if (rs_Edit.Result)
                                {
                                    aSource.TargetUrl = rs_Edit.NewValue;
                                    bo_Edit = true;
                                }
                                break;
                            }
                        case "TargetUrl1":
                            {
                                URLEditResult rs_Edit = URLEditHelper.URLEditHttp(aSource.TargetUrl1, aModel);
                                if (rs_Edit.Result)
                                {
                                    aSource.TargetUrl1 = rs_Edit.NewValue;
                                    bo_Edit = true;
                                }
                                break;
                            }
                        case "TargetUrl2":
                            {
                                URLEditResult rs_Edit = URLEditHelper.URLEditHttp(aSource.TargetUrl2, aModel);
                                if (rs_Edit.Result)
                                {
                                    aSource.TargetUrl2 = rs_Edit.NewValue;
                                    bo_Edit = true;
                                }
                                break;
                            }
                        #endregion
                    }
                }
            }
            catch (Exception W)
            {
                // Exceptions are logged and swallowed. Columns edited before the failure stay
                // changed on aSource, and the return value reflects them.
                App.Logging.LogContext.GetLogger().Print.Error(W);
            }
            return bo_Edit;
        }
        
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // The helper owns the connection and the open transaction. Every exit path releases it
            // in the finally block.
            DBHelper lHelper = new DBHelper(aKey);
            lHelper.BeginTransaction();

            // Collects the group ids of changed rows. They are committed only after the database
            // commit succeeds.
            TreeEditStatusFactory iStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // An early return still runs the finally block, so the writer is released and
                // progress is reported.
                if (aComm.IsCancel) { return; }

                // ReaderToModel fills only these columns. UUID keys the update, GroupUUID feeds
                // the status factory, and Tag is needed to decide the Default to Update change.
                SqlColumn[] aColumnS = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = "UUID", TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn() { ColumnName = "GroupUUID", TableName = JW_SeniorNavigationSupremacy.TableName },
                
                #region SeniorNavigationSupremacy 底部菜单高级版219
                new SqlColumn() { ColumnName = "TargetUrl", TableName = JW_SeniorNavigationSupremacy.TableName },
                new SqlColumn() { ColumnName = "TargetUrl1", TableName = JW_SeniorNavigationSupremacy.TableName },
                new SqlColumn() { ColumnName = "TargetUrl2", TableName = JW_SeniorNavigationSupremacy.TableName },
                new SqlColumn() { ColumnName = "Tag", TableName = JW_SeniorNavigationSupremacy.TableName },
                
                #endregion
                    
                 };
                // UUID is absent because it is bound separately as the row key. LastUpdateTime is
                // set on the item just before each update.
                string[] aUpdateColums = new string[] 
                {
                    
                #region SeniorNavigationSupremacy 底部菜单高级版219
                "TargetUrl", 
                "TargetUrl1", 
                "TargetUrl2",
                "GroupUUID",
                "Tag", 
                "LastUpdateTime",
                #endregion
                
                };
                // These are the columns that ReplaceDefaultPara scans on each row.
                List<string> lCheckURL = new List<string>() { "TargetUrl", "TargetUrl1", "TargetUrl2", };
                // One timestamp is shared by every row updated in this pass.
                DateTime lLastUpdateTime = DateTime.Now;

                bool bo_Successful = true;
                // The parameter text is built from a configured format and the database key.
                string lDefaultPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                if (aComm.IsCancel) { return; }

                // The three commands are prepared once and reused for every row, with their
                // parameters rebound per row.
                using (DbCommand aSelectCommand = SeniorNavigationSupremacy.GetSelectCommand(lHelper.Conn, null, null, null, aColumnS))
                {
                    using (DbCommand aUpdateCommand = SeniorNavigationSupremacy.GetUpdateCommand(lHelper.Conn, 0, aUpdateColums))
                    {
                        using (DbCommand nullCommand = SeniorNavigationSupremacy.GetDefaultTagCommand(lHelper.Conn, 0))
                        {
                            using (DbDataReader reader = SeniorNavigationSupremacy.ExecuteReader(aSelectCommand))
                            {
                                // With a null reader no rows are processed, and the empty
                                // transaction is still committed below.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (!bo_Successful) { return; }
                                        if (aComm.IsCancel) { return; }
                                        MSeniorNavigationSupremacy aItem = new MSeniorNavigationSupremacy();
                                        ReaderToModel(reader, aItem, aColumnS);
                                        // Rows with no URL change are skipped entirely, with no
                                        // validation, update or status entry. For example, if only
                                        // TargetUrl changes, the row is updated and all three URL
                                        // values are written.
                                        if (ReplaceDefaultPara(aItem, lDefaultPara, lCheckURL))
                                        {
                                            // Each validation result becomes one local status
                                            // entry holding its column name and error code.
                                            List<ValidResult> ValidationResultList = ToValid(aKey, aItem);
                                            List<LocalStatusModel> aStatusList = null;
                                            if (ValidationResultList != null && ValidationResultList.Count > 0)
                                            {
                                                aStatusList = new List<LocalStatusModel>();
                                                foreach (ValidResult aResult in ValidationResultList)
                                                {
                                                    LocalStatusModel aLocal = new LocalStatusModel();
                                                    aLocal.ColumnName = aResult.ColumnName;
                                                    aLocal.ErrorCode = aResult.ErrorCode;
                                                    aStatusList.Add(aLocal);
                                                }
                                            }

                                            // A Default tag becomes Update, and any other tag
                                            // value is kept as it is.
                                            if (aItem.Tag == ETagType.Default) { aItem.Tag = ETagType.Update; }
                                            aItem.LastUpdateTime = lLastUpdateTime;
                                            // The key is bound first, and then the values for
                                            // every column in aUpdateColums are taken from the
                                            // item.
                                            SeniorNavigationSupremacy.SetParameter(aUpdateCommand, "UUID", aItem.UUID);
                                            SeniorNavigationSupremacy.SetParameter(aUpdateCommand, aItem, aUpdateColums);
                                            SeniorNavigationSupremacy.ExecuteNonQuery(aUpdateCommand);

                                            // The tag command runs only when IgnoreTagCheck is 0.
                                            // Any other value skips it.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                SeniorNavigationSupremacy.SetParameter(nullCommand, "UUID", aItem.UUID);
                                                SeniorNavigationSupremacy.ExecuteNonQuery(nullCommand);
                                            }
                                            // There is one Add per updated row, so a group with
                                            // several changed rows is added several times.
                                            iStatus.Add(EDataType.SeniorNavigationSupremacy, aItem.GroupUUID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // On cancellation the whole pass is rolled back, discarding the rows already
                // updated.
                if (aComm.IsCancel || !bo_Successful) { lHelper.Rollback(); return; }

                // The database commit comes first so that tree status is only committed for data
                // that was saved.
                lHelper.Commit();
                iStatus.Commit();
            }
            catch (Exception W)
            {
                // Any failure during reading, validation or update rolls back every row of the
                // pass.
                lHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(W);
            }
            finally
            {
                lHelper.ReleaseWriter();
                // Runs on every exit path, including early returns and failures, so progress
                // always advances to aCurrentCount.
                aComm.ReportValue(aCurrentCount, aComm.MaxValue);
            }
        }
        
        /// <summary>
        /// Applies the default parameter to each listed URL column of the item and returns true if
        /// any column changed.
        /// </summary>
        private static bool ReplaceDefaultPara(MSeniorNavigationSupremacy aItem, string aPara, List<string> aColumns)
        {
            try
            {
                bool bo_Edit = false;
                foreach (string lColumn in aColumns)
                {
                    switch (lColumn)
                    {
                        case "TargetUrl":
                            {
                                // ReplaceUrlParameter reports in Result whether the URL was
                                // altered, and only then is NewValue copied back.
                                URLEditResult rs_Edit = UrlParameterEditing.UrlParameterEditor.ReplaceUrlParameter(aItem.TargetUrl, aPara);
                                if (rs_Edit.Result)
                                {
                                    aItem.TargetUrl = rs_Edit.NewValue;
                                    bo_Edit = true;
                                }
                                break;
                            }
                        case "TargetUrl1":
                            {
                                URLEditResult rs_Edit = UrlParameterEditing.UrlParameterEditor.ReplaceUrlParameter(aItem.TargetUrl1, aPara);
                                if (rs_Edit.Result)
                                {
                                    aItem.TargetUrl1 = rs_Edit.NewValue;
                                    bo_Edit = true;
                                }
                                break;
                            }
                        case "TargetUrl2":
                            {
                                URLEditResult rs_Edit = UrlParameterEditing.UrlParameterEditor.ReplaceUrlParameter(aItem.TargetUrl2, aPara);
                                if (rs_Edit.Result)
                                {
                                    aItem.TargetUrl2 = rs_Edit.NewValue;
                                    bo_Edit = true;
                                }
                                break;
                            }
                    }
                }
                // Column names outside the three handled cases leave bo_Edit unchanged.
                return bo_Edit;
            }
            catch (Exception W)
            {
                // On failure, columns edited earlier stay changed on aItem, but false is returned,
                // so CheckPara skips saving that row.
                App.Logging.LogContext.GetLogger().Print.Error("ReplaceDefaultPara error", W);
                return false;
            }
        }
    }
}
