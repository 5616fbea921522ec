using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using System;
using System.Collections.Generic;
using Pro.Common;
using Editor.DalInterface.Basic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using Editor.Bll.Validate.Template;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 专属横幅 业务逻辑
    /// </summary>
    public partial class BSeniorBanner
    {
        #region 规则：新增数据时需符合，否则禁止增加数据； 修改时，需符合规则，否则将回退到备份数据；

        /// <summary>
        /// 还原备份数据
        /// </summary>
        /// <param name="aSource">数据实体</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MSeniorBanner aSource)
        {
            try
            {
                // A null entry is ignored rather than treated as an error.
                if (aSource != null)
                {
                    // Every editable field and each library-relation list is reset from its backup
                    // copy, so a rejected edit leaves no partial changes. A new backed-up field
                    // must be added here too.
                    aSource.Tag = aSource.TagBak;
                    aSource.Title = aSource.TitleBak;
                    aSource.ShowUrl = aSource.ShowUrlBak;
                    aSource.TargetUrl = aSource.TargetUrlBak;
                    aSource.PicImg = aSource.PicImgBak;
                    aSource.DescText = aSource.DescTextBak;
                    aSource.SubpathH11 = aSource.SubpathH11Bak;
                    aSource.SubpathUrl1 = aSource.SubpathUrl1Bak;
                    aSource.SubpathH12 = aSource.SubpathH12Bak;
                    aSource.SubpathUrl2 = aSource.SubpathUrl2Bak;
                    aSource.SubpathH13 = aSource.SubpathH13Bak;
                    aSource.SubpathUrl3 = aSource.SubpathUrl3Bak;
                    aSource.Pause = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;
                    aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
                    aSource.AppLibRelations = aSource.AppLibRelationsBak;
                    aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
                }
            }
            catch (Exception ex)
            {
                // Restore failures are only logged. The entry may be left with some fields
                // restored and others not.
                Logger.Error(ex);
            }
        }

        #endregion

        #region 顺序

        private ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();

        int post1(MSeniorBanner xm, MSeniorBanner ym)
        {
            int order = -1;
            int orderX = order;
            int orderY = order;
            // Entries with no recorded position keep -1, so they sort before every entry that has
            // one. Two unrecorded entries compare equal.
            if (dicpost.TryGetValue(xm.UUID, out order))
            {
                orderX = order;
            }

            if (dicpost.TryGetValue(ym.UUID, out order))
            {
                orderY = order;
            }

            // Returns 1, -1 or 0 in the form a Comparison delegate expects. For example, positions
            // 3 and 7 give -1, so the entry at position 3 sorts first.
            if (orderX > orderY) { return 1; }
            else if (orderX < orderY) { return -1; }
            return 0;
        }

        #endregion

        #region 业务规则验证

#if SENIORBANNER_MONITORCOLUMNS // an async column loop over types no part holds: Prilarix.Common.ExecuteResults, MyTools.ListForWhileAsync, TaskCommand.TokenNull, MSeniorBanner.MonitorColumns, ISeniorBanner.DataTable.FirstOrDefault; nothing calls it
        /// <summary>
        /// 批量保存验证(允许继续保存)
        /// </summary>
        /// <param name="aKey">主键</param>
        /// <param name="aValidAll">验证所有数据</param>
        /// <returns></returns>
        public async Task<List<ValidResult>> ValidSaveAsync(DBKey aKey, bool aValidAll = true)
        {
            try
            {
                List<ValidResult> ValidationResultList = new List<ValidResult>();
                MSeniorBanner aItem = ddataaccess.DataTable.FirstOrDefault<MSeniorBanner>(aKey);
                // A missing entry yields an empty list, which callers cannot tell apart from an
                // entry that passed every check. Null is returned only when an exception escapes.
                if (aItem == null) return ValidationResultList;

                // needBreak is checked both before and after validating a column. Callbacks that
                // already started still finish their own validation, so with aValidAll false more
                // than one error may still be collected.
                bool needBreak = false;

                Prilarix.Common.ExecuteResults eResults = await MyTools.ListForWhileAsync<string>(MSeniorBanner.MonitorColumns, (column) =>
                {
                    try
                    {
                        if (needBreak)
                        {
                            return;
                        }

                        ValidResult result = null;
                        switch (column)
                        {
                            case MSeniorBanner.JW_TITLE:
                                result = SeniorBannerValidate.Validate(aKey, aItem.Title, column);
                                break;
                            case MSeniorBanner.JW_DESCTEXT:
                                result = SeniorBannerValidate.Validate(aKey, aItem.DescText, column);
                                break;
                            case MSeniorBanner.JW_SHOWURL:
                                result = SeniorBannerValidate.Validate(aKey, aItem.ShowUrl, column);
                                break;
                            case MSeniorBanner.JW_TARGETURL:
                                result = SeniorBannerValidate.Validate(aKey, aItem.TargetUrl, column);
                                break;
                            case MSeniorBanner.JW_PICIMG:
                                result = SeniorBannerValidate.Validate(aKey, aItem.PicImg, column);
                                break;
                            case MSeniorBanner.JW_SUBPATHH11:
                                result = SeniorBannerValidate.Validate(aKey, aItem.SubpathH11, column);
                                break;
                            case MSeniorBanner.JW_SUBPATHURL1:
                                result = SeniorBannerValidate.Validate(aKey, aItem.SubpathUrl1, column);
                                break;
                            case MSeniorBanner.JW_SUBPATHH12:
                                result = SeniorBannerValidate.Validate(aKey, aItem.SubpathH12, column);
                                break;
                            case MSeniorBanner.JW_SUBPATHURL2:
                                result = SeniorBannerValidate.Validate(aKey, aItem.SubpathUrl2, column);
                                break;
                            case MSeniorBanner.JW_SUBPATHH13:
                                result = SeniorBannerValidate.Validate(aKey, aItem.SubpathH13, column);
                                break;
                            case MSeniorBanner.JW_SUBPATHURL3:
                                result = SeniorBannerValidate.Validate(aKey, aItem.SubpathUrl3, column);
                                break;
                            default:
                                break;
                        }

                        if (needBreak)
                        {
                            return;
                        }

                        // Only failing results are kept, stamped with the entry's UUID and the
                        // column name so the caller can locate the field. A null result from a
                        // column without a case is ignored.
                        if (result != null && result.IsError)
                        {
                            result.UUID = aItem.UUID;
                            result.ColumnName = $"{column}";
                            // The callbacks may add results concurrently, so every Add goes
                            // through the lock on the result list.
                            lock (ValidationResultList)
                            {
                                ValidationResultList.Add(result);
                            }

                            if (aValidAll == false)
                            {
                                needBreak = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                }).ForWhileAsync(TaskCommand.TokenNull);

                return ValidationResultList;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // Callers must handle null separately from an empty list, because null here means
                // validation itself failed.
                return null;
            }
        }

#endif
        #endregion

        #region JWSX_SUPERBANNER_配置冲突(整个输入端只能有一个配置)

#if SENIORBANNER_CONFIGCONFLICT // a one-configuration-per-input-end conflict command (ISeniorBanner.GetConflictValidCommand) over a ParentUuid column (MSeniorBanner.JW_PARENTUUID) that no table holds, on a key-less DBHelper.GetConn(); nothing calls it
        /// <summary>
        /// 冲突验证：当配置总开关打开时，将其余ParentUuid业务全部设置为不能展开
        /// </summary>
        /// <param name="ParentUuid">业务模块父标识</param>
        /// <returns>true:验证通过，反之验证失败</returns>
        public bool ValidConflict(long ParentUuid)
        {
            try
            {
                using (DbConnection aConn = Editor.BLL.Factory.DBHelper.GetConn())
                {
                    using (DbCommand dbCmd = ddataaccess.GetConflictValidCommand(aConn, 0))
                    {
                        // The parameter set here is ParentUuid. Per the region rule, only one
                        // configuration may be active per input end.
                        ddataaccess.SetParameter(dbCmd, MSeniorBanner.JW_PARENTUUID, ParentUuid);
                        ddataaccess.ExecuteNonQuery(dbCmd);
                    }
                }

                // True means only that the command ran without throwing. It does not say how many
                // rows changed.
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

#endif
        #endregion

        #region 专属横幅 增删改查

        /// <summary>
        /// 设置(清除)默认功能
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aIndexs">索引</param>
        /// <returns></returns>
        public static bool SetDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                // The connection is supplied by the caller and is not disposed here, so the caller
                // owns its lifetime and any transaction around it.
                using (DbCommand dbCmd = ddataaccess.GetDefaultTagCommand(aConn, aIndexs))
                {
                    ddataaccess.ExecuteNonQuery(dbCmd);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }


#if SENIORBANNER_ACTIONPRIVILEGE // a data-source and privilege framework no part holds: MDataSource.Id, MActionPrivilege.Flag_Modify, ISeniorBanner.GetWhereFlag, DBHelper.AcqConnAsync/Close, UserConfig.IsViewUser, a TaskCommand built from a packed argument list (Common.INDEX_TASKCOMM_FLAG/PARAM1); nothing calls it
        /// <summary>
        /// （必做任务）设置业务数据暂停状态
        /// </summary>
        /// <param name="taskUuid">任务标识</param>
        /// <returns>是否设置成功</returns>
        public async Task<bool> SetPauseAsync(List<long> taskUuid)
        {
            // taskUuid is a packed argument list: the flag slot builds the cancellation/progress
            // command and the PARAM1 slot carries the pause state. Both indexes must exist or the
            // method throws before the try block, so the error is not logged.
            TaskCommand aComm = new TaskCommand(taskUuid[Common.INDEX_TASKCOMM_FLAG]);

            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = -1;

            EPause aData = (EPause)(Convert.ToInt64(taskUuid[Common.INDEX_TASKCOMM_PARAM1]));

            SqlColumn[] _SelectColumns = new SqlColumn[3];
            _SelectColumns[0] = new SqlColumn(ddataaccess.DataTable, MSeniorBanner.JW_UUID);
            _SelectColumns[1] = new SqlColumn(ddataaccess.DataTable, MSeniorBanner.JW_GROUPUUID);
            _SelectColumns[2] = new SqlColumn(ddataaccess.DataTable, MSeniorBanner.JW_TAG);

            string[] _UpdateColumns = new string[1];
            _UpdateColumns[0] = MSeniorBanner.JW_PAUSE;

            DateTime _UpdateTime = DateTime.Now;

            await DBHelper.AcqConnAsync(UserConfig.IsViewUser);
            try
            {
                // The scalar from this select becomes the progress total. A count of zero or less
                // returns true without touching any row, so the progress total stays -1 and
                // nothing is reported.
                int aRowsCount = (int)(await ddataaccess.GetSelectCommand(DBHelper.Conn, MDataSource.Id, new List<SqlWhere>()
                {
                    ddataaccess.GetWhereFlag(ESqlConnectionSign.And, MActionPrivilege.Flag_Modify)
                }).ExecuteScalarAsync());

                if (aRowsCount <= 0)
                {
                    return _TaskResult;
                }

                _TaskTotalCount = aRowsCount;

                List<SqlWhere> aSqlWhereList = new List<SqlWhere>();
                SqlWhere mOrWhere = ddataaccess.GetWhereContain(ESqlConnectionSign.OR, MSeniorBanner.JW_UUID, true);
                aSqlWhereList.Add(mOrWhere);

                await ddataaccess.GetSelectCommand(DBHelper.Conn, null, aSqlWhereList, null, null, _SelectColumns).InvokeUniteAsync(DBHelper.Conn, async (command) =>
                {
                    DbCommand _UpdateComm = ddataaccess.GetUpdateCommand(DBHelper.Conn, 0, _UpdateColumns);
                    DbCommand _TagComm = ddataaccess.GetDefaultTagCommand(DBHelper.Conn, 0);
                    using (DbDataReader nReader = await ddataaccess.ExecuteReaderAsync(command))
                    {
                        if (nReader != null) while (nReader.Read())
                            {
                                // The loop stops early when a cancel is requested. Rows already
                                // updated keep their new pause state and the result stays true, so
                                // a cancelled run reports success for a partial update.
                                if (_TaskResult == false)
                                {
                                    break;
                                }

                                if (aComm.IsCancel)
                                {
                                    break;
                                }

                                MSeniorBanner aSonMod = new MSeniorBanner();

                                ReaderToModel(nReader, aSonMod, _SelectColumns);

                                // A row still tagged Default is promoted to SelectedPrimary in the
                                // model. Only Pause is listed in the update columns, so the new
                                // tag is not written by this update.
                                if (aSonMod.Tag == ETagType.Default)
                                {
                                    aSonMod.Tag = ETagType.SelectedPrimary;
                                }

                                aSonMod.Pause = aData;
                                aSonMod.LastUpdateTime = _UpdateTime;

                                ddataaccess.SetParameter(_UpdateComm, MSeniorBanner.JW_UUID, aSonMod.UUID);
                                ddataaccess.SetParameter(_UpdateComm, aSonMod, _UpdateColumns);

                                await ddataaccess.ExecuteNonQueryAsync(_UpdateComm);

                                // The default-tag command runs per row only when IgnoreTagCheck is
                                // 0. Any other value leaves tags as they are and only the pause
                                // state is written.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    ddataaccess.SetParameter(_TagComm, MSeniorBanner.JW_UUID, aSonMod.UUID);
                                    await ddataaccess.ExecuteNonQueryAsync(_TagComm);
                                }

                                // Progress is reported after each row is written. For example,
                                // with 40 counted rows the tenth row reports 10 of 40.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                    }
                }, TaskCommand.TokenNull);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // Any failure inside the reader loop lands here. Updates already executed are not
                // rolled back, and the method returns false.
                _TaskResult = false;
            }
            finally
            {
                // The shared connection is acquired before the try and released here on success,
                // on cancel and on failure alike. Returning early for an empty count still passes
                // through this close.
                DBHelper.Close();
            }

            return _TaskResult;
        }

#endif
        #endregion

    }
}
