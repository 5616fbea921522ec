using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.DalInterface.EditorDB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using Pro.Common;
using System.Collections.Concurrent;
using System.Threading;
using System.Data.SQLite;
namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinks
    {
        /// <summary>
        /// Applies one replace to each selected column of a single record and reports whether any
        /// field changed. Text columns go through WordEditReplace and URL columns through
        /// WordEditReplaceHttp. A field is written back only when its helper reports Result, so an
        /// unmatched field keeps its value. Names in aData.Coloums that match no case are skipped
        /// without error.
        /// </summary>
        private static bool ReplaceWordInFields(MMobileShortSublinks aModel, Regex tempRegex, WordReplaceEditModel aData)
        {
            bool isEdited = false;
            tempRegex.ToString();
            string value = aData.ReplaceString;
            try
            {
                // The columns are handled one by one, so a field listed twice is replaced twice,
                // the second time on the already changed text.
                foreach (string coloum in aData.Coloums)
                {
                    switch (coloum)
                    {
                        // The case labels come from the string table at run time rather than being
                        // constants, which is why each case is a pattern with a when guard instead
                        // of a plain string label.
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(69268):
                            {
                                // The model is cast to JW_MobileShortSublinks for every field
                                // access, so a model of any other runtime type throws here and
                                // ends up in the catch below.
                                WordEditResult repaceResult = WordEditHelper.WordEditReplace(((JW_MobileShortSublinks)aModel).Text1, value, tempRegex);
                                if (repaceResult.Result)
                                {
                                    ((JW_MobileShortSublinks)aModel).Text1 = repaceResult.NewValue;
                                    isEdited = true;
                                }
                                break;
                            }
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(69296):
                            {
                                WordEditResult repaceResult = WordEditHelper.WordEditReplace(((JW_MobileShortSublinks)aModel).Text2, value, tempRegex);
                                if (repaceResult.Result)
                                {
                                    ((JW_MobileShortSublinks)aModel).Text2 = repaceResult.NewValue;
                                    isEdited = true;
                                }
                                break;
                            }
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(69324):
                            {
                                WordEditResult repaceResult = WordEditHelper.WordEditReplace(((JW_MobileShortSublinks)aModel).Text3, value, tempRegex);
                                if (repaceResult.Result)
                                {
                                    ((JW_MobileShortSublinks)aModel).Text3 = repaceResult.NewValue;
                                    isEdited = true;
                                }
                                break;
                            }
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(69352):
                            {
                                WordEditResult repaceResult = WordEditHelper.WordEditReplace(((JW_MobileShortSublinks)aModel).Text4, value, tempRegex);
                                if (repaceResult.Result)
                                {
                                    ((JW_MobileShortSublinks)aModel).Text4 = repaceResult.NewValue;
                                    isEdited = true;
                                }
                                break;
                            }
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(69380):
                            {
                                WordEditResult repaceResult = WordEditHelper.WordEditReplace(((JW_MobileShortSublinks)aModel).Text5, value, tempRegex);
                                if (repaceResult.Result)
                                {
                                    ((JW_MobileShortSublinks)aModel).Text5 = repaceResult.NewValue;
                                    isEdited = true;
                                }
                                break;
                            }
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(69408):
                            {
                                WordEditResult repaceResult = WordEditHelper.WordEditReplace(((JW_MobileShortSublinks)aModel).Text6, value, tempRegex);
                                if (repaceResult.Result)
                                {
                                    ((JW_MobileShortSublinks)aModel).Text6 = repaceResult.NewValue;
                                    isEdited = true;
                                }
                                break;
                            }
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(69436):
                            {
                                WordEditResult repaceResult = WordEditHelper.WordEditReplace(((JW_MobileShortSublinks)aModel).Text7, value, tempRegex);
                                if (repaceResult.Result)
                                {
                                    ((JW_MobileShortSublinks)aModel).Text7 = repaceResult.NewValue;
                                    isEdited = true;
                                }
                                break;
                            }
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(69464):
                            {
                                WordEditResult repaceResult = WordEditHelper.WordEditReplace(((JW_MobileShortSublinks)aModel).Text8, value, tempRegex);
                                if (repaceResult.Result)
                                {
                                    ((JW_MobileShortSublinks)aModel).Text8 = repaceResult.NewValue;
                                    isEdited = true;
                                }
                                break;
                            }
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(69492):
                            {
                                WordEditResult repaceResult = WordEditHelper.WordEditReplace(((JW_MobileShortSublinks)aModel).Text9, value, tempRegex);
                                if (repaceResult.Result)
                                {
                                    ((JW_MobileShortSublinks)aModel).Text9 = repaceResult.NewValue;
                                    isEdited = true;
                                }
                                break;
                            }
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(69522):
                            {
                               WordEditResult repaceResult = WordEditHelper.WordEditReplace(((JW_MobileShortSublinks)aModel).Text10, value, tempRegex);
                               if (repaceResult.Result)
                               {
                                    ((JW_MobileShortSublinks)aModel).Text10 = repaceResult.NewValue;
                                    isEdited = true;
				                }
                                break;
                            }

                        // From here on the URL columns use the Http variant of the helper, so link
                        // values are not handled like plain text.
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(65944):
                            {
                                WordEditResult repaceResult = WordEditHelper.WordEditReplaceHttp(((JW_MobileShortSublinks)aModel).Url1, value, tempRegex);
                                if (repaceResult.Result)
                                {
                                    ((JW_MobileShortSublinks)aModel).Url1 = repaceResult.NewValue;
                                    isEdited = true;
                                }
                                break;
                            }
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(65956):
                            {
                                WordEditResult repaceResult = WordEditHelper.WordEditReplaceHttp(((JW_MobileShortSublinks)aModel).Url2, value, tempRegex);
                                if (repaceResult.Result)
                                {
                                    ((JW_MobileShortSublinks)aModel).Url2 = repaceResult.NewValue;
                                    isEdited = true;
                                }
                                break;
                            }
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(65968):
                            {
                                WordEditResult repaceResult = WordEditHelper.WordEditReplaceHttp(((JW_MobileShortSublinks)aModel).Url3, value, tempRegex);
                                if (repaceResult.Result)
                                {
                                    ((JW_MobileShortSublinks)aModel).Url3 = repaceResult.NewValue;
                                    isEdited = true;
                                }
                                break;
                            }
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(65980):
                            {
                                WordEditResult repaceResult = WordEditHelper.WordEditReplaceHttp(((JW_MobileShortSublinks)aModel).Url4, value, tempRegex);
                                if (repaceResult.Result)
                                {
                                    ((JW_MobileShortSublinks)aModel).Url4 = repaceResult.NewValue;
                                    isEdited = true;
                                }
                                break;
                            }
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(66418):
                            {
                                WordEditResult repaceResult = WordEditHelper.WordEditReplaceHttp(((JW_MobileShortSublinks)aModel).Url5, value, tempRegex);
                                if (repaceResult.Result)
                                {
                                    ((JW_MobileShortSublinks)aModel).Url5 = repaceResult.NewValue;
                                    isEdited = true;
                                }
                                break;
                            }
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(66430):
                            {
                                WordEditResult repaceResult = WordEditHelper.WordEditReplaceHttp(((JW_MobileShortSublinks)aModel).Url6, value, tempRegex);
                                if (repaceResult.Result)
                                {
                                    ((JW_MobileShortSublinks)aModel).Url6 = repaceResult.NewValue;
                                    isEdited = true;
                                }
                                break;
                            }
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(66442):
                            {
                                WordEditResult repaceResult = WordEditHelper.WordEditReplaceHttp(((JW_MobileShortSublinks)aModel).Url7, value, tempRegex);
                                if (repaceResult.Result)
                                {
                                    ((JW_MobileShortSublinks)aModel).Url7 = repaceResult.NewValue;
                                    isEdited = true;
                                }
                                break;
                            }
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(66454):
                            {
                                WordEditResult repaceResult = WordEditHelper.WordEditReplaceHttp(((JW_MobileShortSublinks)aModel).Url8, value, tempRegex);
                                if (repaceResult.Result)
                                {
                                    ((JW_MobileShortSublinks)aModel).Url8 = repaceResult.NewValue;
                                    isEdited = true;
                                }
                                break;
                            }
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(66466):
                            {
                                WordEditResult repaceResult = WordEditHelper.WordEditReplaceHttp(((JW_MobileShortSublinks)aModel).Url9, value, tempRegex);
                                if (repaceResult.Result)
                                {
                                    ((JW_MobileShortSublinks)aModel).Url9 = repaceResult.NewValue;
                                    isEdited = true;
                                }
                                break;
                            }
                        case string _ when coloum == StringTable.StringTable.dFpVGWpYY4(66478):
                            {
                                WordEditResult repaceResult = WordEditHelper.WordEditReplaceHttp(((JW_MobileShortSublinks)aModel).Url10, value, tempRegex);
                                if (repaceResult.Result)
                                {
                                    ((JW_MobileShortSublinks)aModel).Url10 = repaceResult.NewValue;
                                    isEdited = true;
                                }
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is only logged, and the method still returns isEdited. Fields
                // already replaced before the failure stay changed on the model, and a partly
                // edited record can still be reported as edited.
                LogContext.GetLogger().Print.Error(ex);
            }
            return isEdited;
        }

        // WordInsert is written on another product's framework: HtmlDocument, ClsConstColums/ClsCommon/EnumDatabaseTables,
        // model members AdvModify/SetUrlText/ParentUid/ItemType/Backup, DbConnection.Get/UpdateBatchById and
        // GridIndexFactory.CompareSaveEditGridAsync, which no part holds: it stays out of the build.
#if MOBILESHORTSUBLINKS_HTML_WORDINSERT
        /// <summary>
        /// Inserts words into every selected record inside one database transaction. It returns
        /// Result false on cancel, on a missing record, on a failed grid save, or on an exception,
        /// and in those cases the transaction is rolled back.
        /// </summary>
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction begins before anything else, so every path below ends in Commit or
            // Rollback. The finally block releases the writer in all cases.
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // A cancel that comes before any work returns without an explicit rollback. The
                // transaction was opened but nothing has been written yet.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // Priority, status and modify time are always written. The chosen columns are
                // added to these, and the backup flag only when a backup or a repeat check is
                // needed.
                List<string> _UpdateColumns = new List<string>() { ClsConstColums.AdvPriority, ClsConstColums.AdvStatus, ClsConstColums.AdvModify };
                bool _NeedRepeat = NeedRepeat(aData.Coloums);
                //新增、编辑时先备份
                if (_NeedRepeat || aData.NeedBackup)
                {
                    _UpdateColumns.Add(ClsConstColums.AdvBackup);
                }
                _UpdateColumns.AddRange(aData.Coloums);
                // Maps each parent uid to an item type for the duplicate check. It is concurrent
                // because the batches below run in parallel, and TryAdd keeps the first item type
                // seen for a parent.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                // One timestamp is taken for the whole run, so all records edited in one call get
                // the same modify time.
                DateTime _UpdateTime = System.DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                object _ConnLock = new object();
                // Splits the ids into batches of EditorConfig.TaskCount and runs the batches in
                // parallel. Each batch waits for its grid saves, so all batches have finished
                // before the code after the loop reads _TaskResult or commits.
                Parallel.ForEach(aSelectedUuid.SplitCollectionsByPer(EditorConfig.TaskCount), aNewIdList =>
                       {
                           // The HtmlDocument and the builders are made once per batch and reused
                           // for every record in that batch, so they are never shared between
                           // threads.
                           HtmlDocument _HtmlDoc = new HtmlDocument();
                           StringBuilder _TextBuilder = new StringBuilder();
                           StringBuilder _UrlBuilder = new StringBuilder();
                           List<long> ids = new List<long>();
                           foreach (long aId in aNewIdList)
                           {
                               // Both a cancel and a failure in another batch stop this batch
                               // early. In that case the ids already collected are not
                               // batch-updated, because return skips the update below.
                               if (aComm.IsCancel || !_TaskResult)
                               {
                                   return;
                               }
                               // The id is added before the record is known to exist or to have
                               // changed. The batch update therefore covers every visited id, not
                               // only the edited ones.
                               ids.Add(aId);
                               MMobileShortSublinks aModel;
                               lock (_ConnLock)
                               {
                                   aModel = _DBHelper.Conn.Get<MMobileShortSublinks>(aId);
                               }
                               if (aModel.IsNotNull())
                               {
                                   if (UEZngu10rS(aModel, aData.BeforeRegexTemp, aData.AfterRegexTemp, _HtmlDoc, _TextBuilder, _UrlBuilder, aData))
                                   {
                                       //需要备份
                                       if (_NeedRepeat || aData.NeedBackup)
                                       {
                                           aModel.Backup = 1;
                                       }
                                       aModel.AdvModify = _UpdateTime;
                                       aModel.SetUrlText();


                                       // Only records that were actually edited put their parent
                                       // into the set used for the duplicate check.
                                       _ParentDic.TryAdd(aModel.ParentUid, aModel.ItemType);

                                       if (aData.NeedBackup)
                                       {
                                           // The record is serialized after its fields, backup
                                           // flag and modify time have been set, so the grid
                                           // snapshot matches what will be saved.
                                           if (!_GridAgent.CompareSaveEditGridAsync(EnumDatabaseTables.MobileShortSublinks.ToString(), aModel.Uuid, ClsCommon.JsonSerialize(aModel)).GetAwaiter().GetResult())
                                           {
                                               _TaskResult = false;
                                           }
                                       }
                                   }
                               }
                               else
                               {
                                   // A selected id with no row marks the whole run as failed, and
                                   // everything is rolled back at the end.
                                   _TaskResult = false;
                               }
                               // Interlocked keeps the shared progress count exact across the
                               // parallel batches.
                               Interlocked.Add(ref _TaskCurrentCount, 1);
                               if (!IsRuning(aComm, ref _TaskResult, _TaskCurrentCount, _TaskTotalCount))
                               {
                                   break;
                               }
                           }
                           if (ids.Count > 0)
                           {
                               // Writes only _UpdateColumns for the collected ids.
                               lock (_ConnLock)
                               {
                                   _DBHelper.Conn.UpdateBatchById<MMobileShortSublinks>(null, _UpdateColumns, ids);
                               }
                           }
                       });

                //是否中断检测

                if (_NeedRepeat || aData.NeedBackup)
                {
                    //去重检测
                    if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                    {
                        // The duplicate check runs on the same connection inside the open
                        // transaction. It is skipped when the config turns it off or when no
                        // record was edited.
                        RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                    }
                }
                // The run is rolled back as a whole when it was cancelled or any record failed, so
                // a partial bulk insert is never committed.
                if (aComm.IsCancel || !_TaskResult)
                {
                    //回滚数据 
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The grid and tree-status commits come only after the database commit succeeds.
                // If the database commit throws, the catch rolls back and neither side store is
                // committed.
                _DBHelper.Commit();

                // Grid snapshots were recorded only when NeedBackup was set, so the grid agent is
                // committed only in that case.
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }

                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
    }
}
