/*
 * Turns numeric or string error codes into localized messages and wraps them in ValidResult
 * objects. Every lookup builds the key "error_" plus the code and asks MyLog.Log.Lang.GetString
 * for it. An empty or missing string means the code is unknown, and messages then fall back to the
 * "error_noinfo" text formatted with the code. Exceptions from the lookup are logged through
 * MyLog.Log.Print.Error and swallowed. Success results are a single shared ValidResult with
 * IsError false, handed to every caller, so changing its properties affects all later results.
 */
using System;
using Pro.Custom.Log;

namespace Editor.Domain.Error
{
    /// <summary>
    /// 错误管理类
    /// </summary>
    public class ErrorManager
    {
        /// <summary>
        /// 验证结果对象
        /// </summary>
        private static ValidResult _validResult = new ValidResult() { IsError = false };

        /// <summary>
        /// 检查是否存在Code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool ExistErrorCode(string code)
        {
            try
            {
                // Returns true only when the lookup yields a non-empty string; for example, code
                // "101" looks up the key "error_101".
                if (string.IsNullOrEmpty(MyLog.Log.Lang.GetString(null, "error_" + code)))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 检查是否存在Code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool ExistErrorCode(long code)
        {
            try
            {
                // code.ToString() gives the same key as the string overload for the same number,
                // so ExistErrorCode(101) and ExistErrorCode("101") agree.
                if (string.IsNullOrEmpty(MyLog.Log.Lang.GetString(null, "error_" + code.ToString())))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取错误信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetErrorMessage(string code)
        {
            try
            {
                string retValue = string.Empty;

                retValue = MyLog.Log.Lang.GetString(null, "error_" + code);

                if (string.IsNullOrEmpty(retValue))
                {
                    // Unknown codes still produce text: the code is passed as the format argument,
                    // so it appears wherever the "error_noinfo" string places {0}.
                    return string.Format(MyLog.Log.Lang.GetString(null, "error_noinfo"), code);
                }

                return retValue;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return string.Format(MyLog.Log.Lang.GetString(null, "error_noinfo"), code);
            }
        }

        /// <summary>
        /// 获取错误信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetErrorMessage(long code)
        {
            try
            {
                string retValue = string.Empty;

                retValue = MyLog.Log.Lang.GetString(null, "error_" + code.ToString());

                if (string.IsNullOrEmpty(retValue))
                {
                    // Here the long is boxed into string.Format; for an integer this prints the
                    // same digits as the string overload.
                    return string.Format(MyLog.Log.Lang.GetString(null, "error_noinfo"), code);
                }

                return retValue;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return string.Format(MyLog.Log.Lang.GetString(null, "error_noinfo"), code);
            }
        }

        /// <summary>
        /// 获取结果提示
        /// </summary>
        /// <param name="aCode"></param>
        /// <returns></returns>
        public static ValidResult GetValidationResult(long aCode)
        {
            try
            {
                // A fresh object is built on each call, so callers may change it freely; the
                // message comes from the string overload of GetErrorMessage.
                ValidResult retValue = new ValidResult()
                {
                    IsError = true,
                    ErrorCode = aCode,
                    Message = GetErrorMessage(aCode.ToString())
                };

                return retValue;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }

            // If building the failure result throws, the shared success object is returned
            // instead, so the caller sees IsError false.
            return _validResult;
        }

        /// <summary>
        /// 获取成功结果
        /// </summary>
        /// <returns></returns>
        public static ValidResult GetValidationResult()
        {
            return _validResult;
        }
    }

    /// <summary>
    /// 验证结果
    /// </summary>
    public class ValidResult
    {
        public ValidResult()
        {
            // A new ValidResult counts as an error by default; the shared success instance
            // overrides this with its object initializer, which runs after the constructor.
            IsError = true;
        }

        /// <summary>
        /// UUID
        /// </summary>
        public long UUID { get; set; }

        /// <summary>
        /// 字段类型名称
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// 是否有错
        /// </summary>
        public bool IsError { get; set; }

        /// <summary>
        /// 错误代码
        /// </summary>
        public long ErrorCode { get; set; }

        /// <summary>
        /// 错误描述
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 帮助信息的链接地址
        /// </summary>
        public string Link { get; set; }

        /// <summary>
        /// 标识符
        /// </summary>
        public object Tag { get; set; }
    }
}
