/*
 * Builds FailureItem error records and turns them back into an error code or display text. The
 * builder methods create one item, or a one-item list, with a given or fixed code, an empty desc
 * and the caller's message. The reader methods take an item or a list and return its code, or join
 * the ErrorManager text for each known code with the item's own message. Every method wraps its
 * work in try/catch and logs any exception through MyLog. It then returns whatever default or
 * partial value it had built before the failure, so callers get a value instead of an exception.
 */
using System;
using System.Collections.Generic;
using Privonex.qh360api.Common;
using Editor.Domain.Error;
using MyLog = Report.Model.Log.MyLog;

namespace Report.Model.Common
{
    /// <summary>
    /// 竞价服务错误的帮助类
    /// </summary>
    public class APIFailureHelper
    {
        /// <summary>
        /// 获取自定义错误
        /// </summary>
        /// <param name="code">错误编号</param>
        /// <param name="aMessage">错误消息</param>
        /// <returns></returns>
        public static FailureItem GetCustomFailure(int code, String aMessage = "")
        {
            // Pre-built default, so if the initializer below throws, the caller still gets an
            // empty FailureItem after the error is logged.
            FailureItem item = new FailureItem();
            try
            {
                // The int code widens to the item's code, desc is always left empty, and message
                // is an empty string when omitted.
                item = new FailureItem()
                {
                    code = code,
                    desc = "",
                    message = aMessage
                };
            }
            catch (Exception e)
            {
                MyLog.Log.Print.Error(e);
            }
            return item;
        }
        /// <summary>
        /// 获取自定义错误集合
        /// </summary>
        /// <param name="code">错误编号</param>
        /// <param name="aMessage">错误消息</param>
        /// <returns></returns>
        public static List<FailureItem> GetcustomFailures(int code, String aMessage = "")
        {
            // Empty list that is returned if building the one-item list fails.
            List<FailureItem> items = new List<FailureItem>();
            try
            {
                items = new List<FailureItem>() { new FailureItem(){
                        code = (long)code,
                        desc = "",
                        message = aMessage
                    }
                };
            }
            catch (Exception e)
            {
                MyLog.Log.Print.Error(e);
            }
            return items;
        }


        /// <summary>
        /// 获取竞价服务错误消息
        /// </summary>
        /// <param name="aFail">竞价服务错误</param>
        /// <returns></returns>
        public static String GetFailureMessage(FailureItem aFail)
        {
            // Text builds up in this string; if ErrorManager throws partway, the part built so far
            // is returned.
            String message = "";
            try
            {
                if (aFail != null)
                {
                    // Text from ErrorManager is added only for codes it knows, and no line break
                    // follows it: a known code with text X and message Y gives "提示:X错误提示:Y\r\n".
                    // Only message is used here, while the list overload also falls back to desc.
                    if (ErrorManager.ExistErrorCode(aFail.code))
                    {
                        String cmessage = ErrorManager.GetErrorMessage(aFail.code);
                        message += "提示:" + cmessage;
                    }
                    if (!String.IsNullOrEmpty(aFail.message))
                    {
                        message += "错误提示:" + aFail.message + "\r\n";
                    }
                }
            }
            catch (Exception e)
            {
                MyLog.Log.Print.Error(e);
            }
            return message;
        }
        /// <summary>
        /// 获取竞价服务错误码
        /// </summary>
        /// <param name="aFail">竞价服务错误</param>
        /// <returns></returns>
        public static long GetFailureCode(FailureItem aFail)
        {
            try
            {
                // A null item yields 0, the same value as an item whose code is 0.
                if (aFail != null)
                {
                    return aFail.code;
                }
            }
            catch (Exception e)
            {
                MyLog.Log.Print.Error(e);
            }
            return 0;
        }
        /// <summary>
        /// 获取竞价服务错误集合的错误编码
        /// </summary>
        /// <param name="aFails"></param>
        /// <returns></returns>
        public static long GetFailureCode(List<FailureItem> aFails)
        {
            try
            {
                // Only the first item's code is reported; a null or empty list, or a null first
                // element, yields 0.
                if (aFails != null && aFails.Count > 0)
                {
                    FailureItem failureItem = aFails[0];
                    if (failureItem != null)
                    {
                        return failureItem.code;
                    }
                }
            }
            catch (Exception e)
            {
                MyLog.Log.Print.Error(e);
            }
            return 0;
        }

        /// <summary>
        /// 获取竞价服务错误集合的错误消息
        /// </summary>
        /// <param name="aFails">竞价服务错误集合</param>
        /// <returns></returns>
        public static String GetFailureMessage(List<FailureItem> aFails)
        {
            String message = "";
            try
            {
                if (aFails != null && aFails.Count > 0)
                {
                    // Null entries are skipped and add nothing.
                    foreach (FailureItem item in aFails)
                    {
                        if (item != null)
                        {
                            if (ErrorManager.ExistErrorCode(item.code))
                            {
                                String cmessage = ErrorManager.GetErrorMessage(item.code);
                                message += "提示:" + cmessage;
                            }
                            // desc is used only when message is null or empty; an item with
                            // neither adds no hint line.
                            if (!String.IsNullOrEmpty(item.message))
                            {
                                message += "错误提示:" + item.message + "\r\n";
                            }
                            else if (!String.IsNullOrEmpty(item.desc))
                            {
                                message += "错误提示:" + item.desc + "\r\n";
                            }
                            // Each non-null item ends with an extra line break, so two items with
                            // messages A and B give "错误提示:A\r\n\r\n错误提示:B\r\n\r\n", with a blank
                            // line after each.
                            message += "\r\n";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MyLog.Log.Print.Error(e);
            }
            return message;
        }
        /// <summary>
        /// 获取系统错误
        /// </summary>
        /// <param name="aMessage">系统错误消息</param>
        /// <returns></returns>
        public static FailureItem GetSysFailure(String aMessage = "系统错误")
        {
            // The default message is "系统错误" and the code is fixed at 3 whatever the input; the
            // pre-built item is returned if construction throws.
            FailureItem item = new FailureItem();
            try
            {
                item = new FailureItem()
                {
                    code = 3L,
                    desc = "",
                    message = aMessage
                };
            }
            catch (Exception e)
            {
                MyLog.Log.Print.Error(e);
            }
            return item;
        }
        /// <summary>
        /// 获取系统错误
        /// </summary>
        /// <param name="aMessage"></param>
        /// <returns></returns>
        public static List<FailureItem> GetSysFailures(String aMessage = "")
        {
            // Unlike GetSysFailure, the default message here is empty; the single item also
            // carries code 3.
            List<FailureItem> items = new List<FailureItem>();
            try
            {
                items = new List<FailureItem>() { new FailureItem(){
                        code = 3L,
                        desc = "",
                        message = aMessage
                    }
                };
            }
            catch (Exception e)
            {
                MyLog.Log.Print.Error(e);
            }
            return items;
        }

    }
}
