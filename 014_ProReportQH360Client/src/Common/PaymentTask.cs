/*
 * Two holder classes each pair a payment value with an integer TaskState: PaymentTaskModel wraps a
 * Payment and PaymentStateModel wraps a ResPayment. Both use plain field-backed properties with no
 * checks.
 */
using Privonex.MainSDK.V2.MyModels;
using Privonex.MainSDK.V2.MyModels.User;

namespace Pro.ReportQH360Client.Common
{
    /// <summary>
    /// 处理支付任务
    /// </summary>
    public class PaymentTaskModel
    {
        private Payment m_payment;
        public Payment Payment
        {
            get { return m_payment; }
            set { m_payment = value; }
        }
        /// <summary>
        /// No allowed values for TaskState are defined here, and it stays 0 until assigned.
        /// </summary>
        private int m_TaskState;
        public int TaskState
        {
            get { return m_TaskState; }
            set { m_TaskState = value; }
        }

    }




    public class PaymentStateModel
    {
        private ResPayment m_payment;
        public ResPayment Payment
        {
            get { return m_payment; }
            set { m_payment = value; }
        }
        private int m_TaskState;
        public int TaskState
        {
            get { return m_TaskState; }
            set { m_TaskState = value; }
        }
    }




}
