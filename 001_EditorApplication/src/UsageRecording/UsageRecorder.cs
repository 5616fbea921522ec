/*
 * Sends usage records to the SDK on background threads. Both public entry points stamp the record
 * with EditorConfig.EditType. The edit entry sends platform -1 with account 0, and the account
 * entry sends platform 1 with the given account id. SubmitUsageRecord calls the SDK and turns its
 * status into a Result, but the queued call throws that result away.
 */
using System;
using Editor.BLL.Factory;
using Editor.Domain.Config;
using Prilarix.Common;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.MyModels.User;
using AppLogging;
using ResourceStrings;

namespace UsageRecording
{
    internal class UsageRecorder
    {
        /// <summary>
        /// A success result is returned as is. The 原创不能使用 status is logged and replaced by a new
        /// Result with the same status and a fixed message. Any other status is logged with
        /// head.des and returned. An exception becomes a 系统错误 result with s = 3.
        /// </summary>
        private static Result SubmitUsageRecord(RecordUsing a)
        {
            try
            {
                var result = new SDKManager().RecordUsing(a);
                if (result.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.成功)
                {
                    return result;
                }
                if (result.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.原创不能使用)
                {
                    LoggerHost.Log.Print.Error(ResourceStrings.StringTable.pJoQUjjrTna(63866) + MyJson.SerializeObject(result, ""));
                    return new Result { status = Privonex.MainSDK.V2.MyEnums.ResutStatus.原创不能使用, head = new ResultHeader { des = ResourceStrings.StringTable.pJoQUjjrTna(63904) } };
                }
                LoggerHost.Log.Print.Error(ResourceStrings.StringTable.pJoQUjjrTna(63930) + result.head.des);
                return result;
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ResourceStrings.StringTable.pJoQUjjrTna(63930), ex);
                return new Result { status = Privonex.MainSDK.V2.MyEnums.ResutStatus.系统错误, head = new ResultHeader { des = ResourceStrings.StringTable.pJoQUjjrTna(63958), s = 3 } };
            }
        }
        private static void QueueUsageRecord(RecordUsing a)
        {
            // This is fire-and-forget: the caller never waits or sees the outcome, and the catch
            // keeps an exception from ending the pool thread.
            System.Threading.ThreadPool.QueueUserWorkItem((o) =>
            {
                try
                {
                    SubmitUsageRecord(a);
                }
                catch (Exception ex)
                {
                    LoggerHost.Log.Print.Error(ResourceStrings.StringTable.pJoQUjjrTna(101520), ex);
                }
            });
        }
        internal static void RecordEditUsage()
        {
            QueueUsageRecord(new RecordUsing { Proid = EditorConfig.EditType, Plat = -1, Accid = 0 });
        }
        internal static void RecordAccountUsage(long fAccid)
        {
            QueueUsageRecord(new RecordUsing { Proid = EditorConfig.EditType, Plat = 1, Accid = fAccid });
        }
    }
}
