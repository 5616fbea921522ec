/*
 * Appends a default parameter string to the link columns of every SeniorSupremeGoods row and
 * writes the changed rows back inside one transaction. CheckPara reads each row, passes it to
 * EditLink to rewrite TargetUrl, ProUrl1 and ProUrl2, then validates, re-tags and updates only the
 * rows EditLink reports as changed. The group of each changed row is queued in a
 * TreeEditStatusFactory, which is committed only after the database commit. UpdateTrackPara is a
 * separate entry point that applies tracking parameters to one model and, when conversion is
 * enabled in EditorConfig, conversion parameters as well.
 */
using Editor.Domain.Config;
using log4net;
using Editor.BLL.Factory;
using Editor.BLL.Validate;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 在这里调用Dal的接口实现具体的操作
    /// 事物
    /// </summary>
    public partial class BSeniorSupremeGoods
    {
        static BSeniorSupremeGoods()
        {
            // Binds the shared data access object once per type, before any static method here
            // runs, so every method in this class uses the same DAL instance.
            DAL = DalFactory.EditorDB.SeniorSupremeGoods;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // The transaction is opened before the try block so the catch and finally blocks can
            // always roll back and release the writer on this same helper.
            DBHelper mDB = new DBHelper(aKey);
            mDB.BeginTransaction();
            TreeEditStatusFactory nStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel) return;

                // The select reads only the key, the group, the three link columns and the tag;
                // the model's other properties stay at their defaults.
                SqlColumn[] mSelect = new SqlColumn[] {
                    new SqlColumn(){ ColumnName = nameof(MSeniorSupremeGoods.UUID),  TableName = MSeniorSupremeGoods.TableName},
                    new SqlColumn(){ ColumnName = nameof(MSeniorSupremeGoods.GroupUUID),  TableName = MSeniorSupremeGoods.TableName},
                    new SqlColumn(){ ColumnName = nameof(MSeniorSupremeGoods.TargetUrl),     TableName = MSeniorSupremeGoods.TableName },
                    new SqlColumn(){ ColumnName = nameof(MSeniorSupremeGoods.ProUrl1),     TableName = MSeniorSupremeGoods.TableName },
                    new SqlColumn(){ ColumnName = nameof(MSeniorSupremeGoods.ProUrl2),     TableName = MSeniorSupremeGoods.TableName },
                    new SqlColumn(){ ColumnName = nameof(MSeniorSupremeGoods.Tag),     TableName = MSeniorSupremeGoods.TableName }
                };

                // The update writes back GroupUUID and Tag as well as the links, so those columns
                // receive the values just read or changed for the row.
                string[] mUpdate = new string[] { nameof(MSeniorSupremeGoods.TargetUrl), nameof(MSeniorSupremeGoods.ProUrl1), nameof(MSeniorSupremeGoods.ProUrl2), nameof(MSeniorSupremeGoods.GroupUUID), nameof(MSeniorSupremeGoods.Tag), nameof(MSeniorSupremeGoods.LastUpdateTime) };
                // Column order here sets the order in which EditLink rewrites the links.
                List<string> _fn = new List<string>() { nameof(MSeniorSupremeGoods.TargetUrl), nameof(MSeniorSupremeGoods.ProUrl1), nameof(MSeniorSupremeGoods.ProUrl2) };

                DateTime now = DateTime.Now;
                bool result = true;

                // The default parameter template is formatted with the database key, so each key
                // gets its own parameter string for the same template.
                string df = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);

                if (aComm.IsCancel) return;
                // The select, update and tag commands are prepared once and reused for every row.
                // Before each execution the UUID and update values are set again on the same
                // command objects.
                using (DbCommand cmdSelect = DAL.GetSelectCommand(mDB.Conn, null, null, null, mSelect))
                {
                    using (DbCommand cmdUpdate = DAL.GetUpdateCommand(mDB.Conn, 0, mUpdate))
                    {
                        using (DbCommand cmdTag = DAL.GetDefaultTagCommand(mDB.Conn, 0))
                        {
                            using (DbDataReader reader = DAL.ExecuteReader(cmdSelect))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (!result) return;
                                        if (aComm.IsCancel) return;

                                        MSeniorSupremeGoods m = new MSeniorSupremeGoods();
                                        ReaderToModel(reader, m, mSelect);

                                        bool _upd = false;

                                        // Only rows where at least one link actually changed go on
                                        // to validation, re-tagging and the update; all other rows
                                        // are left untouched.
                                        _upd = EditLink(m, df, _fn);

                                        if (_upd)
                                        {
                                            List<ValidResult> vList = ToValid(aKey, m);
                                            List<LocalStatusModel> vmodel = null;
                                            if (vList != null && vList.Count > 0)
                                            {
                                                vmodel = new List<LocalStatusModel>();
                                                foreach (var v in vList)
                                                {
                                                    LocalStatusModel mo = new LocalStatusModel();
                                                    mo.ColumnName = v.ColumnName;
                                                    mo.ErrorCode = v.ErrorCode;
                                                    vmodel.Add(mo);
                                                }
                                            }

                                            // A Default tag becomes Update so the row is marked as
                                            // edited; any other tag value is kept as it is.
                                            if (m.Tag == ETagType.Default)
                                            {
                                                m.Tag = ETagType.Update;
                                            }
                                            m.LastUpdateTime = now;

                                            DAL.SetParameter(cmdUpdate, nameof(MSeniorSupremeGoods.UUID), m.UUID);
                                            DAL.SetParameter(cmdUpdate, m, mUpdate);
                                            DAL.ExecuteNonQuery(cmdUpdate);
                                            // The extra tag command runs only when IgnoreTagCheck
                                            // is 0; any other value skips it.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                DAL.SetParameter(cmdTag, nameof(MSeniorSupremeGoods.UUID), m.UUID);
                                                DAL.ExecuteNonQuery(cmdTag);
                                            }


                                            // Records the changed row's group so its edit status
                                            // can be refreshed after the data is saved.
                                            nStatus.Add(EDataType.SeniorSupremeGoods, m.GroupUUID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (aComm.IsCancel || !result)
                {
                    mDB.Rollback();
                    return;
                }

                // The database commit comes before the status commit, so status changes are
                // applied only after the row updates are saved.
                mDB.Commit();
                nStatus.Commit();
            }
            catch (Exception ex)
            {
                // Any exception undoes every row update in the transaction and skips the status
                // commit, then is logged rather than thrown to the caller.
                mDB.Rollback();
                LogContext.GetLogger().Print.Error("CheckPara", ex);
            }
            finally
            {
                // Runs on every exit path, including the early returns on cancel, so the writer is
                // released and progress is reported aCurrentCount of MaxValue.
                mDB.ReleaseWriter();
                aComm.ReportValue(aCurrentCount, aComm.MaxValue, null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool EditLink(MSeniorSupremeGoods aModel, string pmodel, List<string> _fn)
        {
            try
            {
                bool _upd = false;
                foreach (string mcolumn in _fn)
                {
                    // Inside the switch, continue moves on to the next column of the foreach. A
                    // failed edit leaves that link unchanged and does not set the changed flag,
                    // while break ends only the switch.
                    switch (mcolumn)
                    {
                        case nameof(MSeniorSupremeGoods.TargetUrl):
                            URLEditResult tr = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aModel.TargetUrl, pmodel);
                            if (!tr.Result) continue;

                            aModel.TargetUrl = tr.NewValue;

                            _upd = true;
                            break;
                        case nameof(MSeniorSupremeGoods.ProUrl1):
                            URLEditResult pr1 = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aModel.ProUrl1, pmodel);
                            if (!pr1.Result) continue;

                            aModel.ProUrl1 = pr1.NewValue;
                            _upd = true;
                            break;
                        case nameof(MSeniorSupremeGoods.ProUrl2):
                            URLEditResult pr2 = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aModel.ProUrl2, pmodel);
                            if (!pr2.Result) continue;

                            aModel.ProUrl2 = pr2.NewValue;
                            _upd = true;
                            break;
                    }
                }
             
                // True if any one link was rewritten. For example, if TargetUrl succeeds and
                // ProUrl1 and ProUrl2 fail, the result is true and only TargetUrl holds a new
                // value.
                return _upd;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("EditLink", ex);
                // On an exception the row is treated as unchanged, so CheckPara skips its update,
                // even if some links on the in-memory model were already replaced.
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateTrackPara(DBKey aKey, MSeniorSupremeGoods aModel, List<string> aColumns, string aPCPara)
        {
            try
            {
                // A null model is ignored without logging.
                if (aModel == null) return;

                SetTrackPara(aModel, aColumns);
                // Conversion parameters are added only when IsConv is enabled; tracking parameters
                // are always set first.
                if (!EditorConfig.IsConv) return;

                SetConvPara(aModel, aColumns, aPCPara);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the caller gets no sign of failure, and the
                // model may keep whatever changes were made before the exception.
                LogContext.GetLogger().Print.Error("UpdateTrackPara", ex);
            }
        }
    }
}
