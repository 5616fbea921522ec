namespace Editor.Domain.EditorDB
{
    public partial class MIdea
    {
        /// <summary>所属计划的状态（联合查询）</summary>
        public Editor.Domain.CommEnum.EOnlineStatus PPlanOnlineStatus { get; set; }

        /// <summary>所属单元的状态（联合查询）</summary>
        public Editor.Domain.CommEnum.EOnlineStatus GGroupOnlineStatus { get; set; }

        // 报表数据（联合查询：JW_*Rpt 的展现、点击、消费，JW_ConvRpt/JW_TrackingRpt/JW_CustomRpt 的转化、追踪、自定义数据及其成本和比率；导出读取）
        public double RActivity { get; set; }
        public double RActivityCost { get; set; }
        public double RCar { get; set; }
        public double RCart { get; set; }
        public double RCartCost { get; set; }
        public long RClick { get; set; }
        public double RClickbtnwx { get; set; }
        public double RClickbtnwxCost { get; set; }
        public double RClickwx { get; set; }
        public double RClickwxCost { get; set; }
        public double RConsulting { get; set; }
        public double RConsultingCost { get; set; }
        public double RConv { get; set; }
        public double RConvCost { get; set; }
        public double RConversation { get; set; }
        public double RConversationCost { get; set; }
        public double RCopywx { get; set; }
        public double RCopywxCost { get; set; }
        public double RCost { get; set; }
        public double RCpc { get; set; }
        public double RCtr { get; set; }
        public double RCustomer { get; set; }
        public double RCustomerCost { get; set; }
        public double RDownload { get; set; }
        public double RDownloadCost { get; set; }
        public long RImpression { get; set; }
        public double RItr { get; set; }
        public double RLogin { get; set; }
        public double RLoginCost { get; set; }
        public double RMessage { get; set; }
        public double RMessageCost { get; set; }
        public double ROpenwx { get; set; }
        public double ROpenwxCost { get; set; }
        public double ROrder { get; set; }
        public double ROrderCost { get; set; }
        public double RPayment { get; set; }
        public double RPaymentCost { get; set; }
        public double RPhone { get; set; }
        public double RPhoneCost { get; set; }
        public double RRegister { get; set; }
        public double RRegisterCost { get; set; }
        public double RReserved1 { get; set; }
        public double RReserved2 { get; set; }
        public double RReserved3 { get; set; }
        public double RReserved4 { get; set; }
        public double RReserved5 { get; set; }
        public double RReserved6 { get; set; }
        public double RScanwx { get; set; }
        public double RScanwxCost { get; set; }
        public double RSignup { get; set; }
        public double RSignupCost { get; set; }
        public double RSubmit { get; set; }
        public double RSubmitCost { get; set; }
        public double RSumConversation { get; set; }
        public double RSumConversationCost { get; set; }
        public double RSumCustomer { get; set; }
        public double RSumCustomerCost { get; set; }
        public double RSumMessage { get; set; }
        public double RSumMessageCost { get; set; }
        public double RTconv1 { get; set; }
        public double RTconv1Cost { get; set; }
        public double RTconv2 { get; set; }
        public double RTconv2Cost { get; set; }
        public double RTconv3 { get; set; }
        public double RTconv3Cost { get; set; }
        public double RWsr { get; set; }
    }
}
