namespace Editor.Domain.CommEnum {
    using Pro.Common;
    
    
    /// <summary>
    /// 转化报告示列名
    /// </summary>
    public enum EConvReportColumn {
        
        /// <summary>
        /// 推广有效对话
        /// </summary>
        [AttachBinderData("推广有效对话")]
        Conversation = 0,
        
        /// <summary>
        /// 推广对话成本
        /// </summary>
        [AttachBinderData("推广对话成本")]
        ConversationCost = 1,
        
        /// <summary>
        /// 总有效对话
        /// </summary>
        [AttachBinderData("总有效对话")]
        SumConversation = 2,
        
        /// <summary>
        /// 总有效对话成本
        /// </summary>
        [AttachBinderData("总有效对话成本")]
        SumConversationCost = 3,
        
        /// <summary>
        /// 推广获客
        /// </summary>
        [AttachBinderData("推广获客")]
        Customer = 4,
        
        /// <summary>
        /// 推广获客成本
        /// </summary>
        [AttachBinderData("推广获客成本")]
        CustomerCost = 5,
        
        /// <summary>
        /// 总获客
        /// </summary>
        [AttachBinderData("总获客")]
        SumCustomer = 6,
        
        /// <summary>
        /// 总获客成本
        /// </summary>
        [AttachBinderData("总获客成本")]
        SumCustomerCost = 7,
        
        /// <summary>
        /// 推广留言
        /// </summary>
        [AttachBinderData("推广留言")]
        Message = 8,
        
        /// <summary>
        /// 推广留言成本
        /// </summary>
        [AttachBinderData("推广留言成本")]
        MessageCost = 9,
        
        /// <summary>
        /// 总留言
        /// </summary>
        [AttachBinderData("总留言")]
        SumMessage = 10,
        
        /// <summary>
        /// 总留言成本
        /// </summary>
        [AttachBinderData("总留言成本")]
        SumMessageCost = 11,
        
        /// <summary>
        /// 发起率
        /// </summary>
        [AttachBinderData("发起率")]
        Itr = 12,
        
        /// <summary>
        /// 获客率
        /// </summary>
        [AttachBinderData("获客率")]
        Car = 13,
        
        /// <summary>
        /// 网销率
        /// </summary>
        [AttachBinderData("网销率")]
        Wsr = 14,
        
        /// <summary>
        /// 推广转化访客数
        /// </summary>
        [AttachBinderData("推广转化访客数")]
        Conv = 15,
        
        /// <summary>
        /// 推广访客成本
        /// </summary>
        [AttachBinderData("推广访客成本")]
        ConvCost = 16,
        
        /// <summary>
        /// 深度转化数
        /// </summary>
        [AttachBinderData("深度转化数")]
        RReserved1 = 17,
        
        /// <summary>
        /// 无效转化数
        /// </summary>
        [AttachBinderData("无效转化数")]
        RReserved2 = 18,
        
        /// <summary>
        /// 自定义转化1
        /// </summary>
        [AttachBinderData("自定义转化1")]
        RReserved3 = 19,
        
        /// <summary>
        /// 自定义转化2
        /// </summary>
        [AttachBinderData("自定义转化2")]
        RReserved4 = 20,
        
        /// <summary>
        /// 自定义转化3
        /// </summary>
        [AttachBinderData("自定义转化3")]
        RReserved5 = 21,
        
        /// <summary>
        /// 自定义转化4
        /// </summary>
        [AttachBinderData("自定义转化4")]
        RReserved6 = 22,
        
        /// <summary>
        /// 微信号点击复制
        /// </summary>
        [AttachBinderData("微信号点击复制")]
        RClickwx = 23,
        
        /// <summary>
        /// 微信号点击复制成本
        /// </summary>
        [AttachBinderData("微信号点击复制成本")]
        RClickwxCost = 24,
        
        /// <summary>
        /// 微信复制按钮点击
        /// </summary>
        [AttachBinderData("微信复制按钮点击")]
        RClickbtnwx = 25,
        
        /// <summary>
        /// 微信复制按钮点击成本
        /// </summary>
        [AttachBinderData("微信复制按钮点击成本")]
        RClickbtnwxCost = 26,
        
        /// <summary>
        /// 微信号长按复制
        /// </summary>
        [AttachBinderData("微信号长按复制")]
        RCopywx = 27,
        
        /// <summary>
        /// 微信号长按复制成本
        /// </summary>
        [AttachBinderData("微信号长按复制成本")]
        RCopywxCost = 28,
        
        /// <summary>
        /// 微信打开按钮点击
        /// </summary>
        [AttachBinderData("微信打开按钮点击")]
        ROpenwx = 29,
        
        /// <summary>
        /// 微信打开按钮点击成本
        /// </summary>
        [AttachBinderData("微信打开按钮点击成本")]
        ROpenwxCost = 30,
        
        /// <summary>
        /// 表单提交
        /// </summary>
        [AttachBinderData("表单提交")]
        RSubmit = 31,
        
        /// <summary>
        /// 表单提交成本
        /// </summary>
        [AttachBinderData("表单提交成本")]
        RSubmitCost = 32,
        
        /// <summary>
        /// 拨打电话
        /// </summary>
        [AttachBinderData("拨打电话")]
        RPhone = 33,
        
        /// <summary>
        /// 拨打电话成本
        /// </summary>
        [AttachBinderData("拨打电话成本")]
        RPhoneCost = 34,
        
        /// <summary>
        /// 下载
        /// </summary>
        [AttachBinderData("下载")]
        RDownload = 35,
        
        /// <summary>
        /// 下载成本
        /// </summary>
        [AttachBinderData("下载成本")]
        RDownloadCost = 36,
        
        /// <summary>
        /// 注册
        /// </summary>
        [AttachBinderData("注册")]
        RRegister = 37,
        
        /// <summary>
        /// 注册成本
        /// </summary>
        [AttachBinderData("注册成本")]
        RRegisterCost = 38,
        
        /// <summary>
        /// 登录
        /// </summary>
        [AttachBinderData("登录")]
        RLogin = 39,
        
        /// <summary>
        /// 登录成本
        /// </summary>
        [AttachBinderData("登录成本")]
        RLoginCost = 40,
        
        /// <summary>
        /// 咨询
        /// </summary>
        [AttachBinderData("咨询")]
        RConsulting = 41,
        
        /// <summary>
        /// 咨询成本
        /// </summary>
        [AttachBinderData("咨询成本")]
        RConsultingCost = 42,
        
        /// <summary>
        /// 加入购物车
        /// </summary>
        [AttachBinderData("加入购物车")]
        RCart = 43,
        
        /// <summary>
        /// 加入购物车成本
        /// </summary>
        [AttachBinderData("加入购物车成本")]
        RCartCost = 44,
        
        /// <summary>
        /// 下单
        /// </summary>
        [AttachBinderData("下单")]
        ROrder = 45,
        
        /// <summary>
        /// 下单成本
        /// </summary>
        [AttachBinderData("下单成本")]
        ROrderCost = 46,
        
        /// <summary>
        /// 购买
        /// </summary>
        [AttachBinderData("购买")]
        RPayment = 47,
        
        /// <summary>
        /// 购买成本
        /// </summary>
        [AttachBinderData("购买成本")]
        RPaymentCost = 48,
        
        /// <summary>
        /// 报名
        /// </summary>
        [AttachBinderData("报名")]
        RSignup = 49,
        
        /// <summary>
        /// 报名成本
        /// </summary>
        [AttachBinderData("报名成本")]
        RSignupCost = 50,
        
        /// <summary>
        /// 扫码
        /// </summary>
        [AttachBinderData("扫码")]
        RScan = 51,
        
        /// <summary>
        /// 扫码成本
        /// </summary>
        [AttachBinderData("扫码成本")]
        RScanCost = 52,
        
        /// <summary>
        /// 活动
        /// </summary>
        [AttachBinderData("活动")]
        RActivity = 53,
        
        /// <summary>
        /// 活动成本
        /// </summary>
        [AttachBinderData("活动成本")]
        RActivityCost = 54,
        
        /// <summary>
        /// 客户自定义1
        /// </summary>
        [AttachBinderData("客户自定义1")]
        RTconv1 = 55,
        
        /// <summary>
        /// 客户自定义1成本
        /// </summary>
        [AttachBinderData("客户自定义1成本")]
        RTconv1Cost = 56,
        
        /// <summary>
        /// 客户自定义2
        /// </summary>
        [AttachBinderData("客户自定义2")]
        RTconv2 = 57,
        
        /// <summary>
        /// 客户自定义2成本
        /// </summary>
        [AttachBinderData("客户自定义2成本")]
        RTconv2Cost = 58,
        
        /// <summary>
        /// 客户自定义3
        /// </summary>
        [AttachBinderData("客户自定义3")]
        RTconv3 = 59,
        
        /// <summary>
        /// 客户自定义3成本
        /// </summary>
        [AttachBinderData("客户自定义3成本")]
        RTconv3Cost = 60,
    }
}
