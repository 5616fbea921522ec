using Privonex.MainSDK.V2.MyModels.User;

namespace Pro.ReportShenmaClient.Common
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
        private int m_TaskState;
        public int TaskState
        {
            get { return m_TaskState; }
            set { m_TaskState = value; }
        }
    }

    /// <summary>
    /// 支付状态监听: the answered order and the task state it was asked for.
    /// </summary>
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
