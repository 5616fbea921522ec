/*
 * Rewrites the URL columns of Links rows and records what changed. CheckPara reads every Links row
 * through one reader inside a single transaction and passes the ten URL fields through
 * ApplyUrlEdits. It writes back only rows where at least one URL changed, together with
 * validation, tag promotion and a shared timestamp. URLTrackFun and ApplyUrlEdits follow the same
 * per-column pattern: walk a list of column names, edit the matching UrlN property in place, and
 * report whether anything changed. UpdateTrackPara runs ClearLinkUrls on one model and then,
 * depending on configuration, ReplaceLinkUrls. Database access here goes through linkDal, which
 * the static constructor sets.
 */
using Editor.Domain.EditorDB;
using System.Collections.Generic;
using System.Data.Common;
using System;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using Editor.Domain.Error;
using System.Runtime.CompilerServices;
using Editor.Domain.Common;
using Editor.Domain.EditorDB.TableColumn;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Links
    /// </summary>
    public partial class BLinks
    {
        /// <summary>
        /// The static constructor assigns linkDal once, before any static member of the class is
        /// first used, so CheckPara can use it without a null check.
        /// </summary>
        static BLinks()
        {
            linkDal = DalFactory.EditorDB.Links;
        }

        /// <summary>
        /// 更新时修改URL
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool URLTrackFun(MLinks aSource, MConditionTemplate aModel)
        {
            // result starts false and becomes true at the first column whose edit reports success;
            // it is never reset, so one changed column is enough for a true return.
            var result = false;
            try
            {


                // Columns are visited in list order; a name listed twice is edited twice, each
                // pass starting from the value the previous pass left on aSource.
                foreach (var item in aModel.URLModel.Coloums)
                {
                    switch (item)
                    {
                        // Each case passes the current value and the whole condition model to
                        // URLEditHelper.URLEditHttp and overwrites the property only when Result
                        // is true, so an edit that does not report success leaves the stored URL
                        // as it was.
                        case CLinks.Url1: //url1
                            {
                                var temp = URLEditHelper.URLEditHttp(aSource.Url1, aModel);
                                if (temp.Result)
                                { aSource.Url1 = temp.NewValue; result = true; }
                                break;
                            }
                        case CLinks.Url2: //url2
                            {
                                var temp = URLEditHelper.URLEditHttp(aSource.Url2, aModel);
                                if (temp.Result)
                                { aSource.Url2 = temp.NewValue; result = true; }
                                break;
                            }
                        case CLinks.Url3: //url3
                            {
                                var temp = URLEditHelper.URLEditHttp(aSource.Url3, aModel);
                                if (temp.Result)
                                { aSource.Url3 = temp.NewValue; result = true; }
                                break;
                            }
                        case CLinks.Url4: //url4
                            {
                                var temp = URLEditHelper.URLEditHttp(aSource.Url4, aModel);
                                if (temp.Result)
                                { aSource.Url4 = temp.NewValue; result = true; }
                                break;
                            }
                        case CLinks.Url5: //url5
                            {
                                var temp = URLEditHelper.URLEditHttp(aSource.Url5, aModel);
                                if (temp.Result)
                                { aSource.Url5 = temp.NewValue; result = true; }
                                break;
                            }
                        case CLinks.Url6: //url6
                            {
                                var temp = URLEditHelper.URLEditHttp(aSource.Url6, aModel);
                                if (temp.Result)
                                { aSource.Url6 = temp.NewValue; result = true; }
                                break;
                            }
                        case CLinks.Url7: //url7
                            {
                                var temp = URLEditHelper.URLEditHttp(aSource.Url7, aModel);
                                if (temp.Result)
                                { aSource.Url7 = temp.NewValue; result = true; }
                                break;
                            }
                        case CLinks.Url8: //url8
                            {
                                var temp = URLEditHelper.URLEditHttp(aSource.Url8, aModel);
                                if (temp.Result)
                                { aSource.Url8 = temp.NewValue; result = true; }
                                break;
                            }
                        case CLinks.Url9: //url9
                            {
                                var temp = URLEditHelper.URLEditHttp(aSource.Url9, aModel);
                                if (temp.Result)
                                { aSource.Url9 = temp.NewValue; result = true; }
                                break;
                            }
                        case CLinks.Url10: //url10
                            {
                                var temp = URLEditHelper.URLEditHttp(aSource.Url10, aModel);
                                if (temp.Result)
                                { aSource.Url10 = temp.NewValue; result = true; }
                                break;
                            }
                        // Names that are not one of the ten URL columns are skipped here without
                        // touching result.
                        default:
                            continue;
                    }
                }

            }
            catch (System.Exception e)
            {
                // An exception stops the loop, but edits already written into aSource stay there.
                // The method returns whatever result had reached, for example true if Url1 changed
                // before Url2 threw.
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
            return result;

        }


        /// <summary>
        /// 检查体检
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // helper owns the connection and transaction for the whole run; every command below is
            // created on helper.Conn, so all row updates commit or roll back together.
            var helper = new DBHelper(aKey);
            helper.BeginTransaction();
            // treeEditStatusFactory collects the group of each rewritten row and is committed only
            // after the database commit has succeeded.
            var treeEditStatusFactory = new TreeEditStatusFactory(aKey);
            try
            {
                // Returning here still passes through finally, so the writer is released and
                // progress is reported even when no row was read.
                if (aComm.IsCancel)
                {
                    return;
                }
                // The reader selects 14 columns: identity, tag, group, the ten URLs and the update
                // time. GroupUUID is read so the changed row's group can be recorded later.
                var cols = new SqlColumn[] {                    
                    new SqlColumn(){ColumnName=CLinks.UUID,TableName=MLinks.TableName},
                    new SqlColumn(){ColumnName=CLinks.Tag,TableName=MLinks.TableName},
                    new SqlColumn(){ColumnName=CLinks.GroupUUID,TableName=MLinks.TableName},
                    new SqlColumn(){ColumnName=CLinks.Url1,TableName=MLinks.TableName},
                    new SqlColumn(){ColumnName=CLinks.Url2,TableName=MLinks.TableName},
                    new SqlColumn(){ColumnName=CLinks.Url3,TableName=MLinks.TableName},
                    new SqlColumn(){ColumnName=CLinks.Url4,TableName=MLinks.TableName},
                    new SqlColumn(){ColumnName=CLinks.Url5,TableName=MLinks.TableName},
                    new SqlColumn(){ColumnName=CLinks.Url6,TableName=MLinks.TableName},
                    new SqlColumn(){ColumnName=CLinks.Url7,TableName=MLinks.TableName},
                    new SqlColumn(){ColumnName=CLinks.Url8,TableName=MLinks.TableName},
                    new SqlColumn(){ColumnName=CLinks.Url9,TableName=MLinks.TableName},
                    new SqlColumn(){ColumnName=CLinks.Url10,TableName=MLinks.TableName},
                    new SqlColumn(){ColumnName=CLinks.LastUpdateTime,TableName=MLinks.TableName},
                };
                // The update writes 13 columns, the read set without GroupUUID; SetParameter below
                // fills them from the model.
                var cols1 = new string[] {
                  CLinks.Url1,
                    CLinks.Url2,
                    CLinks.Url3,
                    CLinks.Url4,
                    CLinks.Url5,
                    CLinks.Url6,
                    CLinks.Url7,
                    CLinks.Url8,
                    CLinks.Url9,
                    CLinks.Url10,
                    CLinks.Tag,
                    CLinks.LastUpdateTime,
                    CLinks.UUID,
                };
                // These are the ten URL column names that ApplyUrlEdits may rewrite on each row.
                var listTest = new List<string>() {
                  CLinks.Url1,
                    CLinks.Url2,
                    CLinks.Url3,
                    CLinks.Url4,
                    CLinks.Url5,
                    CLinks.Url6,
                    CLinks.Url7,
                    CLinks.Url8,
                    CLinks.Url9,
                    CLinks.Url10
                  };
                // The time is taken once before the loop, so every row updated in this run gets
                // the same LastUpdateTime rather than the moment it was processed.
                var predate = DateTime.Now;
                var flag = true;
                // The edit parameter comes from formatting DefaultXLPara with the database key and
                // 1, and is the same for every row.
                var parameters = string.Format(Editor.Domain.Config.DafaultValueConfig.DefaultXLPara, aKey.Key, 1);
                var parameters1 = string.Format(Editor.Domain.Config.DafaultValueConfig.DefaultXLPara, aKey.Key, 2);
                if (aComm.IsCancel)
                {
                    return;
                }
                // The select, update and tag commands are created once and reused for every row,
                // with only their parameters set per iteration; the using blocks dispose them in
                // reverse order when the loop ends or returns.
                using (var updateReadercmd = linkDal.GetSelectCommand(helper.Conn, null, null, null, cols))
                {
                    using (var updatecmd = linkDal.GetUpdateCommand(helper.Conn, 0, cols1))
                    {
                        using (var ctagcmd = linkDal.GetDefaultTagCommand(helper.Conn, 0))
                        {
                            using (var reader = linkDal.ExecuteReader(updateReadercmd))
                            {
                                // A null reader means no row is processed and the method goes on
                                // to commit an empty transaction.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {

                                        if (!flag)
                                        { return; }

                                        // Cancellation is checked before each row, so at most the
                                        // row in progress has been written when the loop stops.
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        var model = new MLinks();
                                        // ReaderToModel fills only the columns in cols; other
                                        // MLinks properties keep their defaults.
                                        ReaderToModel(reader, model, cols);
                                        // Rows whose URLs all come back unchanged are skipped
                                        // entirely: no update, no tag command and no group
                                        // recorded.
                                        var ss = ApplyUrlEdits(model, parameters, listTest);
                                        if (ss)
                                        {
                                            // ToValid checks the rewritten model; each returned
                                            // entry becomes a LocalStatusModel carrying its column
                                            // name and error code, and a null or empty result
                                            // leaves localStatus null.
                                            var result = ToValid(aKey, model);
                                            List<LocalStatusModel> localStatus = null;
                                            if (result != null && result.Count > 0)
                                            {
                                                localStatus = new List<LocalStatusModel>();
                                                foreach (var item in result)
                                                {
                                                    var model1 = new LocalStatusModel();
                                                    model1.ColumnName = item.ColumnName;
                                                    model1.ErrorCode = item.ErrorCode;
                                                    localStatus.Add(model1);
                                                }
                                            }

                                            // The UUID parameter selects the row the update
                                            // command writes.
                                            linkDal.SetParameter(updatecmd, CLinks.UUID, model.UUID);

                                            // Only Default is promoted to Update; any other tag is
                                            // written back as read. For example, a row read with
                                            // Tag Default whose Url3 was rewritten is stored with
                                            // Tag Update, the new Url3 and predate.
                                            if (model.Tag == Domain.CommEnum.ETagType.Default)
                                            { model.Tag = Domain.CommEnum.ETagType.Update; }
                                            model.LastUpdateTime = predate;
                                            // All 13 columns in cols1 are filled from the model,
                                            // so URLs that did not change are written back with
                                            // the values just read.
                                            linkDal.SetParameter(updatecmd, model, cols1);
                                            linkDal.ExecuteNonQuery(updatecmd);
                                            // The default-tag command runs for an updated row only
                                            // when IgnoreTagCheck is 0; any other value skips it.
                                            if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                linkDal.SetParameter(ctagcmd, CLinks.UUID, model.UUID);
                                                linkDal.ExecuteNonQuery(ctagcmd);
                                            }
                                            // The group of every changed row is passed to Add, so
                                            // a group with several changed rows is added once per
                                            // row.
                                            treeEditStatusFactory.Add(Domain.CommEnum.EDataType.Links, model.GroupUUID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Cancelling inside the loop returns straight away and never reaches this
                // rollback; ReleaseWriter in the finally block rolls back the uncommitted updates
                // from earlier rows.
                if (aComm.IsCancel || !flag)
                {
                    helper.Rollback();
                    return;
                }
                // The database commit comes before the tree status commit, so if the database
                // commit throws, control goes to the catch and tree status is never committed.
                helper.Commit();
                treeEditStatusFactory.Commit();
            }
            catch (Exception ex)
            {
                // Any failure while reading or writing rolls back every row updated so far and is
                // logged; the exception is not rethrown, so the caller sees a normal return.
                helper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(CS.B("og!IuhPYSSEER8NQLuIXJpEOWlzjFU+s/67MUmUgrSFdCc7ZyACY/Nowa42hMWSdniY"), ex);
            }
            finally
            {
                // finally runs on every exit path, including the early returns on cancellation, so
                // the writer is released and progress is reported as aCurrentCount against
                // MaxValue.
                helper.ReleaseWriter();
                aComm.ReportValue(aCurrentCount, aComm.MaxValue);
            }
        }

        /// <summary>
        /// 替换
        /// </summary>
        /// <param name="aModel"></param>
        /// <param name="aPara"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ApplyUrlEdits(MLinks aModel, string aPara, List<string> aColumns)
        {
            try
            {
                // flag records whether any listed URL column changed; the first successful
                // replacement sets it and nothing clears it.
                var flag = false;
                foreach (var item in aColumns)
                {
                    switch (item)
                    {
                        // Each case gives ReplaceUrlParameter the current value and aPara and
                        // overwrites the property only when Result is true, so a column that is
                        // not changed keeps its value.
                        case CLinks.Url1: //url1
                            {
                                var temp = UrlParameterEditing.UrlParameterEditor.ReplaceUrlParameter(aModel.Url1, aPara);
                                if (temp.Result)
                                {
                                    aModel.Url1 = temp.NewValue;
                                    flag = true;
                                }
                                break;
                            }
                        case CLinks.Url2: //url2
                            {
                                var temp = UrlParameterEditing.UrlParameterEditor.ReplaceUrlParameter(aModel.Url2, aPara);
                                if (temp.Result)
                                {
                                    aModel.Url2 = temp.NewValue;
                                    flag = true;
                                }
                                break;
                            }
                        case CLinks.Url3: //url3
                            {
                                var temp = UrlParameterEditing.UrlParameterEditor.ReplaceUrlParameter(aModel.Url3, aPara);
                                if (temp.Result)
                                {
                                    aModel.Url3 = temp.NewValue;
                                    flag = true;
                                }
                                break;
                            }
                        case CLinks.Url4: //url4
                            {
                                var temp = UrlParameterEditing.UrlParameterEditor.ReplaceUrlParameter(aModel.Url4, aPara);
                                if (temp.Result)
                                {
                                    aModel.Url4 = temp.NewValue;
                                    flag = true;
                                }
                                break;
                            }
                        case CLinks.Url5: //url5
                            {
                                var temp = UrlParameterEditing.UrlParameterEditor.ReplaceUrlParameter(aModel.Url5, aPara);
                                if (temp.Result)
                                {
                                    aModel.Url5 = temp.NewValue;
                                    flag = true;
                                }
                                break;
                            }
                        case CLinks.Url6: //url6
                            {
                                var temp = UrlParameterEditing.UrlParameterEditor.ReplaceUrlParameter(aModel.Url6, aPara);
                                if (temp.Result)
                                {
                                    aModel.Url6 = temp.NewValue;
                                    flag = true;
                                }
                                break;
                            }
                        case CLinks.Url7: //url7
                            {
                                var temp = UrlParameterEditing.UrlParameterEditor.ReplaceUrlParameter(aModel.Url7, aPara);
                                if (temp.Result)
                                {
                                    aModel.Url7 = temp.NewValue;
                                    flag = true;
                                }
                                break;
                            }
                        case CLinks.Url8: //url8
                            {
                                var temp = UrlParameterEditing.UrlParameterEditor.ReplaceUrlParameter(aModel.Url8, aPara);
                                if (temp.Result)
                                {
                                    aModel.Url8 = temp.NewValue;
                                    flag = true;
                                }
                                break;
                            }
                        case CLinks.Url9: //url9
                            {
                                var temp = UrlParameterEditing.UrlParameterEditor.ReplaceUrlParameter(aModel.Url9, aPara);
                                if (temp.Result)
                                {
                                    aModel.Url9 = temp.NewValue;
                                    flag = true;
                                }
                                break;
                            }
                        case CLinks.Url10: //url10
                            {
                                var temp = UrlParameterEditing.UrlParameterEditor.ReplaceUrlParameter(aModel.Url10, aPara);
                                if (temp.Result)
                                {
                                    aModel.Url10 = temp.NewValue;
                                    flag = true;
                                }
                                break;
                            }
                        // Column names outside Url1 to Url10 are ignored and do not affect flag.
                        default:
                            continue;
                    }
                }
                return flag;
            }
            catch (System.Exception ex)
            {
                // On an exception false is returned even if earlier columns were already rewritten
                // on aModel, so CheckPara treats the row as unchanged and does not write it.
                App.Logging.LogContext.GetLogger().Print.Error(CS.B("og!0g7z7qXmfpyMwL0zOkdytwDurPpWEzZLhrD1oOnimKzZbbDlwo/E8P2E="), ex);
                return false;
            }
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aModel"></param>
        /// <param name="aColumns"></param>
        /// <param name="aPCPara"></param>
        /// <param name="aMPara"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateTrackPara(DBKey aKey, MLinks aModel, List<string> aColumns, string aPCPara, string aMPara)
        {
            try
            {
                // A null model makes the call a no-op.
                if (aModel == null)
                {
                    return;
                }
                // ClearLinkUrls runs on the listed columns before the configuration check, so it
                // is applied even when IsConv is false.
                ClearLinkUrls(aModel, aColumns);
                if (!Editor.Domain.Config.EditorConfig.IsConv)
                {
                    return;
                }
                // ReplaceLinkUrls runs only when IsConv is true and receives both aPCPara and
                // aMPara.
                ReplaceLinkUrls(aModel, aColumns, aPCPara, aMPara);
            }
            catch (Exception ex)
            {
                // Exceptions from either step are logged and swallowed; whatever ClearLinkUrls
                // already changed on aModel stays on the model.
                App.Logging.LogContext.GetLogger().Print.Error(CS.B("og!V5eZ/STlSOk0gCVhztibQLCFA3NnAtuXyP3+uvhKtTp2SRpEAodqA9q72cB0sYU0RUpeI0D4vI63xSYoCMxzQG//VE7YwxW5gt/j0oS/893Fli57F7nldxkaMEwZHzqcqaA=="), ex);
            }
        }
    }
}
