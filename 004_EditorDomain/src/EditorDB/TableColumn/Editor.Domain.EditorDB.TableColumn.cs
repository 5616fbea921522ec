namespace Editor.Domain.EditorDB.TableColumn
{
    /// <summary>
    /// 居木鱼数据库表格字段
    /// </summary>
    public class CJiMuYuRpt
    {
        /// <summary>
        /// 列:关键词ID(int)
        /// </summary>
        public const string KeywordID = "KeywordID";

        /// <summary>
        /// 列:计划ID(bigint)
        /// </summary>
        public const string PlanID = "PlanID";

        /// <summary>
        /// 列:单元ID(bigint)
        /// </summary>
        public const string GroupID = "GroupID";

        /// <summary>
        /// 列:报表日期(date)
        /// </summary>
        public const string ReportDate = "ReportDate";

        /// <summary>
        /// 列:咨询次数(int)
        /// </summary>
        public const string ConsultTims = "ConsultTims";

        /// <summary>
        /// 列:咨询人数(int)
        /// </summary>
        public const string ConsultNumber = "ConsultNumber";

        /// <summary>
        /// 列:点击拨号次数(int)
        /// </summary>
        public const string PhoneTimes = "PhoneTimes";

        /// <summary>
        /// 列:点击拨号人数(int)
        /// </summary>
        public const string PhoneNumber = "PhoneNumber";

        /// <summary>
        /// 列:点击表单次数(int)
        /// </summary>
        public const string FormTimes = "FormTimes";

        /// <summary>
        /// 列:点击表单人数(int)
        /// </summary>
        public const string FormNumber = "FormNumber";

        /// <summary>
        /// 列:表单提交次数(int)
        /// </summary>
        public const string SubmitTimes = "SubmitTimes";

        /// <summary>
        /// 列:表单提交人数(int)
        /// </summary>
        public const string SubmitNumber = "SubmitNumber";

        /// <summary>
        /// 列:下载资料次数(int)
        /// </summary>
        public const string DownloadTimes = "DownloadTimes";

        /// <summary>
        /// 列:下载资料人数(int)
        /// </summary>
        public const string DownloadNumber = "DownloadNumber";

        /// <summary>
        /// 列:预约评估次数(int)
        /// </summary>
        public const string EvaluationTimes = "EvaluationTimes";

        /// <summary>
        /// 列:预约评估人数(int)
        /// </summary>
        public const string EvaluationNumber = "EvaluationNumber";

        /// <summary>
        /// 列:复制微信号次数(int)
        /// </summary>
        public const string WeChatCopyTimes = "WeChatCopyTimes";

        /// <summary>
        /// 列:复制微信号人数(int)
        /// </summary>
        public const string WeChatCopyNumber = "WeChatCopyNumber";

        /// <summary>
        /// 列:手机回拨确认次数(int)
        /// </summary>
        public const string CallbackTimes = "CallbackTimes";

        /// <summary>
        /// 列:手机回拨确认人数(int)
        /// </summary>
        public const string CallbackNumber = "CallbackNumber";

        /// <summary>
        /// 列:点击抽奖次数(int)
        /// </summary>
        public const string DrawTimes = "DrawTimes";

        /// <summary>
        /// 列:点击抽奖人数(int)
        /// </summary>
        public const string DrawNumber = "DrawNumber";

        /// <summary>
        /// 列:领取卡券次数(int)
        /// </summary>
        public const string CardCouponTimes = "CardCouponTimes";

        /// <summary>
        /// 列:领取卡券人数(int)
        /// </summary>
        public const string CardCouponNumber = "CardCouponNumber";

        /// <summary>
        /// 列:提起视频(nvarchar(-1))
        /// </summary>
        public const string VideoPlayback = "VideoPlayback";

        /// <summary>
        /// 列:下单按钮点击次数(int)
        /// </summary>
        public const string OrderButtonTimes = "OrderButtonTimes";

        /// <summary>
        /// 列:下单按钮点击人数(int)
        /// </summary>
        public const string OrderButtonNumber = "OrderButtonNumber";

        /// <summary>
        /// 列:下单成功次数(int)
        /// </summary>
        public const string OrderSuccessfulTimes = "OrderSuccessfulTimes";

        /// <summary>
        /// 列:下单成功人数(int)
        /// </summary>
        public const string OrderSuccessfulNumber = "OrderSuccessfulNumber";

        /// <summary>
        /// 列:支付次数(int)
        /// </summary>
        public const string OrderPayTimes = "OrderPayTimes";

        /// <summary>
        /// 列:支付人数(int)
        /// </summary>
        public const string OrderPayNumber = "OrderPayNumber";

        /// <summary>
        /// 列:进入直播间次数(int)
        /// </summary>
        public const string EnterLiveRoomTimes = "EnterLiveRoomTimes";

        /// <summary>
        /// 列:进入直播间人数(int)
        /// </summary>
        public const string EnterLiveRoomNumber = "EnterLiveRoomNumber";

        /// <summary>
        /// 列:呼起微信次数(int)
        /// </summary>
        public const string CallWeChatTimes = "CallWeChatTimes";

        /// <summary>
        /// 列:呼起微信人数(int)
        /// </summary>
        public const string CallWeChatNumber = "CallWeChatNumber";

        /// <summary>
        /// 列:表单提交成功次数(int)
        /// </summary>
        public const string FormSuccessfulTimes = "FormSuccessfulTimes";

        /// <summary>
        /// 列:表单提交成功人数(int)
        /// </summary>
        public const string FormSuccessfulNumber = "FormSuccessfulNumber";

        /// <summary>
        /// 列:优惠券点击次数(int)
        /// </summary>
        public const string CouponTimes = "CouponTimes";

        /// <summary>
        /// 列:优惠券点击人数(int)
        /// </summary>
        public const string CouponNumber = "CouponNumber";

        /// <summary>
        /// 列:抽奖(线上)次数(int)
        /// </summary>
        public const string DrawsOnlineTimes = "DrawsOnlineTimes";

        /// <summary>
        /// 列:抽奖(线上)人数(int)
        /// </summary>
        public const string DrawsOnlineNumber = "DrawsOnlineNumber";

        /// <summary>
        /// 列:有效咨询次数(int)
        /// </summary>
        public const string EffectiveConsultTimes = "EffectiveConsultTimes";

        /// <summary>
        /// 列:有效咨询人数(int)
        /// </summary>
        public const string EffectiveConsultNumber = "EffectiveConsultNumber";

        /// <summary>
        /// 列:优质咨询次数(int)
        /// </summary>
        public const string HighQualityConsultTimes = "HighQualityConsultTimes";

        /// <summary>
        /// 列:优质咨询人数(int)
        /// </summary>
        public const string HighQualityConsultNumber = "HighQualityConsultNumber";

        /// <summary>
        /// 列:客服人工在线超一分钟次数(int)
        /// </summary>
        public const string CsOnlineTimes = "CsOnlineTimes";

        /// <summary>
        /// 列:客服人工在线超一分钟人数(int)
        /// </summary>
        public const string CsOnlinNumber = "CsOnlinNumber";

        /// <summary>
        /// 列:客户正常方位次数(int)
        /// </summary>
        public const string ConsultOnlineTimes = "ConsultOnlineTimes";

        /// <summary>
        /// 列:客户正常方位人数(int)
        /// </summary>
        public const string ConsultOnlineNumber = "ConsultOnlineNumber";

        /// <summary>
        /// 列:播放完成次数(int)
        /// </summary>
        public const string PlaybackCompletedTimes = "PlaybackCompletedTimes";

        /// <summary>
        /// 列:播放75%进度次数(int)
        /// </summary>
        public const string Playback75Times = "Playback75Times";

        /// <summary>
        /// 列:播放50%进度次数(int)
        /// </summary>
        public const string Playback50Times = "Playback50Times";

        /// <summary>
        /// 列:播放25%进度次数(int)
        /// </summary>
        public const string Playback25Times = "Playback25Times";

        /// <summary>
        /// 列:最后更新时间(datetime)
        /// </summary>
        public const string LastUpdateTime = "LastUpdateTime";

        /// <summary>
        /// 构造函数
        /// </summary>
        public CJiMuYuRpt()
        {
        }
    }
}
