/*
 * Turns an error-message string into an EOnlineStatus value for a given EDataType, and turns a
 * runtime message string into a runtime status. Two private fields hold two-level tables (data
 * type, then exact message text, then status), one for the online path and one for the offline
 * path. Each table is built by its Init method the first time its Try method runs with the field
 * still null. A lookup that misses falls back to a per-type default from
 * GetDefaultOnlineStatusType or GetDefaultOfflineStatusType. Each method catches its own
 * exceptions, logs them through App.Logging, and reports failure by returning false, null or
 * EOnlineStatus.Default instead of throwing.
 */
using System;
using System.Collections.Concurrent;
using Editor.Domain.CommEnum;

namespace PresenceCache
{
    /// <summary>
    /// 异常帮助类
    /// </summary>
    class OnlineStatusCache
    {
        /// <summary>
        /// 从字典获取在线状态类型
        /// </summary>
        private ConcurrentDictionary<EDataType, ConcurrentDictionary<string, EOnlineStatus>> MConOnlineStatusType = null;

        /// <summary>
        /// 从字典获取离线状态类型
        /// </summary>
        private ConcurrentDictionary<EDataType,ConcurrentDictionary<string,EOnlineStatus>> MConOfflineStatusType = null;

        #region 获取异常状态码
        /// <summary>
        /// 获取在线状态码
        /// </summary>
        /// <param name="eDataType">数据类型</param>
        /// <param name="ExceptionInfo">异常信息</param>
        /// <param name="eOnlineStatus">在线状态类型</param>
        /// <returns>是否获取成功</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool TryGetStatus(EDataType eDataType, string ExceptionInfo, out EOnlineStatus eOnlineStatus)
        {
            // The out value is set before the try so that the catch path still hands back
            // EOnlineStatus.Default alongside the false result.
            eOnlineStatus = EOnlineStatus.Default;
            try
            {
                #region 如果空则创建
                // The table is built lazily on the first call. If InitOnlineStatusType fails and
                // returns null, the field stays null, so the next call tries to build the table
                // again.
                if (MConOnlineStatusType == null)
                {
                    MConOnlineStatusType = InitOnlineStatusType();
                }
                #endregion

                #region 如果字典不为空并且包含异常信息
                // The null test keeps a failed build from throwing here; with no table, control
                // goes to the per-type default. Keys are compared as exact strings, so "Api 调用出错"
                // and "API调用出错" count as different messages. A null ExceptionInfo makes
                // ContainsKey throw once the type key is found, which ends in the catch below.
                if (MConOnlineStatusType != null && MConOnlineStatusType.ContainsKey(eDataType) && MConOnlineStatusType[eDataType].ContainsKey(ExceptionInfo))
                {
                    // Example: TryGetStatus(EDataType.KLine, "API返回无数据") finds the KLine table and
                    // returns KLine_APICallNoData, the same value that "API调用无数据" gives.
                    eOnlineStatus = MConOnlineStatusType[eDataType][ExceptionInfo];
                }
                else
                {
                    // A data type with no table, or a message not listed for that type, falls back
                    // here. For example, (RT, any unlisted text) gives RT_Exception. (YieldCurve,
                    // "Api 调用出错") gives Default, because the YieldCurve table lacks that text and
                    // the default switch has no YieldCurve case.
                    eOnlineStatus = GetDefaultOnlineStatusType(eDataType);
                }
                #endregion

                // A true result only means no exception occurred. It does not mean the message was
                // found, so callers must check the out value to tell a match from a fallback.
                return true;
            }
            catch (Exception ex)
            {
                // A caught exception is logged and reported as false, with the out value still
                // EOnlineStatus.Default from the first line of the method.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取离线状态码
        /// </summary>
        /// <param name="eDataType">数据类型</param>
        /// <param name="ExceptionInfo">异常信息</param>
        /// <param name="eOfflineStatus">离线状态类型</param>
        /// <returns>是否获取成功</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool TryGetFallbackStatus(EDataType eDataType, string ExceptionInfo, out EOnlineStatus eOfflineStatus)
        {
            // The offline counterpart also starts from Default, so a failed call returns Default
            // alongside false.
            eOfflineStatus = EOnlineStatus.Default;
            try
            {
                #region 如果空则创建
                // The offline table is built lazily in the same way as the online table, and a
                // null result from InitOfflineStatusType leads to another build attempt on the
                // next call.
                if (MConOfflineStatusType == null)
                {
                    MConOfflineStatusType = InitOfflineStatusType();
                }
                #endregion

                #region 如果字典不为空并且包含异常信息
                // The offline table only has entries for PriceSpread and ExercisePriceStandard.
                // Every other data type misses here and takes the fallback branch.
                if (MConOfflineStatusType != null && MConOfflineStatusType.ContainsKey(eDataType) && MConOfflineStatusType[eDataType].ContainsKey(ExceptionInfo))
                {
                    // Example: (ExercisePriceStandard, "错误代码:73660158") gives
                    // ExercisePriceStandard_Offline_APIError, the same value as "Api 调用出错" for
                    // that type.
                    eOfflineStatus = MConOfflineStatusType[eDataType][ExceptionInfo];
                }
                else
                {
                    // GetDefaultOfflineStatusType returns Default for every input, so any offline
                    // miss comes back as Default with a true result.
                    eOfflineStatus = GetDefaultOfflineStatusType(eDataType);
                }
                #endregion

                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取运行时状态码——从异常信息获取对应的枚举值
        /// </summary>
        /// <param name="exceptionInfo">异常信息</param>
        /// <param name="eLoadRuntimeStatu">运行时状态码</param>
        /// <returns>是否获取成功</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool TryParseStatus(string exceptionInfo, out EOnlineStatus eLoadRuntimeStatu)
        {
            // Runtime_NotUpdate is the starting value, so any text that matches no case, including
            // null, keeps it.
            eLoadRuntimeStatu = EOnlineStatus.Runtime_NotUpdate;
            try
            {
                // A switch on a null string matches no case label and goes to default without
                // throwing.
                switch (exceptionInfo)
                {
                    case "数据异常":
                        eLoadRuntimeStatu = EOnlineStatus.Runtime_Exception;
                        break;
                    case "数据未更新":
                        eLoadRuntimeStatu = EOnlineStatus.Runtime_NotUpdate;
                        break;
                    case "数据正常":
                        eLoadRuntimeStatu = EOnlineStatus.Runtime_Normal;
                        break;
                    case "数据接收中":
                        eLoadRuntimeStatu = EOnlineStatus.Runtime_Received;
                        break;
                    // Unmatched text leaves the Runtime_NotUpdate value set before the try.
                    default:
                        break;
                }
                // Every input, matched or not, reaches this return true. The catch can only run if
                // an exception escapes the switch.
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        #region 私有方法
        /// <summary>
        /// 初始加载异常在线状态枚举类型
        /// </summary>
        /// <returns>加载异常在线状态枚举类型</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ConcurrentDictionary<EDataType, ConcurrentDictionary<string, EOnlineStatus>> InitOnlineStatusType()
        {
            try
            {
                // A fresh outer dictionary is filled and only then returned, and the caller stores
                // it in MConOnlineStatusType. Readers see the field set only after all entries
                // have been added.
                ConcurrentDictionary<EDataType, ConcurrentDictionary<string, EOnlineStatus>> mconCasOnlineStatusType = new ConcurrentDictionary<EDataType, ConcurrentDictionary<string, EOnlineStatus>>();

                #region 实时数据
                // Each section first creates the inner dictionary for a data type and then fills
                // it. Indexer assignment overwrites, so a repeated key within a type keeps its
                // last value.
                mconCasOnlineStatusType[EDataType.RT] = new ConcurrentDictionary<string, EOnlineStatus>();
                mconCasOnlineStatusType[EDataType.RT]["未知错误"] = EOnlineStatus.RT_Exception;
                mconCasOnlineStatusType[EDataType.RT]["请输入导入简拼"] = EOnlineStatus.RT_SimpleSpell;
                mconCasOnlineStatusType[EDataType.RT]["无匹配简拼!"] = EOnlineStatus.RT_NoMatchingSimpleSpell;
                mconCasOnlineStatusType[EDataType.RT]["请输入导入参数"] = EOnlineStatus.RT_Param;
                mconCasOnlineStatusType[EDataType.RT]["Api 调用出错"] = EOnlineStatus.RT_APIError;
                mconCasOnlineStatusType[EDataType.RT]["API返回数据异常"] = EOnlineStatus.RT_APIException;
                mconCasOnlineStatusType[EDataType.RT]["API调用无数据"] = EOnlineStatus.RT_APICallNoData;
                // Error-code keys are matched as literal text, including the "错误代码:" prefix with
                // its ASCII colon. No number is parsed out of the message.
                mconCasOnlineStatusType[EDataType.RT]["错误代码:73660158"] = EOnlineStatus.RT_APIErrorCode_73660158;
                mconCasOnlineStatusType[EDataType.RT]["错误代码:202"] = EOnlineStatus.RT_APIErrorCode_202;
                // For RT, the "错误代码:-1" text maps to the connection status rather than to an
                // exception status.
                mconCasOnlineStatusType[EDataType.RT]["错误代码:-1"] = EOnlineStatus.RT_Connection_NoSimpleSpellOrParam;
                #endregion

                #region K线数据
                // The KLine section lists fewer messages than RT; KLine messages not listed here
                // fall back to KLine_Exception.
                mconCasOnlineStatusType[EDataType.KLine] = new ConcurrentDictionary<string, EOnlineStatus>();
                mconCasOnlineStatusType[EDataType.KLine]["未知错误"] = EOnlineStatus.KLine_Exception;
                mconCasOnlineStatusType[EDataType.KLine]["无匹配简拼!"] = EOnlineStatus.KLine_NoMatchingSimpleSpell;
                mconCasOnlineStatusType[EDataType.KLine]["API调用无数据"] = EOnlineStatus.KLine_APICallNoData;
                // Two different message texts share one status value here, so both spellings of
                // the no-data message give KLine_APICallNoData.
                mconCasOnlineStatusType[EDataType.KLine]["API返回无数据"] = EOnlineStatus.KLine_APICallNoData;
                mconCasOnlineStatusType[EDataType.KLine]["错误代码:73660158"] = EOnlineStatus.KLine_APIErrorCode_73660158;
                mconCasOnlineStatusType[EDataType.KLine]["错误代码:202"] = EOnlineStatus.KLine_APIErrorCode_202;
                #endregion

                #region 盘口数据
                // MarketQuote has three entries; any other MarketQuote text falls back to
                // MarketQuote_Exception.
                mconCasOnlineStatusType[EDataType.MarketQuote] = new ConcurrentDictionary<string, EOnlineStatus>();
                mconCasOnlineStatusType[EDataType.MarketQuote]["未知错误"] = EOnlineStatus.MarketQuote_Exception;
                mconCasOnlineStatusType[EDataType.MarketQuote]["无匹配简拼!"] = EOnlineStatus.MarketQuote_NoMatchingSimpleSpell;
                mconCasOnlineStatusType[EDataType.MarketQuote]["API返回数据异常"] = EOnlineStatus.MarketQuote_APIException;
                #endregion

                #region 价差数据
                mconCasOnlineStatusType[EDataType.PriceSpread] = new ConcurrentDictionary<string, EOnlineStatus>();
                mconCasOnlineStatusType[EDataType.PriceSpread]["未知错误"] = EOnlineStatus.PriceSpread_Exception;
                mconCasOnlineStatusType[EDataType.PriceSpread]["无匹配简拼!"] = EOnlineStatus.PriceSpread_NoMatchingSimpleSpell;
                // Both the form with the trailing "!" and the form without it are listed, so
                // either spelling matches for PriceSpread.
                mconCasOnlineStatusType[EDataType.PriceSpread]["无匹配简拼"] = EOnlineStatus.PriceSpread_NoMatchingSimpleSpell;
                mconCasOnlineStatusType[EDataType.PriceSpread]["Api 调用出错"] = EOnlineStatus.PriceSpread_APIError;
                mconCasOnlineStatusType[EDataType.PriceSpread]["请输入导入参数"] = EOnlineStatus.PriceSpread_Param;
                mconCasOnlineStatusType[EDataType.PriceSpread]["API调用无数据"] = EOnlineStatus.PriceSpread_APICallNoData;
                mconCasOnlineStatusType[EDataType.PriceSpread]["请输入导入简拼"] = EOnlineStatus.PriceSpread_SimpleSpell;
                #endregion

                #region 行权基准数据
                mconCasOnlineStatusType[EDataType.ExercisePriceStandard] = new ConcurrentDictionary<string, EOnlineStatus>();
                mconCasOnlineStatusType[EDataType.ExercisePriceStandard]["未知错误"] = EOnlineStatus.ExercisePriceStandard_Exception;
                mconCasOnlineStatusType[EDataType.ExercisePriceStandard]["无匹配简拼!"] = EOnlineStatus.ExercisePriceStandard_NoMatchingSimpleSpell;
                // As with PriceSpread, both forms of the no-match text are mapped for
                // ExercisePriceStandard.
                mconCasOnlineStatusType[EDataType.ExercisePriceStandard]["无匹配简拼"] = EOnlineStatus.ExercisePriceStandard_NoMatchingSimpleSpell;
                mconCasOnlineStatusType[EDataType.ExercisePriceStandard]["Api 调用出错"] = EOnlineStatus.ExercisePriceStandard_APIError;
                mconCasOnlineStatusType[EDataType.ExercisePriceStandard]["API返回数据异常"] = EOnlineStatus.ExercisePriceStandard_APIException;
                mconCasOnlineStatusType[EDataType.ExercisePriceStandard]["API调用无数据"] = EOnlineStatus.ExercisePriceStandard_APICallNoData;
                mconCasOnlineStatusType[EDataType.ExercisePriceStandard]["错误代码:202"] = EOnlineStatus.ExercisePriceStandard_APIErrorCode_202;
                #endregion

                #region 行权申报数据
                mconCasOnlineStatusType[EDataType.ExercisePriceDeclaration] = new ConcurrentDictionary<string, EOnlineStatus>();
                mconCasOnlineStatusType[EDataType.ExercisePriceDeclaration]["未知错误"] = EOnlineStatus.ExercisePriceDeclaration_Exception;
                mconCasOnlineStatusType[EDataType.ExercisePriceDeclaration]["无匹配简拼!"] = EOnlineStatus.ExercisePriceDeclaration_NoMatchingSimpleSpell;
                mconCasOnlineStatusType[EDataType.ExercisePriceDeclaration]["Api 调用出错"] = EOnlineStatus.ExercisePriceDeclaration_APIError;
                mconCasOnlineStatusType[EDataType.ExercisePriceDeclaration]["API调用无数据"] = EOnlineStatus.ExercisePriceDeclaration_APICallNoData;
                mconCasOnlineStatusType[EDataType.ExercisePriceDeclaration]["API返回数据异常"] = EOnlineStatus.ExercisePriceDeclaration_APIException;
                // The "错误代码:-1" entry gives this type its own connection status.
                mconCasOnlineStatusType[EDataType.ExercisePriceDeclaration]["错误代码:-1"] = EOnlineStatus.ExercisePriceDeclaration_Connection_NoSimpleSpellOrParam;
                #endregion

                #region 最新结算价
                mconCasOnlineStatusType[EDataType.NewSettlePrice] = new ConcurrentDictionary<string, EOnlineStatus>();
                mconCasOnlineStatusType[EDataType.NewSettlePrice]["未知错误"] = EOnlineStatus.NewSettlePrice_Exception;
                mconCasOnlineStatusType[EDataType.NewSettlePrice]["API调用无数据"] = EOnlineStatus.NewSettlePrice_APICallNoData;
                mconCasOnlineStatusType[EDataType.NewSettlePrice]["Api 调用出错"] = EOnlineStatus.NewSettlePrice_APIError;
                mconCasOnlineStatusType[EDataType.NewSettlePrice]["API返回数据异常"] = EOnlineStatus.NewSettlePrice_APIException;
                mconCasOnlineStatusType[EDataType.NewSettlePrice]["无匹配简拼!"] = EOnlineStatus.NewSettlePrice_NoMatchingSimpleSpell;
                // NewSettlePrice has its own set of statuses, and unlisted text falls back to
                // NewSettlePrice_Exception.
                mconCasOnlineStatusType[EDataType.NewSettlePrice]["错误代码:-1"] = EOnlineStatus.NewSettlePrice_Connection_NoSimpleSpellOrParam;
                #endregion

                #region 引入曲线
                mconCasOnlineStatusType[EDataType.YieldCurve] = new ConcurrentDictionary<string, EOnlineStatus>();
                // This section and the later calculation sections map to shared Calculation_
                // values, so the status alone does not say which calculation type produced it.
                // Unlisted text for these types falls back to Default, because
                // GetDefaultOnlineStatusType has no cases for them.
                mconCasOnlineStatusType[EDataType.YieldCurve]["未知错误"] = EOnlineStatus.Calculation_Exception;
                // The calculation sections list only the no-match text without "!". The "无匹配简拼!"
                // form misses for these types and gives Default.
                mconCasOnlineStatusType[EDataType.YieldCurve]["无匹配简拼"] = EOnlineStatus.Calculation_NoMatchingSimpleSpell;
                mconCasOnlineStatusType[EDataType.YieldCurve]["请输入导入参数"] = EOnlineStatus.Calculation_Param;
                mconCasOnlineStatusType[EDataType.YieldCurve]["API调用无数据"] = EOnlineStatus.Calculation_APICallNoData;
                mconCasOnlineStatusType[EDataType.YieldCurve]["错误代码:73660158"] = EOnlineStatus.Calculation_APIErrorCode_73660158;
                #endregion

                #region X值计算
                // The same five message-to-status pairs as YieldCurve are repeated for
                // XCalculation.
                mconCasOnlineStatusType[EDataType.XCalculation] = new ConcurrentDictionary<string, EOnlineStatus>();
                mconCasOnlineStatusType[EDataType.XCalculation]["未知错误"] = EOnlineStatus.Calculation_Exception;
                mconCasOnlineStatusType[EDataType.XCalculation]["无匹配简拼"] = EOnlineStatus.Calculation_NoMatchingSimpleSpell;
                mconCasOnlineStatusType[EDataType.XCalculation]["请输入导入参数"] = EOnlineStatus.Calculation_Param;
                mconCasOnlineStatusType[EDataType.XCalculation]["API调用无数据"] = EOnlineStatus.Calculation_APICallNoData;
                mconCasOnlineStatusType[EDataType.XCalculation]["错误代码:73660158"] = EOnlineStatus.Calculation_APIErrorCode_73660158;
                #endregion

                #region 铜价计算
                mconCasOnlineStatusType[EDataType.CopperPriceCalculation] = new ConcurrentDictionary<string, EOnlineStatus>();
                mconCasOnlineStatusType[EDataType.CopperPriceCalculation]["未知错误"] = EOnlineStatus.Calculation_Exception;
                mconCasOnlineStatusType[EDataType.CopperPriceCalculation]["无匹配简拼"] = EOnlineStatus.Calculation_NoMatchingSimpleSpell;
                mconCasOnlineStatusType[EDataType.CopperPriceCalculation]["请输入导入参数"] = EOnlineStatus.Calculation_Param;
                mconCasOnlineStatusType[EDataType.CopperPriceCalculation]["API调用无数据"] = EOnlineStatus.Calculation_APICallNoData;
                mconCasOnlineStatusType[EDataType.CopperPriceCalculation]["错误代码:73660158"] = EOnlineStatus.Calculation_APIErrorCode_73660158;
                #endregion

                #region 方案计算
                mconCasOnlineStatusType[EDataType.PlanCalculation] = new ConcurrentDictionary<string, EOnlineStatus>();
                mconCasOnlineStatusType[EDataType.PlanCalculation]["未知错误"] = EOnlineStatus.Calculation_Exception;
                mconCasOnlineStatusType[EDataType.PlanCalculation]["无匹配简拼"] = EOnlineStatus.Calculation_NoMatchingSimpleSpell;
                mconCasOnlineStatusType[EDataType.PlanCalculation]["请输入导入参数"] = EOnlineStatus.Calculation_Param;
                mconCasOnlineStatusType[EDataType.PlanCalculation]["API调用无数据"] = EOnlineStatus.Calculation_APICallNoData;
                mconCasOnlineStatusType[EDataType.PlanCalculation]["错误代码:73660158"] = EOnlineStatus.Calculation_APIErrorCode_73660158;
                #endregion

                #region CMEC曲线计池化
                // The CMEC pool type repeats the same five Calculation_ pairs.
                mconCasOnlineStatusType[EDataType.CMECCurveCalculationPool] = new ConcurrentDictionary<string, EOnlineStatus>();
                mconCasOnlineStatusType[EDataType.CMECCurveCalculationPool]["未知错误"] = EOnlineStatus.Calculation_Exception;
                mconCasOnlineStatusType[EDataType.CMECCurveCalculationPool]["无匹配简拼"] = EOnlineStatus.Calculation_NoMatchingSimpleSpell;
                mconCasOnlineStatusType[EDataType.CMECCurveCalculationPool]["请输入导入参数"] = EOnlineStatus.Calculation_Param;
                mconCasOnlineStatusType[EDataType.CMECCurveCalculationPool]["API调用无数据"] = EOnlineStatus.Calculation_APICallNoData;
                mconCasOnlineStatusType[EDataType.CMECCurveCalculationPool]["错误代码:73660158"] = EOnlineStatus.Calculation_APIErrorCode_73660158;
                #endregion

                #region 加权CMEC计算
                mconCasOnlineStatusType[EDataType.WeightedCMECCalculation] = new ConcurrentDictionary<string, EOnlineStatus>();
                mconCasOnlineStatusType[EDataType.WeightedCMECCalculation]["未知错误"] = EOnlineStatus.Calculation_Exception;
                mconCasOnlineStatusType[EDataType.WeightedCMECCalculation]["无匹配简拼"] = EOnlineStatus.Calculation_NoMatchingSimpleSpell;
                mconCasOnlineStatusType[EDataType.WeightedCMECCalculation]["请输入导入参数"] = EOnlineStatus.Calculation_Param;
                mconCasOnlineStatusType[EDataType.WeightedCMECCalculation]["API调用无数据"] = EOnlineStatus.Calculation_APICallNoData;
                mconCasOnlineStatusType[EDataType.WeightedCMECCalculation]["错误代码:73660158"] = EOnlineStatus.Calculation_APIErrorCode_73660158;
                #endregion

                #region MTN曲线计池化
                // The MTN pool type is the last section and repeats the same five Calculation_
                // pairs.
                mconCasOnlineStatusType[EDataType.MTNCurveCalculationPool] = new ConcurrentDictionary<string, EOnlineStatus>();
                mconCasOnlineStatusType[EDataType.MTNCurveCalculationPool]["未知错误"] = EOnlineStatus.Calculation_Exception;
                mconCasOnlineStatusType[EDataType.MTNCurveCalculationPool]["无匹配简拼"] = EOnlineStatus.Calculation_NoMatchingSimpleSpell;
                mconCasOnlineStatusType[EDataType.MTNCurveCalculationPool]["请输入导入参数"] = EOnlineStatus.Calculation_Param;
                mconCasOnlineStatusType[EDataType.MTNCurveCalculationPool]["API调用无数据"] = EOnlineStatus.Calculation_APICallNoData;
                mconCasOnlineStatusType[EDataType.MTNCurveCalculationPool]["错误代码:73660158"] = EOnlineStatus.Calculation_APIErrorCode_73660158;
                #endregion

                // The built table is returned whole; TryGetStatus stores it, and it is reused for
                // the life of this instance.
                return mconCasOnlineStatusType;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // On failure the method returns null, not a partly filled table. TryGetStatus then
                // leaves its field null and serves defaults until a later build works.
                return null;
            }
        }

        /// <summary>
        /// 初始加载异常离线状态枚举类型
        /// </summary>
        /// <returns>加载异常离线状态枚举类型</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ConcurrentDictionary<EDataType, ConcurrentDictionary<string, EOnlineStatus>> InitOfflineStatusType()
        {
            try
            {
                // The offline table is also built in full before it is returned and stored in
                // MConOfflineStatusType.
                ConcurrentDictionary<EDataType, ConcurrentDictionary<string, EOnlineStatus>> mconCasOfflineStatusType = new ConcurrentDictionary<EDataType, ConcurrentDictionary<string, EOnlineStatus>>();

                #region 价差数据
                // Only PriceSpread and ExercisePriceStandard get offline tables; lookups for every
                // other data type miss.
                mconCasOfflineStatusType[EDataType.PriceSpread] = new ConcurrentDictionary<string, EOnlineStatus>();
                mconCasOfflineStatusType[EDataType.PriceSpread]["未知错误"] = EOnlineStatus.PriceSpread_Offline_Exception;
                mconCasOfflineStatusType[EDataType.PriceSpread]["API调用无数据"] = EOnlineStatus.PriceSpread_Offline_APICallNoData;
                mconCasOfflineStatusType[EDataType.PriceSpread]["请输入导入简拼"] = EOnlineStatus.PriceSpread_Offline_SimpleSpell;
                mconCasOfflineStatusType[EDataType.PriceSpread]["请输入导入参数"] = EOnlineStatus.PriceSpread_Offline_Param;
                // The "错误代码:-1" text maps to the offline connection status for PriceSpread.
                mconCasOfflineStatusType[EDataType.PriceSpread]["错误代码:-1"] = EOnlineStatus.PriceSpread_Offline_Connection_NoSimpleSpellOrParam;
                #endregion

                #region 行权基准数据
                mconCasOfflineStatusType[EDataType.ExercisePriceStandard] = new ConcurrentDictionary<string, EOnlineStatus>();
                mconCasOfflineStatusType[EDataType.ExercisePriceStandard]["未知错误"] = EOnlineStatus.ExercisePriceStandard_Offline_Exception;
                mconCasOfflineStatusType[EDataType.ExercisePriceStandard]["API调用无数据"] = EOnlineStatus.ExercisePriceStandard_Offline_APICallNoData;
                // The error-code text and "Api 调用出错" both map to
                // ExercisePriceStandard_Offline_APIError.
                mconCasOfflineStatusType[EDataType.ExercisePriceStandard]["错误代码:73660158"] = EOnlineStatus.ExercisePriceStandard_Offline_APIError;
                mconCasOfflineStatusType[EDataType.ExercisePriceStandard]["错误代码:-1"] = EOnlineStatus.ExercisePriceStandard_Offline_Connection_NoSimpleSpellOrParam;
                // "API返回无数据" and "API返回数据异常" both map to
                // ExercisePriceStandard_Offline_APIException.
                mconCasOfflineStatusType[EDataType.ExercisePriceStandard]["API返回无数据"] = EOnlineStatus.ExercisePriceStandard_Offline_APIException;
                mconCasOfflineStatusType[EDataType.ExercisePriceStandard]["错误代码:202"] = EOnlineStatus.ExercisePriceStandard_Offline_APIErrorCode_202;
                mconCasOfflineStatusType[EDataType.ExercisePriceStandard]["Api 调用出错"] = EOnlineStatus.ExercisePriceStandard_Offline_APIError;
                mconCasOfflineStatusType[EDataType.ExercisePriceStandard]["API返回数据异常"] = EOnlineStatus.ExercisePriceStandard_Offline_APIException;
                #endregion

                // The filled offline table is handed back to TryGetFallbackStatus, which caches it
                // in its field.
                return mconCasOfflineStatusType;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // A null return makes TryGetFallbackStatus rebuild on its next call and use the
                // fallback in the meantime.
                return null;
            }
        }

        /// <summary>
        /// 获取在线默认状态码
        /// </summary>
        /// <param name="eDataType">数据类型</param>
        /// <returns>数据类型在线默认状态码</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private EOnlineStatus GetDefaultOnlineStatusType(EDataType eDataType)
        {
            try
            {
                // Only the seven types that have dedicated _Exception statuses are listed. Each
                // maps to the same value its table gives for "未知错误", so unknown text and "未知错误"
                // give the same result.
                switch (eDataType)
                {
                    case EDataType.RT:
                        return EOnlineStatus.RT_Exception;
                    case EDataType.KLine:
                        return EOnlineStatus.KLine_Exception;
                    case EDataType.MarketQuote:
                        return EOnlineStatus.MarketQuote_Exception;
                    case EDataType.ExercisePriceStandard:
                        return EOnlineStatus.ExercisePriceStandard_Exception;
                    case EDataType.PriceSpread:
                        return EOnlineStatus.PriceSpread_Exception;
                    case EDataType.ExercisePriceDeclaration:
                        return EOnlineStatus.ExercisePriceDeclaration_Exception;
                    case EDataType.NewSettlePrice:
                        return EOnlineStatus.NewSettlePrice_Exception;
                    // The calculation types (YieldCurve, XCalculation and the others) and any
                    // unlisted type reach this branch and get Default, not Calculation_Exception.
                    default:
                        return EOnlineStatus.Default;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // A caught exception also gives Default, the same value as the default branch.
                return EOnlineStatus.Default;
            }
        }

        /// <summary>
        /// 获取离线默认状态码
        /// </summary>
        /// <param name="eDataType">数据类型</param>
        /// <returns>数据类型离线默认状态码</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private EOnlineStatus GetDefaultOfflineStatusType(EDataType eDataType)
        {
            try
            {
                // The two listed cases and the default branch all return EOnlineStatus.Default, so
                // this method gives Default for every data type.
                switch (eDataType)
                {
                    case EDataType.ExercisePriceStandard:
                        return EOnlineStatus.Default;
                    case EDataType.PriceSpread:
                        return EOnlineStatus.Default;
                    default:
                        return EOnlineStatus.Default;
                }
            }
            catch (Exception ex)
            {
                // The catch path also returns Default, so every offline fallback, thrown or not,
                // gives the same value.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return EOnlineStatus.Default;
            }
        }
        #endregion
        #endregion
    }
}
