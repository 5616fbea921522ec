/*
 * Sends usage records to a UserService on thread-pool threads without waiting for them.
 * RecordProduct and RecordUser build a record with a fixed Proid. AsynRecordUsing queues the
 * record, and RecordUsing makes the service call. RecordUsing logs every status other than
 * ResutStatus.正常, and turns network failures and exceptions into new Result objects. The queued
 * path drops the Result, so failures show up only in the log.
 */
using Privonex.MainSDK;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;
using Pro.Common;
using static Pro.Custom.Log.MyLog;
using System;

namespace Editor.Application.Manager
{
   internal class ServiceManager
    {
        static Result RecordUsing(Privonex.MainSDK.V2.MyModels.User.RecordUsing aRecord)
        {
            try
            {
                UserService lUserService = new UserService();
                Result lResult = lUserService.RecordUsing(aRecord);
                if (lResult.status == ResutStatus.正常)
                {
                    return lResult;
                }
                else if (lResult.status == ResutStatus.网络错误)
                {
                    Log.Print.Error("RecordUsing 网络异常:" + MyJson.SerializeObject(lResult));
                    // Only the status and a fixed description are kept; the service's own header
                    // is dropped.
                    return new Result
                    {
                        status = ResutStatus.网络错误,
                        head = new ResultHeader { des = "网络错误请检查本地网络" }
                    };
                }
                else
                {
                    // If head is null here, the NullReferenceException is caught below and turned
                    // into a 系统错误 result.
                    Log.Print.Error("RecordUsing:" + lResult.head.des);
                    return lResult;
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error("RecordUsing:", ex);
                return new Result
                {
                    status = ResutStatus.系统错误,
                    head = new ResultHeader { des = "系统错误", s = (long)ResutStatus.系统错误 }
                };
            }
        }
        static void AsynRecordUsing(Privonex.MainSDK.V2.MyModels.User.RecordUsing aRecord)
        {
            // An exception that escapes a pool work item would end the process, so the work item
            // catches its own exceptions.
            System.Threading.ThreadPool.QueueUserWorkItem((o) =>
            {
                try
                {
                    RecordUsing(aRecord);
                }
                catch (Exception ex)
                {
                    Log.Print.Error("AsynRecordUsing", ex);
                }
            });
        }
        internal static void RecordProduct()
        {
            AsynRecordUsing(new Privonex.MainSDK.V2.MyModels.User.RecordUsing()
            {
                Proid = EProduct.反恶意点击软件,
                Plat = -1,
                Accid = 0
            });
        }
        internal static void RecordUser(long aAccID)
        {
            // Unlike RecordProduct, which sends Plat -1 and Accid 0, this sends Plat 2 and the
            // caller's account id.
            AsynRecordUsing(new Privonex.MainSDK.V2.MyModels.User.RecordUsing()
            {
                Proid = EProduct.反恶意点击软件,
                Plat = 2,
                Accid = aAccID
            });
        }
    }
}
