using System;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_JiMuYuRpt 的积木鱼列(见 TableColumn.CJiMuYuRpt): the values that DJiMuYuRpt binds through SqlGet&lt;Column&gt;().
    /// </summary>
    public partial class JW_JiMuYuRpt
    {
        /// <summary>关键词ID</summary>
        public virtual Int64 KeywordID { get; set; }
        /// <summary>计划ID</summary>
        public virtual Int64 PlanID { get; set; }
        /// <summary>单元ID</summary>
        public virtual Int64 GroupID { get; set; }
        /// <summary>咨询次数</summary>
        public virtual Int32 ConsultTims { get; set; }
        /// <summary>咨询人数</summary>
        public virtual Int32 ConsultNumber { get; set; }
        /// <summary>点击拨号次数</summary>
        public virtual Int32 PhoneTimes { get; set; }
        /// <summary>点击拨号人数</summary>
        public virtual Int32 PhoneNumber { get; set; }
        /// <summary>点击表单次数</summary>
        public virtual Int32 FormTimes { get; set; }
        /// <summary>点击表单人数</summary>
        public virtual Int32 FormNumber { get; set; }
        /// <summary>表单提交次数</summary>
        public virtual Int32 SubmitTimes { get; set; }
        /// <summary>表单提交人数</summary>
        public virtual Int32 SubmitNumber { get; set; }
        /// <summary>下载资料次数</summary>
        public virtual Int32 DownloadTimes { get; set; }
        /// <summary>下载资料人数</summary>
        public virtual Int32 DownloadNumber { get; set; }
        /// <summary>预约评估次数</summary>
        public virtual Int32 EvaluationTimes { get; set; }
        /// <summary>预约评估人数</summary>
        public virtual Int32 EvaluationNumber { get; set; }
        /// <summary>复制微信号次数</summary>
        public virtual Int32 WeChatCopyTimes { get; set; }
        /// <summary>复制微信号人数</summary>
        public virtual Int32 WeChatCopyNumber { get; set; }
        /// <summary>手机回拨确认次数</summary>
        public virtual Int32 CallbackTimes { get; set; }
        /// <summary>手机回拨确认人数</summary>
        public virtual Int32 CallbackNumber { get; set; }
        /// <summary>点击抽奖次数</summary>
        public virtual Int32 DrawTimes { get; set; }
        /// <summary>点击抽奖人数</summary>
        public virtual Int32 DrawNumber { get; set; }
        /// <summary>领取卡券次数</summary>
        public virtual Int32 CardCouponTimes { get; set; }
        /// <summary>领取卡券人数</summary>
        public virtual Int32 CardCouponNumber { get; set; }
        /// <summary>提起视频</summary>
        public virtual String VideoPlayback { get; set; }
        /// <summary>下单按钮点击次数</summary>
        public virtual Int32 OrderButtonTimes { get; set; }
        /// <summary>下单按钮点击人数</summary>
        public virtual Int32 OrderButtonNumber { get; set; }
        /// <summary>下单成功次数</summary>
        public virtual Int32 OrderSuccessfulTimes { get; set; }
        /// <summary>下单成功人数</summary>
        public virtual Int32 OrderSuccessfulNumber { get; set; }
        /// <summary>支付次数</summary>
        public virtual Int32 OrderPayTimes { get; set; }
        /// <summary>支付人数</summary>
        public virtual Int32 OrderPayNumber { get; set; }
        /// <summary>进入直播间次数</summary>
        public virtual Int32 EnterLiveRoomTimes { get; set; }
        /// <summary>进入直播间人数</summary>
        public virtual Int32 EnterLiveRoomNumber { get; set; }
        /// <summary>呼起微信次数</summary>
        public virtual Int32 CallWeChatTimes { get; set; }
        /// <summary>呼起微信人数</summary>
        public virtual Int32 CallWeChatNumber { get; set; }
        /// <summary>表单提交成功次数</summary>
        public virtual Int32 FormSuccessfulTimes { get; set; }
        /// <summary>表单提交成功人数</summary>
        public virtual Int32 FormSuccessfulNumber { get; set; }
        /// <summary>优惠券点击次数</summary>
        public virtual Int32 CouponTimes { get; set; }
        /// <summary>优惠券点击人数</summary>
        public virtual Int32 CouponNumber { get; set; }
        /// <summary>抽奖(线上)次数</summary>
        public virtual Int32 DrawsOnlineTimes { get; set; }
        /// <summary>抽奖(线上)人数</summary>
        public virtual Int32 DrawsOnlineNumber { get; set; }
        /// <summary>有效咨询次数</summary>
        public virtual Int32 EffectiveConsultTimes { get; set; }
        /// <summary>有效咨询人数</summary>
        public virtual Int32 EffectiveConsultNumber { get; set; }
        /// <summary>优质咨询次数</summary>
        public virtual Int32 HighQualityConsultTimes { get; set; }
        /// <summary>优质咨询人数</summary>
        public virtual Int32 HighQualityConsultNumber { get; set; }
        /// <summary>客服人工在线超一分钟次数</summary>
        public virtual Int32 CsOnlineTimes { get; set; }
        /// <summary>客服人工在线超一分钟人数</summary>
        public virtual Int32 CsOnlinNumber { get; set; }
        /// <summary>客户正常方位次数</summary>
        public virtual Int32 ConsultOnlineTimes { get; set; }
        /// <summary>客户正常方位人数</summary>
        public virtual Int32 ConsultOnlineNumber { get; set; }
        /// <summary>播放完成次数</summary>
        public virtual Int32 PlaybackCompletedTimes { get; set; }
        /// <summary>播放75%进度次数</summary>
        public virtual Int32 Playback75Times { get; set; }
        /// <summary>播放50%进度次数</summary>
        public virtual Int32 Playback50Times { get; set; }
        /// <summary>播放25%进度次数</summary>
        public virtual Int32 Playback25Times { get; set; }

        public virtual Int64 SqlGetKeywordID()
        {
            return KeywordID;
        }

        public virtual Int64 SqlGetPlanID()
        {
            return PlanID;
        }

        public virtual Int64 SqlGetGroupID()
        {
            return GroupID;
        }

        public virtual Int32 SqlGetConsultTims()
        {
            return ConsultTims;
        }

        public virtual Int32 SqlGetConsultNumber()
        {
            return ConsultNumber;
        }

        public virtual Int32 SqlGetPhoneTimes()
        {
            return PhoneTimes;
        }

        public virtual Int32 SqlGetPhoneNumber()
        {
            return PhoneNumber;
        }

        public virtual Int32 SqlGetFormTimes()
        {
            return FormTimes;
        }

        public virtual Int32 SqlGetFormNumber()
        {
            return FormNumber;
        }

        public virtual Int32 SqlGetSubmitTimes()
        {
            return SubmitTimes;
        }

        public virtual Int32 SqlGetSubmitNumber()
        {
            return SubmitNumber;
        }

        public virtual Int32 SqlGetDownloadTimes()
        {
            return DownloadTimes;
        }

        public virtual Int32 SqlGetDownloadNumber()
        {
            return DownloadNumber;
        }

        public virtual Int32 SqlGetEvaluationTimes()
        {
            return EvaluationTimes;
        }

        public virtual Int32 SqlGetEvaluationNumber()
        {
            return EvaluationNumber;
        }

        public virtual Int32 SqlGetWeChatCopyTimes()
        {
            return WeChatCopyTimes;
        }

        public virtual Int32 SqlGetWeChatCopyNumber()
        {
            return WeChatCopyNumber;
        }

        public virtual Int32 SqlGetCallbackTimes()
        {
            return CallbackTimes;
        }

        public virtual Int32 SqlGetCallbackNumber()
        {
            return CallbackNumber;
        }

        public virtual Int32 SqlGetDrawTimes()
        {
            return DrawTimes;
        }

        public virtual Int32 SqlGetDrawNumber()
        {
            return DrawNumber;
        }

        public virtual Int32 SqlGetCardCouponTimes()
        {
            return CardCouponTimes;
        }

        public virtual Int32 SqlGetCardCouponNumber()
        {
            return CardCouponNumber;
        }

        public virtual String SqlGetVideoPlayback()
        {
            return VideoPlayback;
        }

        public virtual Int32 SqlGetOrderButtonTimes()
        {
            return OrderButtonTimes;
        }

        public virtual Int32 SqlGetOrderButtonNumber()
        {
            return OrderButtonNumber;
        }

        public virtual Int32 SqlGetOrderSuccessfulTimes()
        {
            return OrderSuccessfulTimes;
        }

        public virtual Int32 SqlGetOrderSuccessfulNumber()
        {
            return OrderSuccessfulNumber;
        }

        public virtual Int32 SqlGetOrderPayTimes()
        {
            return OrderPayTimes;
        }

        public virtual Int32 SqlGetOrderPayNumber()
        {
            return OrderPayNumber;
        }

        public virtual Int32 SqlGetEnterLiveRoomTimes()
        {
            return EnterLiveRoomTimes;
        }

        public virtual Int32 SqlGetEnterLiveRoomNumber()
        {
            return EnterLiveRoomNumber;
        }

        public virtual Int32 SqlGetCallWeChatTimes()
        {
            return CallWeChatTimes;
        }

        public virtual Int32 SqlGetCallWeChatNumber()
        {
            return CallWeChatNumber;
        }

        public virtual Int32 SqlGetFormSuccessfulTimes()
        {
            return FormSuccessfulTimes;
        }

        public virtual Int32 SqlGetFormSuccessfulNumber()
        {
            return FormSuccessfulNumber;
        }

        public virtual Int32 SqlGetCouponTimes()
        {
            return CouponTimes;
        }

        public virtual Int32 SqlGetCouponNumber()
        {
            return CouponNumber;
        }

        public virtual Int32 SqlGetDrawsOnlineTimes()
        {
            return DrawsOnlineTimes;
        }

        public virtual Int32 SqlGetDrawsOnlineNumber()
        {
            return DrawsOnlineNumber;
        }

        public virtual Int32 SqlGetEffectiveConsultTimes()
        {
            return EffectiveConsultTimes;
        }

        public virtual Int32 SqlGetEffectiveConsultNumber()
        {
            return EffectiveConsultNumber;
        }

        public virtual Int32 SqlGetHighQualityConsultTimes()
        {
            return HighQualityConsultTimes;
        }

        public virtual Int32 SqlGetHighQualityConsultNumber()
        {
            return HighQualityConsultNumber;
        }

        public virtual Int32 SqlGetCsOnlineTimes()
        {
            return CsOnlineTimes;
        }

        public virtual Int32 SqlGetCsOnlinNumber()
        {
            return CsOnlinNumber;
        }

        public virtual Int32 SqlGetConsultOnlineTimes()
        {
            return ConsultOnlineTimes;
        }

        public virtual Int32 SqlGetConsultOnlineNumber()
        {
            return ConsultOnlineNumber;
        }

        public virtual Int32 SqlGetPlaybackCompletedTimes()
        {
            return PlaybackCompletedTimes;
        }

        public virtual Int32 SqlGetPlayback75Times()
        {
            return Playback75Times;
        }

        public virtual Int32 SqlGetPlayback50Times()
        {
            return Playback50Times;
        }

        public virtual Int32 SqlGetPlayback25Times()
        {
            return Playback25Times;
        }

        public virtual void SqlSetKeywordID(object value)
        {
            KeywordID = Convert.ToInt64(value);
        }

        public virtual void SqlSetPlanID(object value)
        {
            PlanID = Convert.ToInt64(value);
        }

        public virtual void SqlSetGroupID(object value)
        {
            GroupID = Convert.ToInt64(value);
        }

        public virtual void SqlSetConsultTims(object value)
        {
            ConsultTims = Convert.ToInt32(value);
        }

        public virtual void SqlSetConsultNumber(object value)
        {
            ConsultNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetPhoneTimes(object value)
        {
            PhoneTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetPhoneNumber(object value)
        {
            PhoneNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetFormTimes(object value)
        {
            FormTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetFormNumber(object value)
        {
            FormNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetSubmitTimes(object value)
        {
            SubmitTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetSubmitNumber(object value)
        {
            SubmitNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetDownloadTimes(object value)
        {
            DownloadTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetDownloadNumber(object value)
        {
            DownloadNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetEvaluationTimes(object value)
        {
            EvaluationTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetEvaluationNumber(object value)
        {
            EvaluationNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetWeChatCopyTimes(object value)
        {
            WeChatCopyTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetWeChatCopyNumber(object value)
        {
            WeChatCopyNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetCallbackTimes(object value)
        {
            CallbackTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetCallbackNumber(object value)
        {
            CallbackNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetDrawTimes(object value)
        {
            DrawTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetDrawNumber(object value)
        {
            DrawNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetCardCouponTimes(object value)
        {
            CardCouponTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetCardCouponNumber(object value)
        {
            CardCouponNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetVideoPlayback(object value)
        {
            VideoPlayback = Convert.ToString(value);
        }

        public virtual void SqlSetOrderButtonTimes(object value)
        {
            OrderButtonTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetOrderButtonNumber(object value)
        {
            OrderButtonNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetOrderSuccessfulTimes(object value)
        {
            OrderSuccessfulTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetOrderSuccessfulNumber(object value)
        {
            OrderSuccessfulNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetOrderPayTimes(object value)
        {
            OrderPayTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetOrderPayNumber(object value)
        {
            OrderPayNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetEnterLiveRoomTimes(object value)
        {
            EnterLiveRoomTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetEnterLiveRoomNumber(object value)
        {
            EnterLiveRoomNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetCallWeChatTimes(object value)
        {
            CallWeChatTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetCallWeChatNumber(object value)
        {
            CallWeChatNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetFormSuccessfulTimes(object value)
        {
            FormSuccessfulTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetFormSuccessfulNumber(object value)
        {
            FormSuccessfulNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetCouponTimes(object value)
        {
            CouponTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetCouponNumber(object value)
        {
            CouponNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetDrawsOnlineTimes(object value)
        {
            DrawsOnlineTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetDrawsOnlineNumber(object value)
        {
            DrawsOnlineNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetEffectiveConsultTimes(object value)
        {
            EffectiveConsultTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetEffectiveConsultNumber(object value)
        {
            EffectiveConsultNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetHighQualityConsultTimes(object value)
        {
            HighQualityConsultTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetHighQualityConsultNumber(object value)
        {
            HighQualityConsultNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetCsOnlineTimes(object value)
        {
            CsOnlineTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetCsOnlinNumber(object value)
        {
            CsOnlinNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetConsultOnlineTimes(object value)
        {
            ConsultOnlineTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetConsultOnlineNumber(object value)
        {
            ConsultOnlineNumber = Convert.ToInt32(value);
        }

        public virtual void SqlSetPlaybackCompletedTimes(object value)
        {
            PlaybackCompletedTimes = Convert.ToInt32(value);
        }

        public virtual void SqlSetPlayback75Times(object value)
        {
            Playback75Times = Convert.ToInt32(value);
        }

        public virtual void SqlSetPlayback50Times(object value)
        {
            Playback50Times = Convert.ToInt32(value);
        }

        public virtual void SqlSetPlayback25Times(object value)
        {
            Playback25Times = Convert.ToInt32(value);
        }
    }
}
