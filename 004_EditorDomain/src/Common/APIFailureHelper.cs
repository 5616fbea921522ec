/*
 * Builds failure records for API responses and turns them back into a readable message or a
 * numeric code. The builders wrap one code and message in a FailureItem, a list of FailureItem, or
 * an ApiResHeader from a second API namespace. The readers look up each code's text through
 * ErrorManager and join it with the item's own message. Every method catches exceptions, logs
 * them, and returns a fallback value instead of throwing.
 */
using Privonex.qh360api.Common;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Editor.Domain.Common
{
    /// <summary>
    /// Stateless static helpers, so calls can happen in any order.
    /// </summary>
    public class APIFailureHelper
    {
        /// <summary>
        /// 获得自定义的错误通知
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FailureItem GetCustomFailure(int code, string aMessage = "")
        {
            // This empty item is what gets returned if the initializer below throws, so callers
            // never get null.
            FailureItem fail = new FailureItem();
            try
            {
                fail = new FailureItem()
                {
                    code = code,
                    desc = "失败",
                    message = aMessage
                };

            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
            return fail;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<FailureItem> GetcustomFailures(int code, string aMessage = "")
        {
            // If building the list fails, this empty list is returned, so a caller reading
            // fails[0] must check Count first.
            List<FailureItem> fails = new List<FailureItem>();
            try
            {
                fails = new List<FailureItem>()
                {
                   new FailureItem()
                   {
                       code=code,
                        desc = "失败",
                        message = aMessage
                   }
                };

            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
            return fails;
        }

        /// <summary>
        /// 获取报错信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFailureMessage(FailureItem aFail)
        {
            string msg = "";
            try
            {
                // A null item gives an empty string, not an exception.
                if (aFail != null)
                {
                    // The code's text is added only when ErrorManager knows the code, so an
                    // unknown code adds nothing. Unlike the list overload, desc is never used
                    // here.
                    if (Domain.Error.ErrorManager.ExistErrorCode(aFail.code))
                    {
                        string msg1 = Domain.Error.ErrorManager.GetErrorMessage(aFail.code);
                        msg = msg + "(" + msg1;
                    }
                    // The item's own message comes after the code's text, wrapped in 【】 brackets.
                    if (!string.IsNullOrEmpty(aFail.message))
                    {
                        msg = msg + "【" + aFail.message + "】";
                    }
                }

            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
            return msg;
        }

        /// <summary>
        /// 获取错误码
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long GetFailureCode(FailureItem aFail)
        {
            try
            {
                // Without the null check, a null item would throw inside the try and still return
                // 0 after logging. The check skips that log entry.
                if (aFail != null)
                {
                    return aFail.code;
                }

            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
            return 0;
        }
        /// <summary>
        /// 获取错误码
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long GetFailureCode(List<FailureItem> aFails)
        {
            try
            {
                // Only the first item's code is read, and a null or empty list or a null first
                // item gives 0.
                if (aFails != null && aFails.Count > 0 && aFails[0] != null)
                {
                    return aFails[0].code;
                }

            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
            return 0;
        }

        /// <summary>
        /// 获取报错信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFailureMessage(List<FailureItem> aFails)
        {
            string msg = "";
            try
            {
                if (aFails != null && aFails.Count > 0)
                {
                    // Each non-null item adds one line, so the result has one line per item and
                    // null items are skipped silently. For example, an item with an unknown code
                    // and message "x", followed by one with an empty message and desc "d", gives
                    // "【x】" and "【d】" on two lines.
                    foreach (FailureItem aFail in aFails)
                    {
                        if (aFail != null)
                        {
                            if (Domain.Error.ErrorManager.ExistErrorCode(aFail.code))
                            {
                                string msg1 = Domain.Error.ErrorManager.GetErrorMessage(aFail.code);
                                msg = msg + "(" + msg1;
                            }
                            // message takes precedence and desc is used only when message is
                            // empty, so an item never shows both.
                            if (!string.IsNullOrEmpty(aFail.message))
                            {
                                msg = msg + "【" + aFail.message + "】";
                            }
                            //这俩 从模板看，表名表字段的报错都是放在message里的  所以目前还是以message为主，没有message再去显示desc，之前是相反的，会导致用通用代码返回客户端的也是desc
                            //但目前没有相应规范，不知道客户端倾向哪一个，所以暂时都保留
                            else if (!string.IsNullOrEmpty(aFail.desc))
                            {
                                msg = msg + "【" + aFail.desc + "】";
                            }
                            // A newline is added even when the item contributed no text, so empty
                            // items still produce blank lines.
                            msg += Environment.NewLine;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
            return msg;
        }

        /// <summary>
        /// 生成默认的错误通知
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FailureItem GetSysFailure(string aMessage = "系统错误")
        {
            FailureItem fail = new FailureItem();
            try
            {
                // Same shape as GetCustomFailure but with the code fixed at 3, and the default
                // message replaces an omitted argument.
                fail = new FailureItem()
                {
                    code = 3,
                    desc = "失败",
                    message = aMessage
                };

            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
            return fail;
        }


        /// <summary>
        /// 生成默认的错误头 (神马): one failure with the system code 3 and the message
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Privonex.shenmaapi.ApiResHeader GetSystemFailure(string aMessage = "系统错误")
        {
            Privonex.shenmaapi.ApiResHeader header = new Privonex.shenmaapi.ApiResHeader();
            try
            {
                // This header type gets no desc field, only code and message. If the assignment
                // throws, the header comes back with its default Failures.
                header.Failures = new List<Privonex.shenmaapi.ApiResFailure>()
                {
                    new Privonex.shenmaapi.ApiResFailure() { code = 3, message = aMessage }
                };
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
            return header;
        }

        /// <summary>
        /// 返回默认错误
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<FailureItem> GetSysFailures(string aMessage = "")
        {
            List<FailureItem> fails = new List<FailureItem>();
            try
            {
                // The message defaults to an empty string here, unlike GetSysFailure, so with no
                // argument the list-based readers fall back to desc.
                fails = new List<FailureItem>()
                {
                   new FailureItem()
                   {
                       code=3,
                        desc = "失败",
                        message = aMessage
                   }
                };

            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
            return fails;
        }
    }




}
