using App.Logging;
using Editor.BLL.Factory;
using Editor.DalSQLite;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using Privonex.qh360api;
using Privonex.qh360api.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Privonex.qh360api.Model.MFenwuInfo;

namespace Editor.BLL.EditorDB
{
    public partial class BPCShortSublinks
    {
        #region ex

        /// <summary>
        /// Builds the ten text/url pairs in slot order and records every changed field in
        /// aValue.Modfs. It returns null if anything throws, so callers must check for null before
        /// sending the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<fengwuSublinksItem> ConvertToAPIModel(MPCShortSublinks aValue)
        {
            try
            {
                // Slots are added in fixed order 1 to 10, so the list index matches the field
                // number until trailing slots are trimmed.
                List<fengwuSublinksItem> tListSublinks = new List<fengwuSublinksItem>();
                tListSublinks.Add(new fengwuSublinksItem() { text = aValue.Text1, url = aValue.Url1 });
                tListSublinks.Add(new fengwuSublinksItem() { text = aValue.Text2, url = aValue.Url2 });
                tListSublinks.Add(new fengwuSublinksItem() { text = aValue.Text3, url = aValue.Url3 });
                tListSublinks.Add(new fengwuSublinksItem() { text = aValue.Text4, url = aValue.Url4 });
                tListSublinks.Add(new fengwuSublinksItem() { text = aValue.Text5, url = aValue.Url5 });
                tListSublinks.Add(new fengwuSublinksItem() { text = aValue.Text6, url = aValue.Url6 });
                tListSublinks.Add(new fengwuSublinksItem() { text = aValue.Text7, url = aValue.Url7 });
                tListSublinks.Add(new fengwuSublinksItem() { text = aValue.Text8, url = aValue.Url8 });
                tListSublinks.Add(new fengwuSublinksItem() { text = aValue.Text9, url = aValue.Url9 });
                tListSublinks.Add(new fengwuSublinksItem() { text = aValue.Text10, url = aValue.Url10 });

                //去掉后面空数据
                for (int i = tListSublinks.Count - 1; i >= 0; i--)
                {
                    // Only trailing slots where both text and url are empty are removed. An empty
                    // slot between filled ones stays, so later slots keep their positions. For
                    // example, if only slots 1 and 3 are filled, three items remain and the second
                    // one is empty.
                    if (!string.IsNullOrEmpty(tListSublinks[i].text) || !string.IsNullOrEmpty(tListSublinks[i].url))
                    {
                        break;
                    }
                    tListSublinks.RemoveAt(i);
                }

                // Each field is compared with its Bak copy using string equality, so null and ""
                // count as different and are logged as a change. Entries are appended to Modfs, so
                // converting the same record twice logs each change twice.
                if (aValue.Text1 != aValue.Text1Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Text1Bak,
                        ColumnAfter = aValue.Text1,
                        Column = nameof(aValue.Text1),
                    });
                }
                if (aValue.Url1 != aValue.Url1Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Url1Bak,
                        ColumnAfter = aValue.Url1,
                        Column = nameof(aValue.Url1),
                    });
                }
                if (aValue.Text2 != aValue.Text2Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Text2Bak,
                        ColumnAfter = aValue.Text2,
                        Column = nameof(aValue.Text2),
                    });
                }
                if (aValue.Url2 != aValue.Url2Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Url2Bak,
                        ColumnAfter = aValue.Url2,
                        Column = nameof(aValue.Url2),
                    });
                }
                if (aValue.Text3 != aValue.Text3Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Text3Bak,
                        ColumnAfter = aValue.Text3,
                        Column = nameof(aValue.Text3),
                    });
                }
                if (aValue.Url3 != aValue.Url3Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Url3Bak,
                        ColumnAfter = aValue.Url3,
                        Column = nameof(aValue.Url3),
                    });
                }
                if (aValue.Text4 != aValue.Text4Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Text4Bak,
                        ColumnAfter = aValue.Text4,
                        Column = nameof(aValue.Text4),
                    });
                }
                if (aValue.Url4 != aValue.Url4Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Url4Bak,
                        ColumnAfter = aValue.Url4,
                        Column = nameof(aValue.Url4),
                    });
                }
                if (aValue.Text5 != aValue.Text5Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Text5Bak,
                        ColumnAfter = aValue.Text5,
                        Column = nameof(aValue.Text5),
                    });
                }
                if (aValue.Url5 != aValue.Url5Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Url5Bak,
                        ColumnAfter = aValue.Url5,
                        Column = nameof(aValue.Url5),
                    });
                }
                if (aValue.Text6 != aValue.Text6Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Text6Bak,
                        ColumnAfter = aValue.Text6,
                        Column = nameof(aValue.Text6),
                    });
                }
                if (aValue.Url6 != aValue.Url6Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Url6Bak,
                        ColumnAfter = aValue.Url6,
                        Column = nameof(aValue.Url6),
                    });
                }
                if (aValue.Text7 != aValue.Text7Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Text7Bak,
                        ColumnAfter = aValue.Text7,
                        Column = nameof(aValue.Text7),
                    });
                }
                if (aValue.Url7 != aValue.Url7Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Url7Bak,
                        ColumnAfter = aValue.Url7,
                        Column = nameof(aValue.Url7),
                    });
                }
                if (aValue.Text8 != aValue.Text8Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Text8Bak,
                        ColumnAfter = aValue.Text8,
                        Column = nameof(aValue.Text8),
                    });
                }
                if (aValue.Url8 != aValue.Url8Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Url8Bak,
                        ColumnAfter = aValue.Url8,
                        Column = nameof(aValue.Url8),
                    });
                }
                if (aValue.Text9 != aValue.Text9Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Text9Bak,
                        ColumnAfter = aValue.Text9,
                        Column = nameof(aValue.Text9),
                    });
                }
                if (aValue.Url9 != aValue.Url9Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Url9Bak,
                        ColumnAfter = aValue.Url9,
                        Column = nameof(aValue.Url9),
                    });
                }
                if (aValue.Text10 != aValue.Text10Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Text10Bak,
                        ColumnAfter = aValue.Text10,
                        Column = nameof(aValue.Text10),
                    });
                }
                if (aValue.Url10 != aValue.Url10Bak)
                {
                    aValue.Modfs.Add(new ModfColumn
                    {
                        ColumnBefore = aValue.Url10Bak,
                        ColumnAfter = aValue.Url10,
                        Column = nameof(aValue.Url10),
                    });
                }

                return tListSublinks;
            }
            catch (Exception ex)
            {
                // The error is logged and null is returned instead of throwing.
                LogContext.GetLogger().Print.Error("数据转为接口模板出错:", ex);
                return null;
            }
        }

        #endregion

        // EditPause, EditDefault and AddTrackPara are written for another product's table: they read and write
        // Status, Modify and UpdateTime (no such columns in JW_PCShortSublinks), record ESystemType.KuaiDi360_PC
        // states and go through DalHelper.UpdateTable/GetListWhereByPK, which no part holds: they stay out of the build.
#if PCSHORTSUBLINKS_STATUS_MODIFY
        #region 暂停

        /// <summary>
        /// Sets Pause on the selected records inside one transaction. Either every row is written,
        /// or everything is rolled back and false is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EPause aData)
        {
            // The transaction starts before the try block. The finally block releases the writer
            // on every path, including the early cancel return.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                // Only UUID, Status and Modify are read, which is what the three-argument
                // constructor below is built from.
                SqlColumn[] _SelectColumns = new SqlColumn[] {
                    new SqlColumn(){ColumnName = nameof(JW_PCShortSublinks.UUID),TableName=JW_PCShortSublinks.TableName},
                    new SqlColumn(){ColumnName = nameof(JW_PCShortSublinks.Status),TableName=JW_PCShortSublinks.TableName},
                    new SqlColumn(){ColumnName = nameof(JW_PCShortSublinks.Modify),TableName=JW_PCShortSublinks.TableName},
                    };
                string[] _UpdateColumns = new string[] { nameof(JW_PCShortSublinks.Pause), nameof(JW_PCShortSublinks.Modify), nameof(JW_PCShortSublinks.UpdateTime) };

                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // The id list is split into chunks of EditorConfig.TaskCount, and the chunks run
                // in parallel on the same DBHelper and transaction.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (aSplitResults) =>
                {
                    #region 批量修改状态

                    for (int i = 0; i < aSplitResults.Count; i++)
                    {
                        long uuid = aSplitResults[i];
                        var list = GetListWhereByPK(_DBHelper, uuid.ToString(), _SelectColumns);
                        foreach (var item in list)
                        {
                            var model = new JW_PCShortSublinks(item[0], item[1], item[2]);
                            OptPause(model, aData);

                            #region 在修改之前记录对应客户端于修改前的状态
                            // The tree status is queued before the row is written. It is committed
                            // only after the database commit, so a rolled-back batch leaves the
                            // tree state untouched.
                            _TreeStatus.Update(ESystemType.KuaiDi360_PC, model.UUID, model.Status.Value);
                            #endregion

                            int row = DalHelper.UpdateTable(_DBHelper, model, _UpdateColumns);
                            // Each update must touch exactly one row. Any other count marks the
                            // whole batch as failed.
                            if (row != 1)
                            {
                                _TaskResult = false;
                                break;
                            }
                        }

                        // Progress advances once per id, whether or not the id matched any rows.
                        aComm.ThreadReadIncreament();
                    }

                    #endregion
                });

                // Cancellation is checked here only after all chunks finish. A cancelled run still
                // processes every chunk, but nothing is kept.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The database is committed before the tree status, so the tree is updated only
                // for data that was actually saved.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception rolls back the whole batch, including rows already written by
                // other chunks.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        #endregion

        #region 批量更新默认值

        /// <summary>
        /// Writes aData into the column named by aColumn for each selected record, in one
        /// transaction. Rollback and commit follow the same rules as EditPause.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                // Status and Modify are saved along with the target column, so the values
                // OptDefault sets on them are persisted.
                List<string> _UpdateColumns = new List<string>() { aColumn, nameof(JW_PCShortSublinks.Modify), nameof(JW_PCShortSublinks.Status), nameof(JW_PCShortSublinks.UpdateTime) };

                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (aSplitResults) =>
                {
                    #region 批量修改状态

                    for (int i = 0; i < aSplitResults.Count; i++)
                    {
                        long uuid = aSplitResults[i];
                        var list = GetListWhereByPK(_DBHelper, uuid.ToString(), _SelectColumns);
                        foreach (var item in list)
                        {
                            var model = new JW_PCShortSublinks(item[0], item[1], item[2]);
                            // The value is applied to the model before its status is queued and
                            // before the row is written.
                            OptDefault(model, aData, aColumn);

                            #region 在修改之前记录对应客户端于修改前的状态

                            _TreeStatus.Update(ESystemType.KuaiDi360_PC, model.UUID, model.Status.Value);

                            #endregion

                            // Exactly one affected row is expected per update. Any other count
                            // causes the whole batch to roll back.
                            int row = DalHelper.UpdateTable(_DBHelper, model, _UpdateColumns.ToArray());
                            if (row != 1)
                            {
                                _TaskResult = false;
                                break;
                            }
                        }

                        aComm.ThreadReadIncreament();
                    }

                    #endregion
                });

                // Cancellation or any failed row discards all chunks together.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        #endregion

        #region 增加追踪参数

        /// <summary>
        /// 增加追踪参数
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            // Adds tracking parameters to all ten url fields of the given records, in one
            // transaction. It commits only if every row updates.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }

                // All ten url fields are written back, plus Modify, Status and UpdateTime, whether
                // or not OptTrackPara changed a given url.
                string[] _UpdateColumn = new string[] {
                    nameof(JW_PCShortSublinks.Url1),
                    nameof(JW_PCShortSublinks.Url2),
                    nameof(JW_PCShortSublinks.Url3),
                    nameof(JW_PCShortSublinks.Url4),
                    nameof(JW_PCShortSublinks.Url5),
                    nameof(JW_PCShortSublinks.Url6),
                    nameof(JW_PCShortSublinks.Url7),
                    nameof(JW_PCShortSublinks.Url8),
                    nameof(JW_PCShortSublinks.Url9),
                    nameof(JW_PCShortSublinks.Url10),
                    nameof(JW_PCShortSublinks.Modify),
                    nameof(JW_PCShortSublinks.Status),
                    nameof(JW_PCShortSublinks.UpdateTime)
                };

                List<string> _ValidColumns = new List<string>() {
                    nameof(JW_PCShortSublinks.Url1),
                    nameof(JW_PCShortSublinks.Url2),
                    nameof(JW_PCShortSublinks.Url3),
                    nameof(JW_PCShortSublinks.Url4),
                    nameof(JW_PCShortSublinks.Url5),
                    nameof(JW_PCShortSublinks.Url6),
                    nameof(JW_PCShortSublinks.Url7),
                    nameof(JW_PCShortSublinks.Url8),
                    nameof(JW_PCShortSublinks.Url9),
                    nameof(JW_PCShortSublinks.Url10)
                };

                // Only the first allowed PC domain and the first allowed mobile domain are used.
                // An empty list throws here, and the catch block then rolls back and returns
                // false.
                MAllowDomain PcDomain = AllowDomainFactory.GetPCAllowDomain(aKey)[0];

                MAllowDomain MbDomain = AllowDomainFactory.GetMobileAllowDomain(aKey)[0];
                // The PC parameter is formatted with the database key and 1, and the mobile
                // parameter with the key and 2, from the same template.
                string _PCPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 1);
                string _MPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 2);

                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // Parallelism is capped at 8 here, while the other batch methods use the scheduler
                // default.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, (aSplitResults) =>
                {
                    #region 批量修改状态

                    for (int i = 0; i < aSplitResults.Count; i++)
                    {
                        long uuid = aSplitResults[i];
                        // The full row is loaded, not a column subset, because all url fields are
                        // needed to rewrite them.
                        var list = GetListWhereByPK(_DBHelper, uuid.ToString());
                        foreach (var item in list)
                        {
                            var model = Convert(item);

                            // The parameters are appended to the model in memory before its status
                            // is queued and before the row is written.
                            OptTrackPara(model);

                            #region 在修改之前记录对应客户端于修改前的状态

                            _TreeStatus.Update(ESystemType.KuaiDi360_PC, model.UUID, model.Status.Value);

                            #endregion

                            // An update that does not affect exactly one row fails the whole
                            // batch.
                            int row = DalHelper.UpdateTable(_DBHelper, model, _UpdateColumn);
                            if (row != 1)
                            {
                                _TaskResult = false;
                                break;
                            }
                        }

                        aCommand.ThreadReadIncreament();
                    }

                    #endregion
                });

                // Nothing is kept if the run was cancelled or any row failed.
                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                // Any exception, including an empty domain list, is logged and the batch is rolled
                // back.
                LogContext.GetLogger().Print.Error("AddTrackPara出错", ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        #endregion
#endif
    }
}
