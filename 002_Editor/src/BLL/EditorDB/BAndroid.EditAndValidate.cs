/*
 * Copies chosen fields between two MAndroid objects, snapshots and restores a set of editable
 * fields into their paired Bak fields, validates six fields of one item, and runs two database
 * commands through the shared Dal and a caller-supplied connection. Edit writes named columns from
 * a value object onto a target. UpdateBak and RestoreBak move the same twelve fields in opposite
 * directions, so UpdateBak must run first for RestoreBak to bring back earlier values.
 * ValidateItem collects failing results into a caller-owned list. Every method here logs
 * exceptions and swallows them instead of passing them to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BAndroid
    {
        /// <summary>
        /// 更新Edit对象到另一对象（aValueColumns指定要修改哪些字段）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MAndroid aSource, MAndroid aValue, params string[] aValueColumns)
        {
            // An exception part-way through the column loop is logged and swallowed, so columns
            // handled before the failure stay written on aSource and the rest are skipped.
            try
            {
                // If either object is null the call does nothing and raises no error.
                if (aSource != null && aValue != null)
                {
                    // Columns are applied in the order given. An empty array changes nothing, and
                    // a repeated name just assigns the same value again.
                    foreach (string column in aValueColumns)
                    {
                        // Names are matched exactly and are case-sensitive. A name with no case
                        // below, such as "uuid" or a misspelling, is ignored silently.
                        switch (column)
                        {
                            // Unlike UpdateBak and RestoreBak, Edit can also overwrite identity
                            // fields such as UUID and ID, so only pass these names when the target
                            // really should take on the other record's identity.
                            case "UUID":
                                aSource.UUID = aValue.UUID;
                                break;
                                
                            case "ID":
                                aSource.ID = aValue.ID; 
                                break;
                                
                            case "PlanUUID":
                                aSource.PlanUUID = aValue.PlanUUID; 
                                break;
                                
                            case "PlanID":
                                aSource.PlanID = aValue.PlanID; 
                                break;
                                
                            case "GroupUUID":
                                aSource.GroupUUID = aValue.GroupUUID;
                                break;
                                
                            case "GroupID":
                                aSource.GroupID = aValue.GroupID;
                                break;
                                
                            // The status fields, Reason and LastUpdateTime can only be set through
                            // Edit. The backup and restore methods never touch them.
                            case "ConflictsStatus":
                                aSource.ConflictsStatus = aValue.ConflictsStatus;
                                break;
                                
                            case "RepeatStatus":
                                aSource.RepeatStatus = aValue.RepeatStatus;
                                break;
                                
                            case "OnlineStatus":
                                aSource.OnlineStatus = aValue.OnlineStatus; 
                                break;
                                
                            case "LocalStatus":
                                aSource.LocalStatus = aValue.LocalStatus;
                                break;
                                
                            case "Tag":
                                aSource.Tag = aValue.Tag;
                                break;
                                
                            // Bak fields can be set directly here as well. This replaces the
                            // snapshot that RestoreBak would later bring back.
                            case "TagBak":
                                aSource.TagBak = aValue.TagBak;
                                break;
                                
                            case "AppnameH1":
                                aSource.AppnameH1 = aValue.AppnameH1;
                                break;
                                
                            case "AppnameH1Bak":
                                aSource.AppnameH1Bak = aValue.AppnameH1Bak;
                                break;
                                
                            case "PicImg":
                                aSource.PicImg = aValue.PicImg;
                                break;
                                
                            case "PicImgBak":
                                aSource.PicImgBak = aValue.PicImgBak;
                                break;
                                
                            case "AndroiddownloadUrl":
                                aSource.AndroiddownloadUrl = aValue.AndroiddownloadUrl;
                                break;
                                
                            case "AndroiddownloadUrlBak":
                                aSource.AndroiddownloadUrlBak = aValue.AndroiddownloadUrlBak;
                                break;
                                
                            case "AndroiddetailUrl":
                                aSource.AndroiddetailUrl = aValue.AndroiddetailUrl;
                                break;
                                
                            case "AndroiddetailUrlBak":
                                aSource.AndroiddetailUrlBak = aValue.AndroiddetailUrlBak;
                                break;
                                
                            case "PackageNameH1":
                                aSource.PackageNameH1 = aValue.PackageNameH1;
                                break;
                                
                            case "PackageNameH1Bak":
                                aSource.PackageNameH1Bak = aValue.PackageNameH1Bak;
                                break;
                                
                            case "PackageVersionH1":
                                aSource.PackageVersionH1 = aValue.PackageVersionH1;
                                break;
                                
                            case "PackageVersionH1Bak":
                                aSource.PackageVersionH1Bak = aValue.PackageVersionH1Bak;
                                break;
                                
                            case "Pause":
                                aSource.Pause = aValue.Pause;
                                break;
                                
                            case "PauseBak":
                                aSource.PauseBak = aValue.PauseBak;
                                break;
                                
                            case "Repeat":
                                aSource.Repeat = aValue.Repeat;
                                break;
                                
                            case "RepeatBak":
                                aSource.RepeatBak = aValue.RepeatBak;
                                break;
                                
                            case "ImageLibRelations":
                                aSource.ImageLibRelations = aValue.ImageLibRelations;
                                break;
                                
                            case "ImageLibRelationsBak":
                                aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                                break;
                                
                            case "AppLibRelations":
                                aSource.AppLibRelations = aValue.AppLibRelations;
                                break;
                                
                            case "AppLibRelationsBak":
                                aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                                break;
                                
                            case "PhoneLibRelations":
                                aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                                break;
                                
                            case "PhoneLibRelationsBak":
                                aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                                break;
                                
                            case "Reason":
                                aSource.Reason = aValue.Reason;
                                break;
                                
                            case "LastUpdateTime":
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                        }                        
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go only to the log. The caller gets no signal that the edit was partial.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }           
        
        /// <summary>
        /// 备份更新对象（临时使用）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MAndroid aSource)
        {
            try
            {
                // A null argument is ignored.
                if (aSource != null)
                {
                    // Each editable field is assigned into its Bak partner, replacing any earlier
                    // snapshot. Identity, status, Reason and LastUpdateTime fields are not
                    // included.
                    aSource.TagBak = aSource.Tag;                
                    aSource.AppnameH1Bak = aSource.AppnameH1;                
                    aSource.PicImgBak = aSource.PicImg;                
                    aSource.AndroiddownloadUrlBak = aSource.AndroiddownloadUrl;                
                    aSource.AndroiddetailUrlBak = aSource.AndroiddetailUrl;                
                    aSource.PackageNameH1Bak = aSource.PackageNameH1;                
                    aSource.PackageVersionH1Bak = aSource.PackageVersionH1;                
                    aSource.PauseBak = aSource.Pause;                
                    aSource.RepeatBak = aSource.Repeat;                
                    aSource.ImageLibRelationsBak = aSource.ImageLibRelations;                
                    aSource.AppLibRelationsBak = aSource.AppLibRelations;                
                    aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;                
                }
            }
            catch (Exception ex)
            {
                // A failure is logged, and any fields assigned before it keep their new Bak
                // values.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        
        /// <summary>
        /// 恢复更新对象（临时使用）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MAndroid aSource)
        {
            try
            {
                // This assigns in the reverse direction from UpdateBak, over the same twelve
                // fields. If UpdateBak has never run, each field takes whatever its Bak field
                // already holds.
                if (aSource != null)
                {
                    aSource.Tag = aSource.TagBak;                
                    aSource.AppnameH1 = aSource.AppnameH1Bak;                
                    aSource.PicImg = aSource.PicImgBak;                
                    aSource.AndroiddownloadUrl = aSource.AndroiddownloadUrlBak;                
                    aSource.AndroiddetailUrl = aSource.AndroiddetailUrlBak;                
                    aSource.PackageNameH1 = aSource.PackageNameH1Bak;                
                    aSource.PackageVersionH1 = aSource.PackageVersionH1Bak;                
                    aSource.Pause = aSource.PauseBak;                
                    aSource.Repeat = aSource.RepeatBak;                
                    aSource.ImageLibRelations = aSource.ImageLibRelationsBak;                
                    aSource.AppLibRelations = aSource.AppLibRelationsBak;                
                    aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;                
                }
            }
            catch (Exception ex)
            {
                // As with UpdateBak, an exception leaves the object partly restored.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #region 排序功能
        /// <summary>
        /// Orders MAndroid items by the position stored for each item's UUID, so any sort that uses
        /// this comparer follows an externally supplied ordering.
        /// </summary>
        private class QuickSortCompare : IComparer<MAndroid>
        {
            /// <summary>
            /// Maps UUID to sort position. It must be assigned before the comparer is used, because
            /// Compare reads it on every call.
            /// </summary>
            public ConcurrentDictionary<long, int> dicpost;
            public int Compare(MAndroid xm,MAndroid ym)
            {
                // An item whose UUID is missing from dicpost counts as position -1, which places
                // it before every mapped item that has a position of 0 or more.
                int x=-1;
                int y=-1;
                int value;
                if(dicpost.TryGetValue(xm.UUID,out value))
                {
                    x = value;
                }
                if(dicpost.TryGetValue(ym.UUID,out value))
                {
                    y = value;
                }
                // For example, with dicpost {10:0, 20:5}, comparing UUID 20 with UUID 30 gives x=5
                // and y=-1, so the result is 1. Two unmapped UUIDs give 0 and are treated as
                // equal.
                if(x>y)
                {
                    return 1;
                }
                else if(x<y)
                {
                    return -1;   
                }
                else
                {
                    return 0; 
                }
            }
        }
        #endregion 排序功能

        #region 验证逻辑
        /// <summary>
        /// 验证单个项目中的所有属性
        /// </summary>
        /// <param name="aKey">数据库key</param>
        /// <param name="aItem">验证项目</param>
        /// <param name="ValidationResultList">验证结果列表</param>
        /// <param name="aValidAll">是否验证所有属性</param>
        private static void ValidateItem(DBKey aKey, MAndroid aItem, List<ValidResult> ValidationResultList, bool aValidAll)
        {
            // Shared by every call of the lambda below. Once it is set, later columns skip
            // validation entirely.
            bool needBreak = false;
            
            // The lambda validates one named column. It is invoked once for each of the six
            // columns, in a fixed order, at the end of the method.
            Action<string> action = (column) =>
            {
                try
                {
                    // This stops columns after the first error when aValidAll is false.
                    if (needBreak)
                    {
                        return;
                    }
                        
                    ValidResult rs = null;
                    // Each case passes the column's current value and its name to the Android
                    // validator. A name not listed here leaves rs null, and nothing is recorded.
                    switch (column)
                    {
                        case "AppnameH1":
                            rs = Editor.Bll.Validate.Template.AndroidValidate.Validate(aKey, aItem.AppnameH1, column);
                            break;
                        case "PicImg":
                            rs = Editor.Bll.Validate.Template.AndroidValidate.Validate(aKey, aItem.PicImg, column);
                            break;
                        case "AndroiddownloadUrl":
                            rs = Editor.Bll.Validate.Template.AndroidValidate.Validate(aKey, aItem.AndroiddownloadUrl, column);
                            break;
                        case "AndroiddetailUrl":
                            rs = Editor.Bll.Validate.Template.AndroidValidate.Validate(aKey, aItem.AndroiddetailUrl, column);
                            break;
                        case "PackageNameH1":
                            rs = Editor.Bll.Validate.Template.AndroidValidate.Validate(aKey, aItem.PackageNameH1, column);
                            break;
                        case "PackageVersionH1":
                            rs = Editor.Bll.Validate.Template.AndroidValidate.Validate(aKey, aItem.PackageVersionH1, column);
                            break;
                    }

                    // needBreak is checked again after validation, so a result produced once a
                    // stop has been requested is not added.
                    if (needBreak)
                    {
                        return;
                    }
                        
                    // Only results that report IsError are recorded. A null result or a passing
                    // result is dropped.
                    if (rs != null && rs.IsError)
                    {
                        // The result is tagged with the item's UUID and the column name, so the
                        // caller can tell which record and field failed.
                        rs.UUID = aItem.UUID;
                        rs.ColumnName = column.ToString();
                        // The list belongs to the caller and may be shared, so each add is done
                        // under a lock on the list itself.
                        lock (ValidationResultList)
                        {
                            ValidationResultList.Add(rs);
                        }
                        // In first-error mode, for example, a failing PicImg adds one result and
                        // the remaining four columns are skipped.
                        if (!aValidAll)
                        {
                            needBreak = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception in one column is logged, and the next column is still
                    // validated. No result is added for the column that threw.
                    App.Logging.LogContext.GetLogger().Print.Error(e);
                }
            };
            // This order decides which error is reported first when aValidAll is false.
            action.Invoke("AppnameH1");
            action.Invoke("PicImg");
            action.Invoke("AndroiddownloadUrl");
            action.Invoke("AndroiddetailUrl");
            action.Invoke("PackageNameH1");
            action.Invoke("PackageVersionH1");
        }
        #endregion

        #region 与冲突相关的方法

        /// <summary>
        /// 断开子级关系，父项被删除使用
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="ParentUuid"></param>
        private static void DisableMyselfChildByUuid(DbConnection aConn, long ParentUuid)
        {
            // Runs on the caller's connection. This method neither opens nor closes it.
            try
            {
                // The command comes from Dal with the argument 0, and the using block disposes it
                // once it has executed.
                using (DbCommand aComm = Dal.GetConflictValidCommand(aConn, 0))
                {
                    // The parent's UUID is bound to the GroupUUID parameter, so the command
                    // targets rows whose group is that parent.
                    Dal.SetParameter(aComm, "GroupUUID", ParentUuid);
                    // Executed once. The affected row count is not used.
                    Dal.ExecuteNonQuery(aComm);
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged, so a caller deleting the parent carries on without
                // knowing the child links were left in place.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region 修正默认TAG的方法
        /// <summary>
        /// 设置默认标签
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aIndexs"></param>
        private static void SetDefaultOldTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                // The index list is handed to Dal to build the command. This method does not check
                // or filter the list itself.
                using (DbCommand aComm = Dal.GetDefaultTagCommand(aConn, aIndexs))
                {
                    // Executed once on the caller's connection. The affected row count is ignored.
                    Dal.ExecuteNonQuery(aComm);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the caller cannot tell whether the default tags
                // were set.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
    }
}
