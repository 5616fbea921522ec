/*
 * Turns a mobile short-link sublink record into the list an external API model expects, and
 * records which of its ten text/url pairs changed. It also runs three batch edits over rows
 * selected by UUID. Each batch edit fills a context object with the caller's TaskCommand, a
 * DBHelper whose transaction is opened up front, a TreeEditStatusFactory, column lists, a
 * timestamp and counters. It then splits the UUIDs into chunks that a context method handles in
 * parallel. Afterwards a cancel request or a false _TaskResult rolls back; otherwise the database
 * transaction commits and then the tree edit status commits, and finally always releases the
 * writer.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.CommEnum;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using App.Logging;
using Privonex.qh360api.Model.MFenwuInfo;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 移动短连接子连接辅助类
    /// </summary>
    public partial class BMobileShortSublinks
    {

        #region 短连接子连接项

        /// <summary>
        /// 转换子连接项到API Model
        /// </summary>
        /// <param name="aValue"></param>
        /// <returns></returns>
        public static List<fengwuSublinksItem> ConvertToAPIModel(MMobileShortSublinks aValue)
        {

            // Any exception here is logged and the method returns null rather than a list, so
            // callers must handle a null result.
            try
            {
                // All ten pairs are added in slot order, so index i holds Text(i+1)/Url(i+1) until
                // the trimming loop below removes entries from the end.
                List<fengwuSublinksItem> s = new List<fengwuSublinksItem>();
                s.Add(new fengwuSublinksItem { text = aValue.Text1, url = aValue.Url1 });
                s.Add(new fengwuSublinksItem { text = aValue.Text2, url = aValue.Url2 });
                s.Add(new fengwuSublinksItem { text = aValue.Text3, url = aValue.Url3 });
                s.Add(new fengwuSublinksItem { text = aValue.Text4, url = aValue.Url4 });
                s.Add(new fengwuSublinksItem { text = aValue.Text5, url = aValue.Url5 });
                s.Add(new fengwuSublinksItem { text = aValue.Text6, url = aValue.Url6 });
                s.Add(new fengwuSublinksItem { text = aValue.Text7, url = aValue.Url7 });
                s.Add(new fengwuSublinksItem { text = aValue.Text8, url = aValue.Url8 });
                s.Add(new fengwuSublinksItem { text = aValue.Text9, url = aValue.Url9 });
                s.Add(new fengwuSublinksItem { text = aValue.Text10, url = aValue.Url10 });

                // Only trailing empty slots are removed. The loop walks back from slot 10 and
                // drops a pair when both text and url are null or empty, stopping at the first
                // pair with either value set. Example: if only slots 1 and 3 are filled, the
                // result keeps slots 1, 2 and 3, and the empty slot 2 stays as a gap. If every
                // slot is empty, the list ends up empty.
                for (int i = s.Count - 1; i >= 0; i--)
                {
                    if (!String.IsNullOrEmpty(s[i].text) || !String.IsNullOrEmpty(s[i].url))
                    {
                        break;
                    }
                    else
                    {
                        s.RemoveAt(i);
                    }
                }

                // Each current value is compared with its Bak copy by string value, and every
                // difference appends a ModfColumn holding the before value, the after value and a
                // column label from the string table. A null versus an empty string counts as a
                // change. This runs on the untrimmed fields, so a slot cleared to empty is still
                // recorded even though it was trimmed from the list.
                if (aValue.Text1 != aValue.Text1Bak)
                {
                    // Modfs belongs to the caller's object and is only appended to here, so
                    // calling the method twice on the same object adds the same change entries
                    // again.
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text1Bak, ColumnAfter = aValue.Text1, Column = StringTable.StringTable.GetString(162714) });
                }

                if (aValue.Url1 != aValue.Url1Bak)
                {
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url1Bak, ColumnAfter = aValue.Url1, Column = StringTable.StringTable.GetString(162728) });
                }

                if (aValue.Text2 != aValue.Text2Bak)
                {
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text2Bak, ColumnAfter = aValue.Text2, Column = StringTable.StringTable.GetString(162756) });
                }

                if (aValue.Url2 != aValue.Url2Bak)
                {
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url2Bak, ColumnAfter = aValue.Url2, Column = StringTable.StringTable.GetString(162770) });
                }

                if (aValue.Text3 != aValue.Text3Bak)
                {
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text3Bak, ColumnAfter = aValue.Text3, Column = StringTable.StringTable.GetString(162798) });
                }

                if (aValue.Url3 != aValue.Url3Bak)
                {
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url3Bak, ColumnAfter = aValue.Url3, Column = StringTable.StringTable.GetString(162812) });
                }

                if (aValue.Text4 != aValue.Text4Bak)
                {
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text4Bak, ColumnAfter = aValue.Text4, Column = StringTable.StringTable.GetString(162840) });
                }

                if (aValue.Url4 != aValue.Url4Bak)
                {
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url4Bak, ColumnAfter = aValue.Url4, Column = StringTable.StringTable.GetString(162854) });
                }

                if (aValue.Text5 != aValue.Text5Bak)
                {
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text5Bak, ColumnAfter = aValue.Text5, Column = StringTable.StringTable.GetString(162882) });
                }

                if (aValue.Url5 != aValue.Url5Bak)
                {
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url5Bak, ColumnAfter = aValue.Url5, Column = StringTable.StringTable.GetString(162896) });
                }

                if (aValue.Text6 != aValue.Text6Bak)
                {
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text6Bak, ColumnAfter = aValue.Text6, Column = StringTable.StringTable.GetString(162924) });
                }

                if (aValue.Url6 != aValue.Url6Bak)
                {
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url6Bak, ColumnAfter = aValue.Url6, Column = StringTable.StringTable.GetString(162938) });
                }

                if (aValue.Text7 != aValue.Text7Bak)
                {
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text7Bak, ColumnAfter = aValue.Text7, Column = StringTable.StringTable.GetString(162966) });
                }

                if (aValue.Url7 != aValue.Url7Bak)
                {
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url7Bak, ColumnAfter = aValue.Url7, Column = StringTable.StringTable.GetString(162980) });
                }

                if (aValue.Text8 != aValue.Text8Bak)
                {
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text8Bak, ColumnAfter = aValue.Text8, Column = StringTable.StringTable.GetString(163008) });
                }

                if (aValue.Url8 != aValue.Url8Bak)
                {
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url8Bak, ColumnAfter = aValue.Url8, Column = StringTable.StringTable.GetString(163022) });
                }

                if (aValue.Text9 != aValue.Text9Bak)
                {
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text9Bak, ColumnAfter = aValue.Text9, Column = StringTable.StringTable.GetString(163050) });
                }

                if (aValue.Url9 != aValue.Url9Bak)
                {
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url9Bak, ColumnAfter = aValue.Url9, Column = StringTable.StringTable.GetString(163064) });
                }

                if (aValue.Text10 != aValue.Text10Bak)
                {
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text10Bak, ColumnAfter = aValue.Text10, Column = StringTable.StringTable.GetString(163094) });
                }

                if (aValue.Url10 != aValue.Url10Bak)
                {
                    aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url10Bak, ColumnAfter = aValue.Url10, Column = StringTable.StringTable.GetString(163110) });
                }

                return s;
            }
            catch (Exception e)
            {
                // The failure is logged with a message from the string table together with the
                // exception; no change entries are rolled back from Modfs.
                LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(160210), e);
                return null;

            }
        }
        #endregion

        /// <summary>
        /// 将表MobileShortSublinks/JW_MobileShortSublinks中批量设置PAUSE标记
        /// </summary>
        /// <returns></returns>
        public static bool EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EPause aData)
        {
            // The context carries everything the parallel workers share, including the command,
            // data, DBHelper, tree status, columns, time and counters, since every chunk calls
            // RunPauseUpdate on this single instance.
            EditPauseContext _Context = new EditPauseContext();
            _Context.aComm = aComm;
            _Context.aData = aData;

            // The transaction is begun before the try block, so a failure in the DBHelper
            // constructor or in BeginTransaction propagates to the caller without the rollback,
            // logging or writer release below.
            _Context._DBHelper = new DBHelper(aKey);
            _Context._DBHelper.BeginTransaction();

            _Context._TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                // A cancel already requested returns false before any row is touched; the finally
                // block still releases the writer.
                if (_Context.aComm.IsCancel)
                {
                    return false;
                }


                #region 更新值

                // All three selected columns belong to the JW_MobileShortSublinks table, and their
                // names come from the string table.
                _Context._SelectColumns = new SqlColumn[] {
                    new SqlColumn { ColumnName = StringTable.StringTable.GetString(27442), TableName = JW_MobileShortSublinks.TableName },
                    new SqlColumn { ColumnName = StringTable.StringTable.GetString(52766), TableName = JW_MobileShortSublinks.TableName },
                    new SqlColumn { ColumnName = StringTable.StringTable.GetString(52808), TableName = JW_MobileShortSublinks.TableName }
                };

                // The second update column shares its string-table entry with the third selected
                // column.
                _Context._UpdateColumns = new String[] { StringTable.StringTable.GetString(58544), StringTable.StringTable.GetString(52808), StringTable.StringTable.GetString(65744) };

                #endregion

                // The time is captured once, so every chunk reads the same value from the context.
                _Context._UpdateTime = DateTime.Now;

                // The total is the number of selected UUIDs. _TaskResult starts true and is read
                // only after the parallel run, where a false value rolls back the whole batch.
                _Context._TaskTotalCount = aSelectedUuid.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;

                // Parallel.ForEach blocks until every chunk finishes. If a worker throws, the run
                // ends with an AggregateException that the catch below handles by rolling back.
                // Chunk size comes from EditorConfig.TaskCount.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), aIds =>
                {
                    _Context.RunPauseUpdate(aIds);
                });



                // Cancellation is checked again after the run, so a cancel that arrives while
                // chunks are running discards all their writes through the rollback.
                if (_Context.aComm.IsCancel || !_Context._TaskResult)
                {
                    _Context._DBHelper.Rollback();
                    return false;
                }
                else
                {
                    // The database commit happens first, and the tree edit status commits only
                    // after it; on rollback the tree status is never committed.
                    _Context._DBHelper.Commit();

                    //添加修改内容存档标记
                    _Context._TreeStatus.Commit();

                    return true;
                }

            }
            catch (Exception e)
            {
                // Any exception, including one from Commit, rolls back the transaction and is
                // logged, and the method reports false.
                _Context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                // The writer is released on every exit from the try block, including the early
                // cancel return and the exception path.
                _Context._DBHelper.ReleaseWriter();
            }

        }

        /// <summary>
        /// 批量修改默认值
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <param name="aColumn"></param>
        /// <returns></returns>
        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn)
        {
            // The same transaction, cancellation and commit pattern as EditPause is used here, but
            // the worker is a ColumnUpdateWorker that also receives the caller's column name, data
            // and key.
            ColumnUpdateWorker _Context = new ColumnUpdateWorker();
            _Context.aComm = aComm;
            _Context.aColumn = aColumn;
            _Context.aData = aData;
            _Context.aKey = aKey;

            // As in EditPause, the transaction opens outside the try block, so a failure here is
            // not caught or logged.
            _Context._DBHelper = new DBHelper(_Context.aKey);
            _Context._DBHelper.BeginTransaction();
            _Context._TreeStatus = new TreeEditStatusFactory(_Context.aKey);

            try
            {
                if (_Context.aComm.IsCancel)
                {
                    return false;
                }

                #region 更新值

                // The caller-supplied column is always first in the list, followed by three
                // columns named from the string table. Two of those, 52808 and 65744, are also
                // updated by EditPause.
                _Context._UpdateColumns = new List<string> { _Context.aColumn, StringTable.StringTable.GetString(52808), StringTable.StringTable.GetString(52818), StringTable.StringTable.GetString(65744) };

                #endregion

                _Context._UpdateTime = DateTime.Now;

                _Context._TaskTotalCount = aSelectedUuid.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;

                // Each chunk of UUIDs is passed to RunColumnUpdate on the shared worker, and the
                // loop returns only when all chunks are done.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), aIds =>
                {
                    _Context.RunColumnUpdate(aIds);
                });


                // A cancel request or a worker reporting failure discards the whole batch, not
                // just the failing chunk.
                if (_Context.aComm.IsCancel || !_Context._TaskResult)
                {
                    _Context._DBHelper.Rollback();
                    return false;
                }
                else
                {
                    _Context._DBHelper.Commit();

                    //添加修改内容存档标记
                    _Context._TreeStatus.Commit();

                    return true;
                }

            }
            catch (Exception e)
            {
                _Context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                _Context._DBHelper.ReleaseWriter();
            }

        }

        /// <summary>
        /// 批量添加统计代码
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <returns></returns>
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            // This method follows the same begin-transaction, parallel-run, then
            // commit-or-rollback sequence, with an AddTrackParaContext as the shared state.
            AddTrackParaContext _Context = new AddTrackParaContext();
            _Context.aCommand = aCommand;
            _Context.aKey = aKey;

            _Context._DBHelper = new DBHelper(_Context.aKey);
            _Context._DBHelper.BeginTransaction();

            _Context._TreeStatus = new TreeEditStatusFactory(_Context.aKey);


            try
            {
                if (_Context.aCommand.IsCancel)
                {
                    return false;
                }


                // Thirteen columns are updated: the ten listed again in _ValidColumns, plus the
                // same three trailing columns that EditDefault updates.
                _Context._UpdateColumn = new string[] { StringTable.StringTable.GetString(65944), StringTable.StringTable.GetString(65956), StringTable.StringTable.GetString(65968)
                , StringTable.StringTable.GetString(65980), StringTable.StringTable.GetString(66418), StringTable.StringTable.GetString(66430), StringTable.StringTable.GetString(66442)
                , StringTable.StringTable.GetString(66454), StringTable.StringTable.GetString(66466), StringTable.StringTable.GetString(66478), StringTable.StringTable.GetString(52808)
                , StringTable.StringTable.GetString(52818), StringTable.StringTable.GetString(65744)};

                // _ValidColumns holds exactly the first ten entries of _UpdateColumn, in the same
                // order.
                _Context._ValidColumns = new List<string> { StringTable.StringTable.GetString(65944), StringTable.StringTable.GetString(65956), StringTable.StringTable.GetString(65968),
                    StringTable.StringTable.GetString(65980),StringTable.StringTable.GetString(66418), StringTable.StringTable.GetString(66430), StringTable.StringTable.GetString(66442),
                    StringTable.StringTable.GetString(66454), StringTable.StringTable.GetString(66466), StringTable.StringTable.GetString(66478) };

                // Only the first entry of each domain list is taken, so an empty list throws here.
                // That exception falls into the catch block, which rolls back and returns false.
                string _PCAllowDomains = AllowDomainFactory.GetPCAllowDomain(_Context.aKey)[0];
                string _MobileAllowDomains = AllowDomainFactory.GetMobileAllowDomain(_Context.aKey)[0];

                // Both parameters use the same format string and database key, and differ only in
                // the second argument: 1 for _PCPara and 2 for _MPara.
                _Context._PCPara = String.Format(DafaultValueConfig.DefaultXLPara, _Context.aKey.Key, 1);
                _Context._MPara = String.Format(DafaultValueConfig.DefaultXLPara, _Context.aKey.Key, 2);

                _Context._UpdateTime = DateTime.Now;

                _Context._TaskTotalCount = aUUIDs.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;

                // Unlike the other two batch methods, concurrency here is capped at eight chunks
                // running at once.
                var _ParallelOptions = new ParallelOptions { MaxDegreeOfParallelism = 8 };
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), _ParallelOptions, _Uuids =>
                {
                    _Context.ProcessSublinkRows(_Uuids);
                });

                // The same rule applies as in the other batch methods: a cancel request or a false
                // _TaskResult from any chunk rolls back every row.
                if (_Context.aCommand.IsCancel || !_Context._TaskResult)
                {
                    _Context._DBHelper.Rollback();
                    return false;
                }
                else
                {
                    _Context._DBHelper.Commit();

                    //添加修改内容存档标记
                    _Context._TreeStatus.Commit();

                    return true;
                }

            }
            catch (Exception e)
            {
                _Context._DBHelper.Rollback();
                // Unlike the other batch methods, this one logs a message from the string table
                // along with the exception.
                LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(164232), e);
                return false;
            }
            finally
            {
                _Context._DBHelper.ReleaseWriter();
            }

        }

    }
}
