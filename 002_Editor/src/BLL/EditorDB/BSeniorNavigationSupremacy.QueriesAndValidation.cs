using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.DalInterface.Basic;
using Editor.DalInterface;
using System.Runtime.CompilerServices;
using Editor.BLL.Validate.Template;
using Editor.Domain;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.BLL.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Editor.Domain.Common.Report;
using Pro.Common;
using System.Threading.Tasks;
using CommEnum = Editor.Domain.CommEnum;

namespace Editor.BLL.EditorDB {
    public partial class BSeniorNavigationSupremacy {
        
        #region 执行语句

        #region 获取多个
        /// <summary>
        /// 获取多个元素，并全外关联
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorNavigationSupremacy> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort>  aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) {
            try {
                List<MSeniorNavigationSupremacy> aList = new List<MSeniorNavigationSupremacy>();
                DBHelper aDbHelper = new DBHelper(aKey);

                // StartDate and EndDate from the report filter bound the joined report figures. A
                // null filter throws here, and the method then returns null.
                using (var aCommand = SeniorNavigationSupremacy.GetSelectFullCommand(aDbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups , aColumns)) {
                    using (var aReader = SeniorNavigationSupremacy.ExecuteReader(aCommand)) {
                        if (aReader != null) {
                            while (aReader.Read()) {
                                MSeniorNavigationSupremacy item = new MSeniorNavigationSupremacy();
                                ReaderToModel(aReader, item, aColumns);
                                // Plan, group and report columns come from the full join, so they
                                // are DBNull when there is no matching row. In that case the model
                                // keeps its default values.
                                object tempValue = null;
                                tempValue = aReader["PName"];
                                if (tempValue != DBNull.Value) {
                                    item.PName = tempValue.ToString();
                                }
                                tempValue = aReader["PPause"];
                                if (tempValue != DBNull.Value) {
                                    item.PPause = (CommEnum.EPause)MyConvert.ToShort(tempValue);
                                }
                                tempValue = aReader["GName"];
                                if (tempValue != DBNull.Value) {
                                    item.GName = tempValue.ToString();
                                }
                                tempValue = aReader["GPause"];
                                if (tempValue != DBNull.Value) {
                                    item.GPause = (CommEnum.EPause)MyConvert.ToShort(tempValue);
                                }
                                tempValue = aReader["PPlanOnlineStatus"];
                                if (tempValue != DBNull.Value) {
                                    item.PPlanOnlineStatus = (CommEnum.EOnlineStatus)MyConvert.ToShort(tempValue);
                                }
                                tempValue = aReader["GGroupOnlineStatus"];
                                if (tempValue != DBNull.Value) {
                                    item.GGroupOnlineStatus = (CommEnum.EOnlineStatus)MyConvert.ToShort(tempValue);
                                }
                                tempValue = aReader["RCtr"];
                                if(tempValue != DBNull.Value) {
                                    item.RCtr = MyConvert.ToDouble(tempValue);
                                }
                                tempValue = aReader["RImpression"];
                                if(tempValue != DBNull.Value) {
                                    // RImpression and RClick are unboxed directly as long, so the
                                    // reader must return Int64 for these columns. Any other type
                                    // throws InvalidCastException, and the whole list becomes
                                    // null.
                                    item.RImpression = (long)tempValue;
                                }
                                tempValue = aReader["RClick"];
                                if(tempValue != DBNull.Value) {
                                    item.RClick = (long)tempValue;
                                }
                                tempValue = aReader["RCpc"];
                                if(tempValue != DBNull.Value) {
                                    item.RCpc = MyConvert.ToDouble(tempValue);
                                }
                                tempValue = aReader["RCost"];
                                if(tempValue != DBNull.Value) {
                                    item.RCost = MyConvert.ToDouble(tempValue);
                                }
                                // SetViewValue runs after every joined field has been filled in,
                                // so display values can use the plan, group and report figures.
                                item.SetViewValue();
                                aList.Add(item);
                            }
                        }
                    }
                }
                return aList;
            } catch (Exception ex) {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Null means the query failed. An empty list means there were no matching rows.
                // Callers need to tell these two results apart.
                return null;
            }
        }

        /// <summary>
        /// 通过主键，获取多个元素，并全外关联
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorNavigationSupremacy> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns) {
            try {
                // A null or empty id list returns an empty list without querying, so it is never
                // treated as a request for all rows.
                if (aUUIDs == null || aUUIDs.Count == 0) {
                    return new List<MSeniorNavigationSupremacy>();
                }
                //主键约束
                List<SqlWhere> aWheres = new List<SqlWhere>();
                // One id uses an equality condition and several ids use a containment condition.
                // Both match only on the index column.
                if (aUUIDs.Count == 1) {
                    //只有一个，直接Equal
                    SqlWhere aUUIDWhere = SeniorNavigationSupremacy.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorNavigationSupremacy.UUID), aUUIDs[0]);
                    aWheres.Add(aUUIDWhere);
                } else {
                    //大于一个，In
                    SqlWhere aUUIDWhere = SeniorNavigationSupremacy.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorNavigationSupremacy.UUID), aUUIDs);
                    aWheres.Add(aUUIDWhere);
                }
                // The sort and group arguments are passed as null, so the rows come back in
                // whatever order the query builder produces by default.
                return GetListFull(aKey, aWheres, aRecordReportFilter, null, null, aColumns);
            } catch (Exception ex) {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns) {
            try {
                DBHelper aDbHelper = new DBHelper(aKey);
                using (var aCommand = SeniorNavigationSupremacy.GetSelectCommand(aDbHelper.Conn, aWheres, aSorts, aGroups, aColumns)) {
                    GetDataReader(aCommand, aCallback);
                }
            } catch (Exception ex) {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns) {
            try {
                DBHelper aDbHelper = new DBHelper(aKey);
                using (var aCommand = SeniorNavigationSupremacy.GetSelectUnionCommand(aDbHelper.Conn, aWheres, aSorts, aGroups, aColumns)) {
                    GetDataReader(aCommand, aCallback);
                }
            } catch (Exception ex) {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns) {
            try {
                DBHelper aDbHelper = new DBHelper(aKey);
                using (var aCommand = SeniorNavigationSupremacy.GetSelectFullCommand(aDbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns)) {
                    GetDataReader(aCommand, aCallback);
                }
            } catch (Exception ex) {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 通过索引表主键来获得信息
        /// </summary>
        /// <returns>MSeniorNavigationSupremacy</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorNavigationSupremacy GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns) {
            try {
                DBHelper aDbHelper = new DBHelper(aKey);
                return GetByIndex(aDbHelper.Conn, aUUID, aColumns);
            } catch (Exception ex) {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 设置添加的默认值
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSeniorNavigationSupremacy aSource) {
            try {
                // A null source is ignored and no error is logged.
                if (aSource == null) {
                    return;
                }
                SetAddDefaultBase(aKey, aSource);
            } catch (Exception ex) {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }


        #endregion

        #endregion

        #region 重复验证

        /// <summary>
        /// 检查编辑是否需要进行重复验证
        /// </summary>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns) {
            return false;
        }

        /// <summary>
        /// 更新重复的数据
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorNavigationSupremacy aSource) {
        }

        #endregion

        #region 数据化出

        /// <summary>
        /// 验证全部字段
        /// </summary>
        /// <param name="aItem"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorNavigationSupremacy aItem) {
            return ToValid(aKey, aItem, null, true);
        }

#if NAVIGATIONSUPREMACY_PUSH_CREATIVE // the 4-argument ToValid: a push-creative product's columns (Name, Desc, Direction, DireAction, CreativeSource, CrmGroup, SearchWord, Style, HandleType, LocalKeyword, KeywordPrice, AdCreativeId, Images, LandPageurl, CvTracking, CarouselImg* …) and SeniorNavigationSupremacyValidate.ValidateForPushCreative, which no part holds; the written ToValid (BSeniorNavigationSupremacy.Defaults) checks the table's own columns
        /// <summary>
        /// 验证指定字段
        /// </summary>
        /// <param name="aItem"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, 
                                                MSeniorNavigationSupremacy aItem, 
                                                List<string> aColumns, 
                                                bool aValidAll) {
            List<ValidResult> ValidationResultList = new List<ValidResult>();
            try {
                // A global switch turns off validation. It also disables ConflictValid below.
                if (EditorConfig.IgnoreValidate == 1) {
                    return ValidationResultList;
                }
                // Rows tagged for deletion return no validation errors, so deleting an invalid row
                // is never blocked.
                if (aItem == null || aItem.Tag == CommEnum.ETagType.Delete) {
                    return ValidationResultList;
                }
                // An empty or null column list means every field in this list is validated. The
                // CarouselImg columns are not in the default list and are checked only when a
                // caller names them.
                if (aColumns == null || aColumns.Count == 0) {
                    aColumns = new List<string>() { 
                        MSeniorNavigationSupremacy.NameName,
                        MSeniorNavigationSupremacy.NameDesc, 
                        MSeniorNavigationSupremacy.NameDirection,
                        MSeniorNavigationSupremacy.NameDireAction,
                        MSeniorNavigationSupremacy.NameCreativeSource,
                        MSeniorNavigationSupremacy.NameCreativeSourceId,
                        MSeniorNavigationSupremacy.NameCrmGroup,
                        MSeniorNavigationSupremacy.NameSearchWord,
                        MSeniorNavigationSupremacy.NameStyle,
                        MSeniorNavigationSupremacy.NameHandleType,
                        MSeniorNavigationSupremacy.NameLocalKeyword,
                        MSeniorNavigationSupremacy.NameKeywordPrice,
                        MSeniorNavigationSupremacy.NameAdCreativeId, 
                        MSeniorNavigationSupremacy.NameAppCreativeType,
                        MSeniorNavigationSupremacy.NameTitle,
                        MSeniorNavigationSupremacy.NameDescription,
                        MSeniorNavigationSupremacy.NameImage,
                        MSeniorNavigationSupremacy.NameImages,
                        MSeniorNavigationSupremacy.NameLandPageurl,
                        MSeniorNavigationSupremacy.NameCvTracking,
                        MSeniorNavigationSupremacy.NameAppComplieDomain,
                        MSeniorNavigationSupremacy.NameDownloadCompleteLocalPath
                    };
                }
                bool needBreak = false;
                // Columns are validated in parallel, so the order of results in the returned list
                // does not follow the order of aColumns. The lock is needed because List<T>.Add is
                // not thread-safe.
                Parallel.ForEach(aColumns, (column) => {
                    ValidResult validResult = null;
                    switch (column) {
                        case MSeniorNavigationSupremacy.NameName:
                            validResult = SeniorNavigationSupremacyValidate.Validate(aKey, aItem.Name,aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameDesc:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.Desc, aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameDirection:
                            validResult = SeniorNavigationSupremacyValidate.Validate(aKey,(int?)aItem.Direction);
                            break;
                        case MSeniorNavigationSupremacy.NameDireAction:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey,(int?)aItem.DireAction,aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameCreativeSource:
                            validResult = SeniorNavigationSupremacyValidate.Validate(aKey,(int?)aItem.CreativeSource,aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameCreativeSourceId:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.CreativeSourceId,aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameCrmGroup:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.CrmGroup, aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameSearchWord:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.SearchWord,aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameStyle:
                            validResult = SeniorNavigationSupremacyValidate.Validate(aKey,(int?)aItem.Style,aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameHandleType:
                            validResult = SeniorNavigationSupremacyValidate.Validate(aKey,(int?)aItem.HandleType,aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameLocalKeyword:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.LocalKeyword,aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameKeywordPrice:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.KeywordPrice,aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameAdCreativeId:
                            validResult = SeniorNavigationSupremacyValidate.Validate(aKey,aItem.AdCreativeId,aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameAppCreativeType:
                            validResult = SeniorNavigationSupremacyValidate.Validate(aKey,(int?)aItem.AppCreativeType,aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameTitle:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.Title,aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameDescription:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.Description,aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameImage:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.Image,aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameImages:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.Images,aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameLandPageurl:
                            validResult = SeniorNavigationSupremacyValidate.Validate(aKey,aItem.LandPageurl);
                            break;
                        case MSeniorNavigationSupremacy.NameCvTracking:
                            validResult = SeniorNavigationSupremacyValidate.Validate(aKey,aItem.CvTracking,aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameAppComplieDomain:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.AppComplieDomain,aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameDownloadCompleteLocalPath:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.DownloadCompleteLocalPath, aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameCarouselImg1:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.CarouselImg1, aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameCarouselImg2:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.CarouselImg2, aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameCarouselImg3:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.CarouselImg3, aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameCarouselImg4:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.CarouselImg4, aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameCarouselImg5:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.CarouselImg5, aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameCarouselImg6:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.CarouselImg6, aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameCarouselImg7:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.CarouselImg7, aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameCarouselImg8:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.CarouselImg8, aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameCarouselImg9:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.CarouselImg9, aSource: aItem);
                            break;
                        case MSeniorNavigationSupremacy.NameCarouselImg10:
                            validResult = SeniorNavigationSupremacyValidate.ValidateForPushCreative(aKey, aItem.CarouselImg10, aSource: aItem);
                            break;
                    }
                    if(validResult != null) {
                        lock(ValidationResultList) {
                            ValidationResultList.Add(validResult);
                        }
                    }
                });
            } catch (Exception ex) {
                // An exception inside any validator surfaces here as an AggregateException.
                // Results added before the failure are still returned, so the list may be partial.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return ValidationResultList;
        }

#endif
        #endregion

        #region 冲突验证
        
        /// <summary>
        /// 重复验证
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUuids"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids) {

        }

#if NAVIGATIONSUPREMACY_PUSH_CREATIVE // ConflictValid: EditorDBSearch, MSeniorNavigationSupremacy.Same_Match_Num and ISeniorNavigationSupremacy.UpdateOrder, which no part holds; nothing calls it
        /// <summary>
        /// 冲突验证
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUuids"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids) {
            try {
                if (EditorConfig.IgnoreValidate == 1) {
                    return;
                }
                if (aParentUuids == null || aParentUuids.Count == 0) {
                    return;
                }
                // Each parent is matched and has its priority updated in parallel on the same
                // connection. The value written as the order is the parent's Same_Match_Num.
                Parallel.ForEach(aParentUuids, (aParentUuid) => {
                    var aParent = GetByIndex(aConn, aParentUuid);
                    var aMatch = EditorDBSearch.MatchSave1Ms(aParent);
                    bool aBool = SeniorNavigationSupremacy.UpdateOrder(aConn, aMatch.UUID, (int)aParent.Same_Match_Num);
                    if (!aBool) {
                        // A failed update throws inside the loop, which ends the parallel run. The
                        // exception is only logged, so the caller gets no signal and parents not
                        // yet processed are left unchanged.
                        throw new Exception($"更新优先级失败，UUID:{ aParentUuid}");
                    }
                });
            } catch (Exception ex) {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif
        #endregion

        #region 添加后更新默认数据
#if NAVIGATIONSUPREMACY_PUSH_CREATIVE // UpdateDefaultTag: UpdateRepeatDefaultTag/UpdateConflictDefaultTag, which no piece holds; nothing calls it

        /// <summary>
        /// 更新默认标记
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aIndexs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs) {
            try {
                if (aIndexs == null || aIndexs.Count == 0) {
                    return;
                }
                // Both default-tag passes run for each chunk. The repeat pass always runs before
                // the conflict pass for a given chunk, but chunks run at the same time as each
                // other.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), (aSplit) => {
                    UpdateRepeatDefaultTag(aConn, aSplit);
                    UpdateConflictDefaultTag(aConn, aSplit);
                });
            } catch (Exception ex) {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

#endif
        #endregion

        #region 快捷操作
#if NAVIGATIONSUPREMACY_PUSH_CREATIVE // EditPause, EditDefault: another product's columns and members no part holds; nothing calls them

        #region 修改状态
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, CommEnum.EPause aData) {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try {
                if (aComm.IsCancel) {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[] {
                    new SqlColumn{ ColumnName=nameof(JW_SeniorNavigationSupremacy.UUID),TableName=MSeniorNavigationSupremacy.TableName},
                    new SqlColumn{ ColumnName=MSeniorNavigationSupremacy.NameLayer,TableName=MSeniorNavigationSupremacy.TableName},
                    new SqlColumn{ ColumnName=MSeniorNavigationSupremacy.NameTag,TableName=MSeniorNavigationSupremacy.TableName},
                };
                string[] _UpdateColumns = new string[] {
                    MSeniorNavigationSupremacy.NamePause,
                    MSeniorNavigationSupremacy.NameTag,
                    MSeniorNavigationSupremacy.NameUpdateTime
                };
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // Records are processed in chunks of EditorConfig.TaskCount in parallel, all on
                // the one connection and transaction opened above. A failed chunk only clears
                // _TaskResult; the other chunks keep running, and the outcome is decided once
                // every chunk has finished.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (aUUIDList) => {
                    // Each chunk checks for cancellation or an earlier failure before it queries.
                    // A chunk that is already running still finishes its current record loop, so
                    // rows can be written after another chunk has failed, and the final rollback
                    // undoes them.
                    if (aComm.IsCancel ||
                        !_TaskResult) {
                        return;
                    }
                    var aModels = BSeniorNavigationSupremacy.GetListFiltration(
                        _DBHelper.Conn,
                        _SelectColumns,
                        new SelectPageHelper(1, aUUIDList.Count), _ConflictSortColumns, out PageResult aPageResutl, null, _FilterItemIndexs: aUUIDList);
                    bool aTaskBool = true;
                    for (int i = 0; i < aModels.Count; i++) {
                        MSeniorNavigationSupremacy aModel = aModels[i];
                        // The lock on aComm makes the shared progress count increase exactly once
                        // per record across all chunks. For example, 250 selected ids give Speed
                        // values 1 through 250. A cancel seen inside the lock stops this chunk
                        // before the count goes up.
                        lock (aComm) {
                            if (aComm.IsCancel) {
                                break;
                            }
                            // Progress counts every record that was read, including those skipped
                            // by the rules below, so Speed reaches the fetched count even when
                            // nothing is written.
                            aComm.Speed = ++_TaskCurrentCount;
                        }
                        //垃圾桶不允许修改
                        if (aModel.Layer == DataTypeEnum.Basic.Layer.Trash) {
                            continue;
                        }
                        //发布状态不允许修改
                        if (aModel.Tag == CommEnum.ETagType.Release) {
                            continue;
                        }
                        // A row that already has the requested pause state is skipped, so its Tag
                        // and UpdateTime stay unchanged.
                        if (aModel.Pause == aData) {
                            continue;
                        }
                        //最近编辑/机选不可以修改
                        if (aModel.Layer == DataTypeEnum.Basic.Layer.RecentlyEdit) {
                            continue;
                        }
                        if (aModel.Layer == DataTypeEnum.Basic.Layer.ChanceFeng) {
                            continue;
                        }
                        if (aModel.IsFixed == 1) {
                            continue;
                        }
                        // Only Pause is assigned here, yet Tag and UpdateTime are also in the
                        // update column list, so they are written with whatever values the model
                        // holds after SetPause-related logic in the model, if any.
                        aModel.Pause = aData;
                        var aBool = SeniorNavigationSupremacy.UpdateIndex(_DBHelper.Conn, _UpdateColumns, aModel);
                        if (!aBool) {
                            aTaskBool = false;
                        }
                    }
                    if (!aTaskBool) {
                        _TaskResult = false;
                    }
                });
                // Any cancellation, even one that arrives after every chunk has finished, or any
                // failed update rolls back the whole batch. Tree status is committed only after
                // the database commit succeeds.
                if (aComm.IsCancel ||
                   !_TaskResult) {
                    _DBHelper.Rollback();
                    return false;
                } else {
                    _DBHelper.Commit();
                    _TreeStatus.Commit();
                    return true;
                }

            } catch (Exception ex) {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            } finally {
                // The writer is released on every path, including the early cancel return before
                // the try body runs its work, because the transaction is started before the try.
                _DBHelper.ReleaseWriter();
            }
        }

        #endregion

        #region 修改属性
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn) {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try {
                if (aComm.IsCancel) {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[] {
                    new SqlColumn{ ColumnName=nameof(JW_SeniorNavigationSupremacy.UUID),TableName=MSeniorNavigationSupremacy.TableName},
                    new SqlColumn{ ColumnName=MSeniorNavigationSupremacy.NameLayer,TableName=MSeniorNavigationSupremacy.TableName},
                    new SqlColumn{ ColumnName=MSeniorNavigationSupremacy.NameTag,TableName=MSeniorNavigationSupremacy.TableName},
                    new SqlColumn{ ColumnName=MSeniorNavigationSupremacy.NameLocalStatus,TableName=MSeniorNavigationSupremacy.TableName},
                };
                // Tag and LocalStatus are written together with the edited column, so any state
                // the model sets on them during SetProperty is stored with the value.
                List<string> _UpdateColumns = new List<string> {
                    aColumn,
                    MSeniorNavigationSupremacy.NameTag,
                    MSeniorNavigationSupremacy.NameLocalStatus,
                    MSeniorNavigationSupremacy.NameUpdateTime
                };
                string ValidColumn = aColumn;
                // The value is validated once for the whole batch, not once per row. An invalid
                // value does not stop the edit. It only builds _ErrorModel, which records the
                // column and error code.
                ValidResult aResultState = SeniorNavigationSupremacyValidate.Validate(aKey, aData, aColumn);
                LocalStatusModel _ErrorModel = null;
                if (aResultState.IsError) {
                    _ErrorModel = new LocalStatusModel();
                    _ErrorModel.ColumnName = ValidColumn;
                    _ErrorModel.ErrorCode = aResultState.ErrorCode;
                }
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // The chunking, cancellation, progress and commit rules are the same as in
                // EditPause above.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (aUUIDList) => {
                    if (aComm.IsCancel ||
                        !_TaskResult) {
                        return;
                    }
                    var aModels = BSeniorNavigationSupremacy.GetListFiltration(
                        _DBHelper.Conn,
                        _SelectColumns,
                        new SelectPageHelper(1, aUUIDList.Count), _ConflictSortColumns, out PageResult aPageResutl, null, _FilterItemIndexs: aUUIDList);
                    bool aTaskBool = true;
                    for (int i = 0; i < aModels.Count; i++) {
                        MSeniorNavigationSupremacy aModel = aModels[i];
                        lock (aComm) {
                            if (aComm.IsCancel) {
                                break;
                            }
                            aComm.Speed = ++_TaskCurrentCount;
                        }
                        //垃圾桶不允许修改
                        if (aModel.Layer == DataTypeEnum.Basic.Layer.Trash) {
                            continue;
                        }
                        //发布状态不允许修改
                        if (aModel.Tag == CommEnum.ETagType.Release) {
                            continue;
                        }
                        // The new value is set on the in-memory model before the RecentlyEdit,
                        // ChanceFeng and IsFixed checks. Rows skipped by those checks are not
                        // written, so the value set on them goes no further than this loop.
                        aModel.SetProperty(aColumn, aData);
                        //最近编辑/机选不可以修改
                        if (aModel.Layer == DataTypeEnum.Basic.Layer.RecentlyEdit) {
                            continue;
                        }
                        if (aModel.Layer == DataTypeEnum.Basic.Layer.ChanceFeng) {
                            continue;
                        }
                        if (aModel.IsFixed == 1) {
                            continue;
                        }
                        var aBool = SeniorNavigationSupremacy.UpdateIndex(_DBHelper.Conn, _UpdateColumns, aModel);
                        if (!aBool) {
                            aTaskBool = false;
                        }
                    }
                    if (!aTaskBool) {
                        _TaskResult = false;
                    }
                });
                // If any single row fails to update, or the operation is cancelled, every chunk's
                // changes are rolled back. The edit commits only as a whole.
                if (aComm.IsCancel ||
                   !_TaskResult) {
                    _DBHelper.Rollback();
                    return false;
                } else {
                    _DBHelper.Commit();
                    _TreeStatus.Commit();
                    return true;
                }

            } catch (Exception ex) {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            } finally {
                _DBHelper.ReleaseWriter();
            }
        }
        #endregion

#endif
        #endregion
    }
}
