using System.Runtime.CompilerServices;


namespace Editor.Domain.EditorDB.TableColumn
{
    /// <summary>
    /// 优选商品橱窗 字段
    /// </summary>
	public class CSeniorGoodsWindow
	{
        /// <summary>
        /// 业务ID
        /// </summary>
        public const string UUID = nameof(UUID);
        /// <summary>
        /// 平台ID
        /// </summary>
        public const string ID = nameof(ID);
        /// <summary>
        /// 计划UUID
        /// </summary>
        public const string PlanUUID = nameof(PlanUUID);
        /// <summary>
        /// 计划ID
        /// </summary>
        public const string PlanID = nameof(PlanID);
        /// <summary>
        /// 单元UUID
        /// </summary>
        public const string GroupUUID = nameof(GroupUUID);
        /// <summary>
        /// 单元ID
        /// </summary>
        public const string GroupID = nameof(GroupID);
        /// <summary>
        /// 冲突状态
        /// </summary>
        public const string ConflictsStatus = nameof(ConflictsStatus);
        /// <summary>
        /// 重复状态
        /// </summary>
        public const string RepeatStatus = nameof(RepeatStatus);
        /// <summary>
        /// 上线状态
        /// </summary>
        public const string OnlineStatus = nameof(OnlineStatus);
        /// <summary>
        /// 本地状态
        /// </summary>
        public const string LocalStatus = nameof(LocalStatus);
        /// <summary>
        /// 方案标识
        /// </summary>
        public const string Tag = nameof(Tag);
        /// <summary>
        /// 方案标识-备份
        /// </summary>
        public const string TagBak = nameof(TagBak);
        /// <summary>
        /// 主标题
        /// </summary>
        public const string Title = nameof(Title);
        /// <summary>
        /// 主标题-备份
        /// </summary>
        public const string TitleBak = nameof(TitleBak);
        /// <summary>
        /// 显示网址
        /// </summary>
        public const string ShowUrl = nameof(ShowUrl);
        /// <summary>
        /// 显示网址-备份
        /// </summary>
        public const string ShowUrlBak = nameof(ShowUrlBak);
        /// <summary>
        /// 目标网址
        /// </summary>
        public const string TargetUrl = nameof(TargetUrl);
        /// <summary>
        /// 目标网址-备份
        /// </summary>
        public const string TargetUrlBak = nameof(TargetUrlBak);
        /// <summary>
        /// 商品1标题
        /// </summary>
        public const string Goods1Title = nameof(Goods1Title);
        /// <summary>
        /// 商品1标题-备份
        /// </summary>
        public const string Goods1TitleBak = nameof(Goods1TitleBak);
        /// <summary>
        /// 商品1-文本
        /// </summary>
        public const string Goods1Text = nameof(Goods1Text);
        /// <summary>
        /// 商品1-文本-备份
        /// </summary>
        public const string Goods1TextBak = nameof(Goods1TextBak);
        /// <summary>
        /// 商品1点击URL
        /// </summary>
        public const string Goods1Url = nameof(Goods1Url);
        /// <summary>
        /// 商品1点击URL-备份
        /// </summary>
        public const string Goods1UrlBak = nameof(Goods1UrlBak);
        /// <summary>
        /// 商品2标题
        /// </summary>
        public const string Goods2Title = nameof(Goods2Title);
        /// <summary>
        /// 商品2标题-备份
        /// </summary>
        public const string Goods2TitleBak = nameof(Goods2TitleBak);
        /// <summary>
        /// 商品2-文本
        /// </summary>
        public const string Goods2Text = nameof(Goods2Text);
        /// <summary>
        /// 商品2-文本-备份
        /// </summary>
        public const string Goods2TextBak = nameof(Goods2TextBak);
        /// <summary>
        /// 商品2点击URL
        /// </summary>
        public const string Goods2Url = nameof(Goods2Url);
        /// <summary>
        /// 商品2点击URL-备份
        /// </summary>
        public const string Goods2UrlBak = nameof(Goods2UrlBak);
        /// <summary>
        /// 商品3标题
        /// </summary>
        public const string Goods3Title = nameof(Goods3Title);
        /// <summary>
        /// 商品3标题-备份
        /// </summary>
        public const string Goods3TitleBak = nameof(Goods3TitleBak);
        /// <summary>
        /// 商品3-文本
        /// </summary>
        public const string Goods3Text = nameof(Goods3Text);
        /// <summary>
        /// 商品3-文本-备份
        /// </summary>
        public const string Goods3TextBak = nameof(Goods3TextBak);
        /// <summary>
        /// 商品3点击URL
        /// </summary>
        public const string Goods3Url = nameof(Goods3Url);
        /// <summary>
        /// 商品3点击URL-备份
        /// </summary>
        public const string Goods3UrlBak = nameof(Goods3UrlBak);
        /// <summary>
        /// 商品4标题
        /// </summary>
        public const string Goods4Title = nameof(Goods4Title);
        /// <summary>
        /// 商品4标题-备份
        /// </summary>
        public const string Goods4TitleBak = nameof(Goods4TitleBak);
        /// <summary>
        /// 商品4-文本
        /// </summary>
        public const string Goods4Text = nameof(Goods4Text);
        /// <summary>
        /// 商品4-文本-备份
        /// </summary>
        public const string Goods4TextBak = nameof(Goods4TextBak);
        /// <summary>
        /// 商品4点击URL
        /// </summary>
        public const string Goods4Url = nameof(Goods4Url);
        /// <summary>
        /// 商品4点击URL-备份
        /// </summary>
        public const string Goods4UrlBak = nameof(Goods4UrlBak);
        /// <summary>
        /// 商品1图片
        /// </summary>
        public const string Goods1Pic = nameof(Goods1Pic);
        /// <summary>
        /// 商品1图片-备份
        /// </summary>
        public const string Goods1PicBak = nameof(Goods1PicBak);
        /// <summary>
        /// 商品2图片
        /// </summary>
        public const string Goods2Pic = nameof(Goods2Pic);
        /// <summary>
        /// 商品2图片-备份
        /// </summary>
        public const string Goods2PicBak = nameof(Goods2PicBak);
        /// <summary>
        /// 商品3图片
        /// </summary>
        public const string Goods3Pic = nameof(Goods3Pic);
        /// <summary>
        /// 商品3图片-备份
        /// </summary>
        public const string Goods3PicBak = nameof(Goods3PicBak);
        /// <summary>
        /// 商品4图片
        /// </summary>
        public const string Goods4Pic = nameof(Goods4Pic);
        /// <summary>
        /// 商品4图片-备份
        /// </summary>
        public const string Goods4PicBak = nameof(Goods4PicBak);
        /// <summary>
        /// 暂停
        /// </summary>
        public const string Pause = nameof(Pause);
        /// <summary>
        /// 暂停-备份
        /// </summary>
        public const string PauseBak = nameof(PauseBak);
        /// <summary>
        /// 重复
        /// </summary>
        public const string Repeat = nameof(Repeat);
        /// <summary>
        /// 重复-备份
        /// </summary>
        public const string RepeatBak = nameof(RepeatBak);
        /// <summary>
        /// 未通过原因
        /// </summary>
        public const string Reason = nameof(Reason);
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public const string LastUpdateTime = nameof(LastUpdateTime);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CSeniorGoodsWindow()
        {
        }
	}
}
