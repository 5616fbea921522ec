/*
 * Runs URL rewriting and a whole-table check for SeniorAndroidMultiSupremacy records, with every
 * database call going through the static mDal that the static constructor sets. URLEditFun
 * rewrites the target URL and the three app download URLs of one in-memory record, but only the
 * columns a condition template selects, and it leaves app slots alone when an app library relation
 * covers them. CheckPara reads UUID, TargetUrl, Tag and GroupUUID for every row inside one
 * transaction and adds a key-derived parameter to each target URL. It then validates each changed
 * row, writes the row back with a new tag and timestamp, and collects its group for tree status,
 * which is committed only after the database commit. UploadApp splits a UUID list into batches and
 * checks the command's cancel and complete flags once per batch in parallel.
 */
using Editor.BLL.Factory;
using Editor.BLL.Validate;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Microsoft.Win32;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;

namespace Editor.BLL.EditorDB
{
    // The BLL layer is designed to process logic, like validate, url replce
    // The database validation process is designed in valid method
    public partial class BSeniorAndroidMultiSupremacy
    {
        // This is initializtion method. here to initilizate the variables.
        static BSeniorAndroidMultiSupremacy()
        {
            // here initial the instance.
            mDal = Factory.DalFactory.EditorDB.SeniorAndroidMultiSupremacy;
        }

        /// <summary>
        /// Edits aSource in place and returns true if at least one selected column got a new value.
        /// An exception is logged, and the method returns whatever ret held by then, so edits made
        /// before the failure stay on aSource.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool URLEditFun(MSeniorAndroidMultiSupremacy aSource, MConditionTemplate aModel)
        {
            bool ret = false;
            try
            {
                // A null or empty AppLibRelations that deserializes to null counts as having no
                // relations, so every app slot stays editable.
                var newapplibList = MyJson.Deserialize<List<Privonex.shenmaapi.Model.AppLibRelation>>(aSource.AppLibRelations);
                // 遍历aModel.URLModel.Coloums，针对用户选择修改列做动态修改处理
                // 由于不同source中的这部分存储列名相同，所以动态修改
                foreach (var empty in aModel.URLModel.Coloums)
                {
                    // Column names other than the four handled cases are ignored. A name listed
                    // twice in Coloums runs its edit twice on the already edited value.
                    switch (empty)
                    {
                        // 以下的每一个case是支持修改其所属的target_url, app1-app3 download_url
                        case nameof(MSeniorAndroidMultiSupremacy.TargetUrl):
                            {
                                // TargetUrl is edited whatever the app library relations hold. A
                                // failed edit (Result false) leaves the value untouched.
                                var infoTarget = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                                if (infoTarget.Result)
                                {
                                    aSource.TargetUrl = infoTarget.NewValue;
                                    ret = true;
                                }
                                break;
                            }
                        case nameof(MSeniorAndroidMultiSupremacy.App1DownloadUrl):
                            {
                                // The slot is edited only when no relation has catalog_name
                                // "app_1". For example, relations [{catalog_name:"app_2"}] let
                                // App1DownloadUrl be edited but block the App2 case below.
                                if (null == newapplibList || null == newapplibList.Find(x => x.catalog_name == "app_1"))
                                {
                                    var app1Info = URLEditHelper.URLEditHttp(aSource.App1DownloadUrl, aModel);
                                    if (app1Info.Result)
                                    {
                                        aSource.App1DownloadUrl = app1Info.NewValue;
                                        ret = true;
                                    }
                                }
                                break;
                            }
                        case nameof(MSeniorAndroidMultiSupremacy.App2DownloadUrl):
                            {
                                if (null == newapplibList || null == newapplibList.Find(x => x.catalog_name == "app_2"))
                                {
                                    var app2Info = URLEditHelper.URLEditHttp(aSource.App2DownloadUrl, aModel);
                                    if (app2Info.Result)
                                    {
                                        aSource.App2DownloadUrl = app2Info.NewValue;
                                        ret = true;
                                    }
                                }
                                break;
                            }
                        case nameof(MSeniorAndroidMultiSupremacy.App3DownloadUrl):
                            {
                                if (null == newapplibList || null == newapplibList.Find(x => x.catalog_name == "app_3"))
                                {
                                    var app3Info = URLEditHelper.URLEditHttp(aSource.App3DownloadUrl, aModel);
                                    if (app3Info.Result)
                                    {
                                        aSource.App3DownloadUrl = app3Info.NewValue;
                                        ret = true;
                                    }
                                }
                                break;
                            }

                    }//end switch
                }//end foreach

            }
            catch (Exception xe)
            {
                App.Logging.LogContext.GetLogger().Print.Error(xe);
            }
            return ret;

        }//end function
        #region 入库校验

        /// <summary>
        /// Processes every row of the table for aKey in one transaction, so all updates land
        /// together or none do. aCurrentCount is the progress value reported when the method ends.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // The transaction starts before the try block, so the catch and finally blocks can
            // always roll back and release it.
            DBHelper prdhelper = new DBHelper(aKey);
            prdhelper.BeginTransaction();
            // Collects the group UUIDs of changed rows. They are flushed by treeStatus.Commit,
            // which runs only after the database commit succeeds.
            var treeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // A cancel seen before any row is read returns without a Rollback or Commit call;
                // the finally block still releases the writer, which rolls the transaction back,
                // and reports progress.
                if (aComm.IsCancel)
                {
                    return;
                }
                // Only these four columns are selected, so ReaderToModel fills just these fields
                // of each model. Everything else keeps its default value, which is why the update
                // writes back only the columns in ColsForUpdate.
                var ColsForGetModelExt = new SqlColumn[] { new SqlColumn() { ColumnName = nameof(MSeniorAndroidMultiSupremacy.UUID), TableName = MSeniorAndroidMultiSupremacy.TableName },
                                                           new SqlColumn() { ColumnName = nameof(MSeniorAndroidMultiSupremacy.TargetUrl), TableName = MSeniorAndroidMultiSupremacy.TableName },
                                                           new SqlColumn() { ColumnName = nameof(MSeniorAndroidMultiSupremacy.Tag), TableName = MSeniorAndroidMultiSupremacy.TableName },
                                                           new SqlColumn() { ColumnName = nameof(MSeniorAndroidMultiSupremacy.GroupUUID), TableName = MSeniorAndroidMultiSupremacy.TableName }};
                // The update command sets these three columns, keyed by the UUID parameter set
                // separately for each row.
                var ColsForUpdate = new string[] { nameof(MSeniorAndroidMultiSupremacy.TargetUrl), nameof(MSeniorAndroidMultiSupremacy.Tag), nameof(MSeniorAndroidMultiSupremacy.LastUpdateTime) };
                var ColsForValid = new List<string> { nameof(MSeniorAndroidMultiSupremacy.TargetUrl) };
                // One timestamp is taken for the whole run, so every row changed in it gets the
                // same LastUpdateTime.
                System.DateTime aLastUpdateTime = System.DateTime.Now;
                bool ret1 = true;
                // The URL parameter to add is built once from the configured format and the
                // database key, then applied to every row.
                var validRul = String.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                if (aComm.IsCancel)
                {
                    return;
                }
                // The update and default-tag commands are built once on the same connection and
                // reused for each row. Only their parameters change between executions.
                using (var aCommand = mDal.GetSelectCommand(prdhelper.Conn, null, null, null, ColsForGetModelExt))
                {
                    using (var uCommand = mDal.GetUpdateCommand(prdhelper.Conn, 0, ColsForUpdate))
                    {
                        using (var ccommand = mDal.GetDefaultTagCommand(prdhelper.Conn, 0))
                        {
                            using (DbDataReader aReader = mDal.ExecuteReader(aCommand))
                            {
                                // A null reader processes no rows, and the method still commits
                                // the empty transaction.
                                if (aReader != null)
                                {
                                    while (aReader.Read())
                                    {
                                        if (!ret1)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            // Returning here skips both Commit and Rollback;
                                            // only the finally block runs, and its
                                            // ReleaseWriter rolls the transaction back.
                                            return;
                                        }

                                        MSeniorAndroidMultiSupremacy aModel = new MSeniorAndroidMultiSupremacy();

                                        ReaderToModel(aReader, aModel, ColsForGetModelExt);

                                        // Rows whose TargetUrl did not change, or whose edit
                                        // threw, are skipped entirely: no validation, no update,
                                        // no tree status entry.
                                        if (URLEditByPostbackdomain(aModel, validRul, ColsForValid))
                                        {
                                            // Validation runs on the already rewritten model, so
                                            // errors reflect the new URL.
                                            var resultList = ToValid(aKey, aModel);
                                            List<LocalStatusModel> aModels = null;
                                            if (resultList != null && resultList.Count > 0)
                                            {
                                                aModels = new List<LocalStatusModel>();
                                                foreach (var item in resultList)
                                                {
                                                    LocalStatusModel aStatus = new LocalStatusModel();
                                                    aStatus.ColumnName = item.ColumnName;
                                                    aStatus.ErrorCode = item.ErrorCode;
                                                    aModels.Add(aStatus);
                                                }
                                            }
                                            // An unchanged row (Default) is moved to Update so the changed row is
                                            // marked for review; rows with any other tag keep it.
                                            if (aModel.Tag == ETagType.Default)
                                            {
                                                aModel.Tag = ETagType.Update;
                                            }
                                            aModel.LastUpdateTime = aLastUpdateTime;
                                            // The UUID key parameter is set before the column
                                            // values so the update targets this row.
                                            mDal.SetParameter(uCommand, nameof(MSeniorAndroidMultiSupremacy.UUID), (object)aModel.UUID);
                                            mDal.SetParameter(uCommand, aModel, ColsForUpdate);
                                            mDal.ExecuteNonQuery(uCommand);
                                            // The default-tag command runs only when
                                            // IgnoreTagCheck is exactly 0. Any other value skips
                                            // it for every row.
                                            if (EditorConfig.IgnoreTagCheck==0)
                                            {
                                                mDal.SetParameter(ccommand, nameof(MSeniorAndroidMultiSupremacy.UUID), (object)aModel.UUID);
                                                mDal.ExecuteNonQuery(ccommand);
                                            }
                                            // The group is registered for each changed row, so a
                                            // group with several changed rows is added several
                                            // times.
                                            treeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, aModel.GroupUUID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // A cancel seen after the loop has finished rolls back every update made in this
                // run.
                if (aComm.IsCancel)
                {
                    prdhelper.Rollback();
                    return;
                }
                if (!ret1)
                {
                    prdhelper.Rollback();
                    return;
                }
                // The database commit comes first. If it throws, the catch rolls back and the tree
                // status is never committed, so the tree does not show changes that were not
                // saved.
                prdhelper.Commit();
                treeStatus.Commit();
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by a per-row update, undoes all rows and is
                // logged. No exception propagates to the caller.
                prdhelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("全部校验出现异常", ex);
            }
            finally
            {
                // Runs on every exit path, including the early returns, so the writer is always
                // released and progress is always reported as aCurrentCount out of MaxValue.
                prdhelper.ReleaseWriter();
                aComm.ReportValue(aCurrentCount, aComm.MaxValue, null);
            }
        }
        /// <summary>
        /// 判断URL是否匹配
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static bool URLEditByPostbackdomain(MSeniorAndroidMultiSupremacy a, string aRgx, List<string> aModel)
        {
            try
            {
                bool ret = false;
                foreach (var item in aModel)
                {
                    if (item != null && item == nameof(MSeniorAndroidMultiSupremacy.TargetUrl))
                    {
                        // aRgx is passed as the parameter to add, not used as a pattern here.
                        var rex = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(a.TargetUrl, aRgx);
                        if (rex.Result)
                        {
                            a.TargetUrl = rex.NewValue;
                            ret = true;
                        }
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("弹窗更新错误", ex);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Returns false for a null, cancelled or complete command, or on any exception. Otherwise
        /// it returns true once every batch has run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool UploadApp(TaskCommand aComm, List<long> mUUID, List<EditAppModel> mResult)
        {
            try
            {
                // mUUID is read before aComm is checked, so a null list throws here, and the catch
                // turns that into a false result.
                int _MaxCount = mUUID.Count;
                int _CurrentCount = 0;

                if (aComm == null || aComm.IsCancel || aComm.IsComplate)
                {
                    return false;
                }

                // Batches of up to TemplateUpdateCount UUIDs run concurrently. Locking on aComm
                // lets only one batch read the flags at a time, and the return inside the lambda
                // ends only that batch, not the whole loop.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(mUUID, Domain.Config.OnlineConfig.Upload.TemplateUpdateCount), taskUuid =>
                {
                    lock (aComm)
                    {
                        if (aComm.IsCancel || aComm.IsComplate)
                        {
                            return;
                        }
                    }
                });

                return true;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error("大杀器上传异常： ", e);
                return false;
            }
        }

       
    }
}
