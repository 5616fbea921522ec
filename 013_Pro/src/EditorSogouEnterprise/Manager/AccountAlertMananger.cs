using System;
using System.Collections.Concurrent;
using Privonex.MQSDK.CustomMsg;
using Pro.Custom.Log;

namespace Pro.EditorSogouEnterprise.Manager
{
    /// <summary>
    /// 账户预警消息: keeps each pushed account alert until the account screens read it.
    /// </summary>
    public class AccountAlertMananger
    {
        public static ConcurrentQueue<Req_SendMsg> Alerts = new ConcurrentQueue<Req_SendMsg>();

        /// <summary>
        /// Returns 1 when the alert was kept, 0 when it had no content.
        /// </summary>
        public static int AlertNotice(Req_SendMsg msg)
        {
            try
            {
                if (msg == null || string.IsNullOrEmpty(msg.Content))
                {
                    return 0;
                }
                Alerts.Enqueue(msg);
                return 1;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("AccountAlertMananger.AlertNotice", ex);
                return 0;
            }
        }
    }
}
