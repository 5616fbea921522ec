/*
 * Sends usage records to a remote user service without blocking the caller. RecordProduct and
 * RecordUser build a record with the fixed product value and pass it to AsynRecordUsing, which
 * runs RecordUsing on a thread-pool thread and discards its result. RecordUsing logs every
 * non-success outcome and turns an Error status or an exception into a new Result with a fixed
 * description.
 */
using System;
using Privonex.MainSDK.V2.MyModels.User;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.Api;
using Report.Model.Log;
using Privonex.MainSDK;
using Privonex.MainSDK.V2.MyEnums;

namespace Report.MainReport.Manage
{
    class ServiceManager
    {
        private const EProduct CurrentProduct = (EProduct)132;

        /// <summary>
        /// //记录客户使用情况:
        /// </summary>
        /// <param name="aRecord"></param>
        /// <returns></returns>
        static Result RecordUsing(RecordUsing aRecord)
        {
            try
            {
                var result = new UserService().RecordUsing(aRecord);
                // Success passes the service's own Result back unchanged.
                if (result.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.Success)
                {

                    return result;
                }
                else if (result.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.Error)
                {
                    // An Error status is logged with the whole serialized result and replaced by a
                    // Result with a fixed network-error description.
                    MyLog.Log.Print.Error("RecordUsing 网络异常:" + Prilarix.Common.MyJson.SerializeObject(result));
                    return new Result() { status = Privonex.MainSDK.V2.MyEnums.ResutStatus.Error, head = new ResultHeader() { des = "网络错误请检查本地网络" } };
                }
                else
                {
                    // Any other status is logged with its description and returned as is.
                    MyLog.Log.Print.Error("RecordUsing:" + result.head.des);
                    return result;
                }
            }
            catch (Exception ex)
            {

                MyLog.Log.Print.Error("RecordUsing:", ex);
                return new Result() { status = Privonex.MainSDK.V2.MyEnums.ResutStatus.Exception, head = new ResultHeader() { des = "系统错误", s = 3 } };

            }



        }

        static void AsynRecordUsing(RecordUsing aRecord)
        {

            // The catch keeps a failure from escaping onto the pool thread, where an unhandled
            // exception would end the process.
            System.Threading.ThreadPool.QueueUserWorkItem((o) =>
            {
                try
                {
                    RecordUsing(aRecord);
                }
                catch (Exception ex2)
                {
                    MyLog.Log.Print.Error("AsynRecordUsing", ex2);
                }
            });

        }

        /// <summary>
        /// //记录产品使用情况
        /// </summary>
        internal static void RecordProduct()
        {
            // Product records use Plat -1 and account 0; RecordUser below sends Plat 2 with the
            // given account.
            AsynRecordUsing(new RecordUsing() { Proid = CurrentProduct, Plat = -1, Accid =0 });
        }

        /// <summary>
        /// //记录产品使用情况
        /// </summary>
        internal static void RecordUser(long aAccID)
        {
            AsynRecordUsing(new RecordUsing() { Proid = CurrentProduct, Plat = 2, Accid = aAccID});
        }
    }
}
