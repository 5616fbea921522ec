/*
 * Defines one enum of 524 search columns, numbered 0 to 523 with no gaps and grouped by the kind
 * of ad object they filter: plans, groups, keywords, ideas, sublinks, phones, images, and several
 * link, list and guide styles. Each member carries an AttachSearchColumnDataAttributes with four
 * arguments: a source name such as JW_Plan, a SearchColumnValueType, a column name and a Chinese
 * display label. The plan, group, keyword and idea regions all end with the same 55-member block
 * of conversion, custom and tracking report columns, in the same order. The attribute arguments
 * inside that block repeat from region to region, so only the enum value tells those members
 * apart.
 */
using System;

namespace Pro.Common
{
    /// <summary>
    /// Every member below has an explicit value, and together they run from 0 to 523 across
    /// thirteen #region blocks. Because the values are explicit, moving a member in the source
    /// leaves its number unchanged, but renumbering one changes what any stored or cast integer
    /// means. C# also compiles two members that share a value; the name returned for that value is
    /// then one of them with no fixed choice. Appending a new member as 524 keeps every existing
    /// number intact.
    /// </summary>
    public enum EAdSearchAll
    {
        #region Plan搜索 【推广计划】

        /// <summary>
        /// PPause has value 0, which is also default(EAdSearchAll), so a field of this type that
        /// was never assigned reads as the plan pause filter rather than as an empty choice. Like
        /// every Pause, Tag, OnlineStatus and MobileOnlineStatus member in the enum, its type is
        /// Discreted rather than String or Numeric.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Plan", SearchColumnValueType.Discreted, "Pause", "计划启用/暂停")]
        PPause = 0,

        /// <summary>
        /// The column name Tag recurs under JW_Group, JW_Keyword, JW_Idea, JW_Sublink, JW_Phone and
        /// JW_Image, so the column string alone never identifies a member. PTag (1) and GTag (68)
        /// differ only in their first argument, JW_Plan versus JW_Group. The label marks it as the
        /// plan's edit status.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Plan", SearchColumnValueType.Discreted, "Tag", "计划编辑状态")]
        PTag = 1,

        /// <summary>
        /// The plan name is matched through column Name on JW_Plan, and it is the only String
        /// member of the plan region. Other regions that filter by plan name read a PName column
        /// from their own source, for example KPName (141) on JW_Keyword and SPName (280) on
        /// JW_Sublink, so plan-name filtering is declared separately in each region.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Plan", SearchColumnValueType.String, "Name", "计划名称")]
        PName = 2,

        /// <summary>
        /// Budget exists only in the plan region, while groups and keywords carry a Price column
        /// instead (GPrice 70, KPrice 137). All three are Numeric, the same type used for report
        /// counts such as RClick, so the attribute does not separate money amounts from counts.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Plan", SearchColumnValueType.Numeric, "Budget", "计划预算")]
        PBudget = 3,

        /// <summary>
        /// The plan review status is Discreted, like the pause and tag members. Plans have a single
        /// OnlineStatus member, whereas keywords and ideas add a separate MobileOnlineStatus member
        /// beside it (136 and 217).
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Plan", SearchColumnValueType.Discreted, "OnlineStatus", "计划审核状态")]
        POnlineStatus = 4,

        /// <summary>
        /// PStartDate and PEndDate are the only members in the enum whose attribute carries
        /// SearchColumnValueType.Date. Values 5 and 6 are therefore the only ones that select a
        /// date column; no other region, including groups and keywords, has a date filter.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Plan", SearchColumnValueType.Date, "StartDate", "计划开始时间")]
        PStartDate = 5,

        /// <summary>
        /// Value 6 closes the plan's own JW_Plan columns. From 7 on, the first argument switches to
        /// report sources, and every member from here up to 66 reads a report figure such as cost
        /// or clicks rather than a column of the plan row.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Plan", SearchColumnValueType.Date, "EndDate", "计划结束时间")]
        PEndDate = 6,

        /// <summary>
        /// Members 7 to 11 read the JW_PlanRpt columns RCost, RClick, RImpression, RCpc and RCtr,
        /// in that order. The same five names recur in the same order for groups (72 to 76),
        /// keywords (145 to 149), ideas (218 to 222), sublinks (286 to 290) and phones (297 to
        /// 301), each under its own report source. A new per-level report column therefore has to
        /// be added to each of these runs separately.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PlanRpt", SearchColumnValueType.Numeric, "RCost", "消耗")]
        PCost = 7,

        /// <summary>
        /// Every column read from a source whose name ends in Rpt starts with R, as RClick does
        /// here. No column of a base source such as JW_Plan, JW_Group or JW_Keyword does, so the R
        /// prefix on the column string always goes with a report source in the first argument.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PlanRpt", SearchColumnValueType.Numeric, "RClick", "点击")]
        PClick = 8,

        /// <summary>
        /// The order Cost, Click, Impression, Cpc, Ctr is the same in all six report runs, so each
        /// figure sits at a fixed offset from its run's start. Impression is always start plus 2: 7
        /// + 2 = 9 here, and 286 + 2 = 288 for sublinks.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PlanRpt", SearchColumnValueType.Numeric, "RImpression", "展示")]
        PImpression = 9,

        /// <summary>
        /// Average click price is typed Numeric, just like the raw counts, so nothing in its
        /// attribute marks it as a figure derived from other columns rather than counted directly.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PlanRpt", SearchColumnValueType.Numeric, "RCpc", "点击均价")]
        PCpc = 10,

        /// <summary>
        /// Click rate closes the plan's own report run at 11. Like RCpc it is plain Numeric; the
        /// only value types used anywhere in the enum are Discreted, String, Numeric and Date, so
        /// there is no separate percentage type.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PlanRpt", SearchColumnValueType.Numeric, "RCtr", "点击率")]
        PCtr = 11,

        /// <summary>
        /// PConv opens the 55-member block that the plan, group, keyword and idea regions all end
        /// with: 2 JW_ConvRpt members, 15 JW_CustomRpt members and 38 JW_TrackingRpt members, in
        /// the same order every time. The attribute arguments inside the block are identical across
        /// regions, so PConv, GConv (77), KConv (150) and IConv (223) differ only by value. A
        /// member's counterpart keeps the same offset in every region: 12 + 54 = 66 is
        /// PRScanwxCost, and 223 + 54 = 277 is IRScanwxCost.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ConvRpt", SearchColumnValueType.Numeric, "RConv", "推广转化访客数")]
        PConv = 12,

        /// <summary>
        /// Visitor cost follows visitor count at the next value. JW_ConvRpt contributes only these
        /// two members per region, and the sublink, phone, image and later regions have no
        /// JW_ConvRpt member at all.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ConvRpt", SearchColumnValueType.Numeric, "RConvCost", "推广访客成本")]
        PConvCost = 13,

        /// <summary>
        /// The JW_CustomRpt run covers 14 to 28. It holds three count/cost pairs (effective
        /// conversations, acquired customers, messages), then three rates, then six reserved
        /// columns. Within each pair the cost member is the count plus one, so 14 pairs with 15, 16
        /// with 17, and 18 with 19.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RConversation", "推广有效对话")]
        PConversation = 14,

        /// <summary>
        /// Conversation cost pairs with 14. Like every cost member in the custom and tracking runs,
        /// its column name is the count's column name with Cost appended, RConversation becoming
        /// RConversationCost.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RConversationCost", "推广对话成本")]
        PConversationCost = 15,

        /// <summary>
        /// Acquired customers form the second custom pair, at 16 and 17. Their group, keyword and
        /// idea copies sit at 81, 154 and 227, each 4 past its region's Conv member: 12 + 4 = 16,
        /// and 77 + 4 = 81.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RCustomer", "推广获客")]
        PCustomer = 16,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RCustomerCost", "推广获客成本")]
        PCustomerCost = 17,

        /// <summary>
        /// Messages are the third and last custom count/cost pair, at 18 and 19. After them the
        /// custom run switches to members that have no cost partner.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RMessage", "推广留言")]
        PMessage = 18,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RMessageCost", "推广留言成本")]
        PMessageCost = 19,

        /// <summary>
        /// Itr, Car and Wsr (20 to 22) are rates, labelled initiation rate, customer acquisition
        /// rate and online sales rate. They break the count/cost pairing, so within this run the
        /// rule that a cost member sits at count plus one holds only for 14 to 19.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RItr", "发起率")]
        PItr = 20,

        /// <summary>
        /// Customer acquisition rate sits at the custom run's start plus 7: 14 + 7 = 21 for plans.
        /// The same offset gives GCar 86 from GConversation 79.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RCar", "获客率")]
        PCar = 21,

        /// <summary>
        /// Online sales rate at 22 is the last named custom figure. The six members after it use
        /// the generic column names RReserved1 to RReserved6.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RWsr", "网销率")]
        PWsr = 22,

        /// <summary>
        /// RReserved1 is labelled deep conversion count and RReserved2 invalid conversion count.
        /// Only RReserved3 to RReserved6 carry the custom conversion labels.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved1", "深度转化数")]
        PReserved1 = 23,

        /// <summary>
        /// Value 24 reads RReserved2 under JW_CustomRpt. The identical arguments appear again at
        /// 89, 162 and 235 in the group, keyword and idea regions.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved2", "无效转化数")]
        PReserved2 = 24,

        /// <summary>
        /// From RReserved3 onward the labels count custom conversions from 1, so the label number
        /// is the column suffix minus 2. RReserved3 is custom conversion 1 and RReserved6 is custom
        /// conversion 4.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved3", "自定义转化1")]
        PReserved3 = 25,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved4", "自定义转化2")]
        PReserved4 = 26,

        /// <summary>
        /// By the suffix-minus-2 rule, RReserved5 at 27 is custom conversion 5 − 2 = 3.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved5", "自定义转化3")]
        PReserved5 = 27,

        /// <summary>
        /// PReserved6 at 28 ends the JW_CustomRpt run. The tracking run starts at 29 = 14 + 15,
        /// matching the 15 custom members.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved6", "自定义转化4")]
        PReserved6 = 28,

        /// <summary>
        /// The JW_TrackingRpt run, 29 to 66, is 19 count/cost pairs in a fixed order. Pair k,
        /// counting from 1, has its count at 29 + 2(k − 1) and its cost one above. Form submit is
        /// pair 5, so its count is 29 + 8 = 37 and its cost 38. Member names in this run add an R
        /// after the region letter (PR, GR, KR, IR), which the custom run does not do.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RClickwx", "微信号点击复制")]
        PRClickwx = 29,

        /// <summary>
        /// The first four tracking pairs are WeChat actions: ID click-copy (29, 30), copy-button
        /// click (31, 32), ID long-press copy (33, 34) and open-button click (35, 36). Each cost
        /// column is the count column with Cost appended, here RClickwxCost.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RClickwxCost", "微信号点击复制成本")]
        PRClickwxCost = 30,

        /// <summary>
        /// Copy-button click is pair 2, with its count at 29 + 2 = 31. In the group region the same
        /// pair sits at 94 + 2 = 96.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RClickbtnwx", "微信复制按钮点击")]
        PRClickbtnwx = 31,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RClickbtnwxCost", "微信复制按钮点击成本")]
        PRClickbtnwxCost = 32,

        /// <summary>
        /// Long-press copy of the ID is pair 3, at 33 and 34. Its keyword counterpart is 167 + 4 =
        /// 171.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RCopywx", "微信号长按复制")]
        PRCopywx = 33,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RCopywxCost", "微信号长按复制成本")]
        PRCopywxCost = 34,

        /// <summary>
        /// Open-button click is pair 4, at 35. Pair 4 in the idea region lands at 240 + 6 = 246.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "ROpenwx", "微信打开按钮点击")]
        PROpenwx = 35,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "ROpenwxCost", "微信打开按钮点击成本")]
        PROpenwxCost = 36,

        /// <summary>
        /// Form submit, pair 5, is the first tracking figure not tied to WeChat. Its cost member 38
        /// is the count 37 plus one, as in every tracking pair.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RSubmit", "表单提交")]
        PRSubmit = 37,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RSubmitCost", "表单提交成本")]
        PRSubmitCost = 38,

        /// <summary>
        /// Phone calls are pair 6, at 39 and 40. This is a tracking count read from JW_TrackingRpt.
        /// It shares no source with the phone region at 291 to 301, whose members read JW_Phone and
        /// JW_PhoneRpt.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RPhone", "拨打电话")]
        PRPhone = 39,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RPhoneCost", "拨打电话成本")]
        PRPhoneCost = 40,

        /// <summary>
        /// Download is pair 7, with its count at 29 + 12 = 41 and its cost at 42.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RDownload", "下载")]
        PRDownload = 41,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RDownloadCost", "下载成本")]
        PRDownloadCost = 42,

        /// <summary>
        /// Register and login are pairs 8 and 9, covering 43 to 46, and both keep the
        /// count-then-cost layout.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RRegister", "注册")]
        PRRegister = 43,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RRegisterCost", "注册成本")]
        PRRegisterCost = 44,

        /// <summary>
        /// Login, pair 9, has its count at 29 + 16 = 45.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RLogin", "登录")]
        PRLogin = 45,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RLoginCost", "登录成本")]
        PRLoginCost = 46,

        /// <summary>
        /// Consulting is pair 10, at 29 + 18 = 47.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RConsulting", "咨询")]
        PRConsulting = 47,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RConsultingCost", "咨询成本")]
        PRConsultingCost = 48,

        /// <summary>
        /// Add to cart, place order and purchase are pairs 11 to 13, covering 49 to 54, and they
        /// appear in this order in every region that has the block.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RCart", "加入购物车")]
        PRCart = 49,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RCartCost", "加入购物车成本")]
        PRCartCost = 50,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "ROrder", "下单")]
        PROrder = 51,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "ROrderCost", "下单成本")]
        PROrderCost = 52,

        /// <summary>
        /// Purchase, pair 13, sits at 53. In the idea region the same pair is at 240 + 24 = 264.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RPayment", "购买")]
        PRPayment = 53,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RPaymentCost", "购买成本")]
        PRPaymentCost = 54,

        /// <summary>
        /// Sign-up and activity are pairs 14 and 15, covering 55 to 58.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RSignup", "报名")]
        PRSignup = 55,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RSignupCost", "报名成本")]
        PRSignupCost = 56,

        /// <summary>
        /// Activity, pair 15, has its count at 29 + 28 = 57 and its cost at 58.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RActivity", "活动")]
        PRActivity = 57,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RActivityCost", "活动成本")]
        PRActivityCost = 58,

        /// <summary>
        /// RTconv1 to RTconv3 (59 to 64) are labelled customer-defined 1 to 3. They are separate
        /// from the JW_CustomRpt columns RReserved3 to RReserved6, which carry the custom
        /// conversion 1 to 4 labels and come from a different source.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv1", "客户自定义1")]
        PRTconv1 = 59,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv1Cost", "客户自定义1成本")]
        PRTconv1Cost = 60,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv2", "客户自定义2")]
        PRTconv2 = 61,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv2Cost", "客户自定义2成本")]
        PRTconv2Cost = 62,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv3", "客户自定义3")]
        PRTconv3 = 63,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv3Cost", "客户自定义3成本")]
        PRTconv3Cost = 64,

        /// <summary>
        /// Scan code is pair 19, the last, with its count at 29 + 36 = 65.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RScanwx", "扫码")]
        PRScanwx = 65,

        /// <summary>
        /// PRScanwxCost at 66 ends the plan region, which therefore spans 67 values, 0 to 66. That
        /// count is why the group region starts at 67.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RScanwxCost", "扫码成本")]
        PRScanwxCost = 66,


        #endregion
        #region Group搜索【推广组】

        /// <summary>
        /// The group region, 67 to 131, holds 65 members: five JW_Group base members, five
        /// JW_GroupRpt report members and the shared 55-member block. It is two members smaller
        /// than the plan region because groups have Price where plans have Budget, and no start or
        /// end date.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Group", SearchColumnValueType.Discreted, "Pause", "组启用/暂停")]
        GPause = 67,

        /// <summary>
        /// Group edit status at 68 uses the same column Tag as PTag. Only the first argument,
        /// JW_Group, separates the two attributes.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Group", SearchColumnValueType.Discreted, "Tag", "组编辑状态")]
        GTag = 68,

        /// <summary>
        /// The group name is read from column Name on JW_Group, just as PName reads Name on
        /// JW_Plan. The keyword, idea, sublink, phone and image regions, and every region after
        /// them, instead read a GName column from their own source.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Group", SearchColumnValueType.String, "Name", "组名称")]
        GName = 69,

        /// <summary>
        /// GPrice at 70 is the group bid, typed Numeric. Keywords carry their own Price under
        /// JW_Keyword at 137.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Group", SearchColumnValueType.Numeric, "Price", "组出价")]
        GPrice = 70,

        /// <summary>
        /// Group review status at 71 is the last JW_Group member. Like plans, groups have no mobile
        /// review status member.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Group", SearchColumnValueType.Discreted, "OnlineStatus", "组审核状态")]
        GOnlineStatus = 71,

        /// <summary>
        /// GCost starts the group report run, 72 to 76, on JW_GroupRpt. Each group report member is
        /// 65 above its plan counterpart: the group region begins 67 after the plan region but has
        /// two fewer base members, and 67 − 2 = 65.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_GroupRpt", SearchColumnValueType.Numeric, "RCost", "消耗")]
        GCost = 72,

        [AttachSearchColumnDataAttributes("JW_GroupRpt", SearchColumnValueType.Numeric, "RClick", "点击")]
        GClick = 73,

        [AttachSearchColumnDataAttributes("JW_GroupRpt", SearchColumnValueType.Numeric, "RImpression", "展示")]
        GImpression = 74,

        [AttachSearchColumnDataAttributes("JW_GroupRpt", SearchColumnValueType.Numeric, "RCpc", "点击均价")]
        GCpc = 75,

        /// <summary>
        /// Group click rate at 76 closes the JW_GroupRpt run. From here the group members repeat
        /// the plan's 55-member block at a fixed distance of 65, so GConv is 12 + 65 = 77.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_GroupRpt", SearchColumnValueType.Numeric, "RCtr", "点击率")]
        GCtr = 76,

        /// <summary>
        /// GConv has exactly the same attribute arguments as PConv. Going from attribute arguments
        /// back to a member therefore gives four candidates (12, 77, 150, 223); only the member
        /// value carries the level.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ConvRpt", SearchColumnValueType.Numeric, "RConv", "推广转化访客数")]
        GConv = 77,

        /// <summary>
        /// GConvCost at 78 = PConvCost 13 + 65.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ConvRpt", SearchColumnValueType.Numeric, "RConvCost", "推广访客成本")]
        GConvCost = 78,

        /// <summary>
        /// The group custom run covers 79 to 93, with its 15 members in the same order as 14 to 28.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RConversation", "推广有效对话")]
        GConversation = 79,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RConversationCost", "推广对话成本")]
        GConversationCost = 80,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RCustomer", "推广获客")]
        GCustomer = 81,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RCustomerCost", "推广获客成本")]
        GCustomerCost = 82,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RMessage", "推广留言")]
        GMessage = 83,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RMessageCost", "推广留言成本")]
        GMessageCost = 84,

        /// <summary>
        /// Group initiation rate is at 85 = 79 + 6, the same offset from the run's start as PItr,
        /// where 20 = 14 + 6.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RItr", "发起率")]
        GItr = 85,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RCar", "获客率")]
        GCar = 86,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RWsr", "网销率")]
        GWsr = 87,

        /// <summary>
        /// Group deep conversion count at 88 and invalid conversion count at 89 come before the
        /// four custom conversions at 90 to 93.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved1", "深度转化数")]
        GReserved1 = 88,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved2", "无效转化数")]
        GReserved2 = 89,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved3", "自定义转化1")]
        GReserved3 = 90,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved4", "自定义转化2")]
        GReserved4 = 91,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved5", "自定义转化3")]
        GReserved5 = 92,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved6", "自定义转化4")]
        GReserved6 = 93,

        /// <summary>
        /// The group tracking run starts at 94 = 79 + 15 and ends at 131, with 19 pairs as in the
        /// plan region. Pair k's count is at 94 + 2(k − 1).
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RClickwx", "微信号点击复制")]
        GRClickwx = 94,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RClickwxCost", "微信号点击复制成本")]
        GRClickwxCost = 95,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RClickbtnwx", "微信复制按钮点击")]
        GRClickbtnwx = 96,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RClickbtnwxCost", "微信复制按钮点击成本")]
        GRClickbtnwxCost = 97,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RCopywx", "微信号长按复制")]
        GRCopywx = 98,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RCopywxCost", "微信号长按复制成本")]
        GRCopywxCost = 99,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "ROpenwx", "微信打开按钮点击")]
        GROpenwx = 100,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "ROpenwxCost", "微信打开按钮点击成本")]
        GROpenwxCost = 101,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RSubmit", "表单提交")]
        GRSubmit = 102,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RSubmitCost", "表单提交成本")]
        GRSubmitCost = 103,

        /// <summary>
        /// Phone-call tracking, pair 6, falls at 94 + 10 = 104 for groups.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RPhone", "拨打电话")]
        GRPhone = 104,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RPhoneCost", "拨打电话成本")]
        GRPhoneCost = 105,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RDownload", "下载")]
        GRDownload = 106,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RDownloadCost", "下载成本")]
        GRDownloadCost = 107,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RRegister", "注册")]
        GRRegister = 108,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RRegisterCost", "注册成本")]
        GRRegisterCost = 109,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RLogin", "登录")]
        GRLogin = 110,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RLoginCost", "登录成本")]
        GRLoginCost = 111,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RConsulting", "咨询")]
        GRConsulting = 112,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RConsultingCost", "咨询成本")]
        GRConsultingCost = 113,

        /// <summary>
        /// Add to cart is pair 11, at 94 + 20 = 114, with its cost at 115.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RCart", "加入购物车")]
        GRCart = 114,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RCartCost", "加入购物车成本")]
        GRCartCost = 115,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "ROrder", "下单")]
        GROrder = 116,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "ROrderCost", "下单成本")]
        GROrderCost = 117,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RPayment", "购买")]
        GRPayment = 118,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RPaymentCost", "购买成本")]
        GRPaymentCost = 119,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RSignup", "报名")]
        GRSignup = 120,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RSignupCost", "报名成本")]
        GRSignupCost = 121,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RActivity", "活动")]
        GRActivity = 122,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RActivityCost", "活动成本")]
        GRActivityCost = 123,

        /// <summary>
        /// Group customer-defined 1 to 3 occupy 124 to 129 as pairs 16 to 18; pair 16 gives 94 + 30
        /// = 124.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv1", "客户自定义1")]
        GRTconv1 = 124,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv1Cost", "客户自定义1成本")]
        GRTconv1Cost = 125,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv2", "客户自定义2")]
        GRTconv2 = 126,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv2Cost", "客户自定义2成本")]
        GRTconv2Cost = 127,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv3", "客户自定义3")]
        GRTconv3 = 128,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv3Cost", "客户自定义3成本")]
        GRTconv3Cost = 129,

        /// <summary>
        /// Scan code, pair 19, is at 94 + 36 = 130.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RScanwx", "扫码")]
        GRScanwx = 130,

        /// <summary>
        /// GRScanwxCost at 131 ends the group region: 131 − 67 + 1 = 65 members. The keyword region
        /// starts at 132.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RScanwxCost", "扫码成本")]
        GRScanwxCost = 131,

        #endregion
        #region KeyWord搜索

        /// <summary>
        /// The keyword region, 132 to 204, holds 73 members: eleven JW_Keyword base members, seven
        /// JW_KeywordRpt members and the shared 55-member block. It ties with the idea region, also
        /// 73 members, as the largest region in the enum.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.Discreted, "Pause", "关键词启用/暂停")]
        KPause = 132,

        /// <summary>
        /// Keyword edit status is at 133, and Tag is Discreted here as in every other region that
        /// has it.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.Discreted, "Tag", "关键词编辑状态")]
        KTag = 133,

        /// <summary>
        /// The keyword text is read from column Word rather than Name. KKeyword is the only member
        /// whose column is Word.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.String, "Word", "关键词名称")]
        KKeyword = 134,

        /// <summary>
        /// KOnlineStatus and KMobileOnlineStatus (135, 136) are separate Discreted members, so the
        /// review status and the mobile review status are filtered through different columns. Plans
        /// and groups have only the first kind.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.Discreted, "OnlineStatus", "关键词审核状态")]
        KOnlineStatus = 135,

        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.Discreted, "MobileOnlineStatus", "关键词移动审核状态")]
        KMobileOnlineStatus = 136,

        /// <summary>
        /// The keyword bid at 137 is Numeric on JW_Keyword. It is independent of GPrice at 70,
        /// which reads the group's own Price column.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.Numeric, "Price", "关键词出价")]
        KPrice = 137,

        /// <summary>
        /// Keyword URLs are Strings: VisitUrl at 138 and MobileVisitUrl at 139. The idea region has
        /// the same two column names under JW_Idea at 212 and 213, plus ShowUrl and MobileShowUrl,
        /// which keywords do not have.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.String, "VisitUrl", "关键词访问URL")]
        KUrl = 138,

        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.String, "MobileVisitUrl", "关键词移动访问URL")]
        KMobileUrl = 139,

        /// <summary>
        /// Match type at 140 is the keyword region's only Discreted member apart from pause, tag
        /// and the two review statuses. The MatchType column appears in no other region.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.Discreted, "MatchType", "关键词匹配方式")]
        KMathType = 140,

        /// <summary>
        /// KPName and KGName (141, 142) read PName and GName columns stored under JW_Keyword
        /// itself. Filtering keywords by plan or group name therefore does not go through the
        /// JW_Plan or JW_Group members 2 and 69.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.String, "PName", "推广计划名称")]
        KPName = 141,

        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.String, "GName", "推广组名称")]
        KGName = 142,


        /// <summary>
        /// Average position (143) and mobile average position (144) come first in the keyword
        /// report run and exist in no other region. They push KCost to 145, so the keyword run is
        /// 143 to 149, seven members instead of five.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_KeywordRpt", SearchColumnValueType.Numeric, "RAvgPosition", "PC平均排名")]
        KAvgPosition = 143,

        [AttachSearchColumnDataAttributes("JW_KeywordRpt", SearchColumnValueType.Numeric, "RMobileAvgPosition", "移动平均排名")]
        KMobileAvgPosition = 144,

        /// <summary>
        /// KCost is at 145 = 143 + 2. The usual Cost, Click, Impression, Cpc, Ctr order continues
        /// from here to 149.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_KeywordRpt", SearchColumnValueType.Numeric, "RCost", "消耗")]
        KCost = 145,

        [AttachSearchColumnDataAttributes("JW_KeywordRpt", SearchColumnValueType.Numeric, "RClick", "点击")]
        KClick = 146,

        [AttachSearchColumnDataAttributes("JW_KeywordRpt", SearchColumnValueType.Numeric, "RImpression", "展示")]
        KImpression = 147,

        [AttachSearchColumnDataAttributes("JW_KeywordRpt", SearchColumnValueType.Numeric, "RCpc", "点击均价")]
        KCpc = 148,

        /// <summary>
        /// Keyword click rate at 149 ends the JW_KeywordRpt run, and the shared block starts at
        /// 150.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_KeywordRpt", SearchColumnValueType.Numeric, "RCtr", "点击率")]
        KCtr = 149,

        /// <summary>
        /// KConv at 150 = 132 + 11 + 7, the region's start plus its base and report member counts.
        /// The same sum gives 0 + 7 + 5 = 12 for plans and 67 + 5 + 5 = 77 for groups.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ConvRpt", SearchColumnValueType.Numeric, "RConv", "推广转化访客数")]
        KConv = 150,

        [AttachSearchColumnDataAttributes("JW_ConvRpt", SearchColumnValueType.Numeric, "RConvCost", "推广访客成本")]
        KConvCost = 151,

        /// <summary>
        /// The keyword custom run covers 152 to 166 and starts with the conversation pair.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RConversation", "推广有效对话")]
        KConversation = 152,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RConversationCost", "推广对话成本")]
        KConversationCost = 153,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RCustomer", "推广获客")]
        KCustomer = 154,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RCustomerCost", "推广获客成本")]
        KCustomerCost = 155,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RMessage", "推广留言")]
        KMessage = 156,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RMessageCost", "推广留言成本")]
        KMessageCost = 157,

        /// <summary>
        /// Keyword initiation rate is at 158 = 152 + 6.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RItr", "发起率")]
        KItr = 158,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RCar", "获客率")]
        KCar = 159,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RWsr", "网销率")]
        KWsr = 160,

        /// <summary>
        /// The keyword reserved columns 161 to 166 keep the rule that RReserved3 onward carries the
        /// custom conversion labels from 1 up.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved1", "深度转化数")]
        KReserved1 = 161,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved2", "无效转化数")]
        KReserved2 = 162,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved3", "自定义转化1")]
        KReserved3 = 163,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved4", "自定义转化2")]
        KReserved4 = 164,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved5", "自定义转化3")]
        KReserved5 = 165,

        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved6", "自定义转化4")]
        KReserved6 = 166,

        /// <summary>
        /// The keyword tracking run covers 167 to 204, with pair k at 167 + 2(k − 1). For example,
        /// pair 10, consulting, is at 185.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RClickwx", "微信号点击复制")]
        KRClickwx = 167,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RClickwxCost", "微信号点击复制成本")]
        KRClickwxCost = 168,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RClickbtnwx", "微信复制按钮点击")]
        KRClickbtnwx = 169,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RClickbtnwxCost", "微信复制按钮点击成本")]
        KRClickbtnwxCost = 170,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RCopywx", "微信号长按复制")]
        KRCopywx = 171,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RCopywxCost", "微信号长按复制成本")]
        KRCopywxCost = 172,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "ROpenwx", "微信打开按钮点击")]
        KROpenwx = 173,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "ROpenwxCost", "微信打开按钮点击成本")]
        KROpenwxCost = 174,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RSubmit", "表单提交")]
        KRSubmit = 175,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RSubmitCost", "表单提交成本")]
        KRSubmitCost = 176,

        /// <summary>
        /// Keyword phone-call tracking at 177 = 167 + 10 reads JW_TrackingRpt, not the phone
        /// region's JW_Phone source.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RPhone", "拨打电话")]
        KRPhone = 177,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RPhoneCost", "拨打电话成本")]
        KRPhoneCost = 178,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RDownload", "下载")]
        KRDownload = 179,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RDownloadCost", "下载成本")]
        KRDownloadCost = 180,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RRegister", "注册")]
        KRRegister = 181,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RRegisterCost", "注册成本")]
        KRRegisterCost = 182,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RLogin", "登录")]
        KRLogin = 183,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RLoginCost", "登录成本")]
        KRLoginCost = 184,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RConsulting", "咨询")]
        KRConsulting = 185,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RConsultingCost", "咨询成本")]
        KRConsultingCost = 186,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RCart", "加入购物车")]
        KRCart = 187,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RCartCost", "加入购物车成本")]
        KRCartCost = 188,

        /// <summary>
        /// Place order, pair 12, is at 167 + 22 = 189.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "ROrder", "下单")]
        KROrder = 189,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "ROrderCost", "下单成本")]
        KROrderCost = 190,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RPayment", "购买")]
        KRPayment = 191,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RPaymentCost", "购买成本")]
        KRPaymentCost = 192,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RSignup", "报名")]
        KRSignup = 193,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RSignupCost", "报名成本")]
        KRSignupCost = 194,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RActivity", "活动")]
        KRActivity = 195,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RActivityCost", "活动成本")]
        KRActivityCost = 196,

        /// <summary>
        /// Keyword customer-defined 1 is at 197 = 167 + 30.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv1", "客户自定义1")]
        KRTconv1 = 197,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv1Cost", "客户自定义1成本")]
        KRTconv1Cost = 198,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv2", "客户自定义2")]
        KRTconv2 = 199,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv2Cost", "客户自定义2成本")]
        KRTconv2Cost = 200,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv3", "客户自定义3")]
        KRTconv3 = 201,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv3Cost", "客户自定义3成本")]
        KRTconv3Cost = 202,

        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RScanwx", "扫码")]
        KRScanwx = 203,

        /// <summary>
        /// KRScanwxCost at 204 ends the keyword region. The idea region that follows starts at 205,
        /// and unlike the three regions before it, its members carry summary comments that repeat
        /// their labels.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RScanwxCost", "扫码成本")]
        KRScanwxCost = 204,


        #endregion
        #region 【创意】

        /// <summary> 创意启用/暂停</summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.Discreted, "Pause", "创意启用/暂停")]
        IPause = 205,

        /// <summary> 创意编辑状态</summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.Discreted, "Tag", "创意编辑状态")]
        ITag = 206,

        /// <summary> 推广计划名称</summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "PName", "推广计划名称")]
        IPName = 207,

        /// <summary> 推广组名称</summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "GName", "推广组名称")]
        IGName = 208,

        /// <summary> 创意标题</summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "Title", "创意标题")]
        ITitle = 209,

        /// <summary> 创意描述1</summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "Desc1", "创意描述1")]
        IDescription1 = 210,

        /// <summary> 创意描述2</summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "Desc2", "创意描述2")]
        IDescription2 = 211,

        /// <summary> 创意访问URL</summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "VisitUrl", "创意访问URL")]
        IVisitUrl = 212,

        /// <summary> 创意移动访问URL</summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "MobileVisitUrl", "创意移动访问URL")]
        IMobileVisitUrl = 213,

        /// <summary> 创意显示URL</summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "ShowUrl", "创意显示URL")]
        IShowUrl = 214,

        /// <summary> 创意移动显示URL</summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "MobileShowUrl", "创意移动显示URL")]
        IMobileShowUrl = 215,

        /// <summary> 创意审核状态</summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.Discreted, "OnlineStatus", "创意审核状态")]
        IOnlineStatus = 216,

        /// <summary> 创意移动审核状态</summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.Discreted, "MobileOnlineStatus", "创意移动审核状态")]
        IMobileOnlineStatus = 217,

        /// <summary> 【创意】消耗</summary>
        [AttachSearchColumnDataAttributes("JW_IdeaRpt", SearchColumnValueType.Numeric, "RCost", "消耗")]
        ICost = 218,

        /// <summary> 【创意】点击</summary>
        [AttachSearchColumnDataAttributes("JW_IdeaRpt", SearchColumnValueType.Numeric, "RClick", "点击")]
        IClick = 219,

        /// <summary> 【创意】展示</summary>
        [AttachSearchColumnDataAttributes("JW_IdeaRpt", SearchColumnValueType.Numeric, "RImpression", "展示")]
        IImpression = 220,

        /// <summary> 【创意】点击均价</summary>
        [AttachSearchColumnDataAttributes("JW_IdeaRpt", SearchColumnValueType.Numeric, "RCpc", "点击均价")]
        ICpc = 221,

        /// <summary> 【创意】点击率</summary>
        [AttachSearchColumnDataAttributes("JW_IdeaRpt", SearchColumnValueType.Numeric, "RCtr", "点击率")]
        ICtr = 222,

        /// <summary> 【创意】推广转化访客数</summary>
        [AttachSearchColumnDataAttributes("JW_ConvRpt", SearchColumnValueType.Numeric, "RConv", "推广转化访客数")]
        IConv = 223,

        /// <summary> 【创意】推广访客成本</summary>
        [AttachSearchColumnDataAttributes("JW_ConvRpt", SearchColumnValueType.Numeric, "RConvCost", "推广访客成本")]
        IConvCost = 224,

        /// <summary> 【创意】推广有效对话</summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RConversation", "推广有效对话")]
        IConversation = 225,

        /// <summary> 【创意】推广对话成本</summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RConversationCost", "推广对话成本")]
        IConversationCost = 226,

        /// <summary> 【创意】推广获客</summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RCustomer", "推广获客")]
        ICustomer = 227,

        /// <summary> 【创意】推广获客成本</summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RCustomerCost", "推广获客成本")]
        ICustomerCost = 228,

        /// <summary> 【创意】推广留言</summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RMessage", "推广留言")]
        IMessage = 229,

        /// <summary> 【创意】推广留言成本</summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RMessageCost", "推广留言成本")]
        IMessageCost = 230,

        /// <summary> 【创意】发起率</summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RItr", "发起率")]
        IItr = 231,

        /// <summary> 【创意】获客率</summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RCar", "获客率")]
        ICar = 232,

        /// <summary> 【创意】网销率</summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RWsr", "网销率")]
        IWsr = 233,

        /// <summary> 【创意】深度转化数</summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved1", "深度转化数")]
        IReserved1 = 234,

        /// <summary> 【创意】无效转化数</summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved2", "无效转化数")]
        IReserved2 = 235,

        /// <summary> 【创意】自定义转化1</summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved3", "自定义转化1")]
        IReserved3 = 236,

        /// <summary> 【创意】自定义转化2</summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved4", "自定义转化2")]
        IReserved4 = 237,

        /// <summary> 【创意】自定义转化3</summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved5", "自定义转化3")]
        IReserved5 = 238,

        /// <summary> 【创意】自定义转化4</summary>
        [AttachSearchColumnDataAttributes("JW_CustomRpt", SearchColumnValueType.Numeric, "RReserved6", "自定义转化4")]
        IReserved6 = 239,

        /// <summary> 【创意】微信号点击复制</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RClickwx", "微信号点击复制")]
        IRClickwx = 240,

        /// <summary> 【创意】微信号点击复制成本</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RClickwxCost", "微信号点击复制成本")]
        IRClickwxCost = 241,

        /// <summary> 【创意】微信复制按钮点击</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RClickbtnwx", "微信复制按钮点击")]
        IRClickbtnwx = 242,

        /// <summary> 【创意】微信复制按钮点击成本</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RClickbtnwxCost", "微信复制按钮点击成本")]
        IRClickbtnwxCost = 243,

        /// <summary> 【创意】微信号长按复制</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RCopywx", "微信号长按复制")]
        IRCopywx = 244,

        /// <summary> 【创意】微信号长按复制成本</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RCopywxCost", "微信号长按复制成本")]
        IRCopywxCost = 245,

        /// <summary> 【创意】微信打开按钮点击</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "ROpenwx", "微信打开按钮点击")]
        IROpenwx = 246,

        /// <summary> 【创意】微信打开按钮点击成本</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "ROpenwxCost", "微信打开按钮点击成本")]
        IROpenwxCost = 247,

        /// <summary> 【创意】表单提交</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RSubmit", "表单提交")]
        IRSubmit = 248,

        /// <summary> 【创意】表单提交成本</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RSubmitCost", "表单提交成本")]
        IRSubmitCost = 249,

        /// <summary> 【创意】拨打电话</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RPhone", "拨打电话")]
        IRPhone = 250,

        /// <summary> 【创意】拨打电话成本</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RPhoneCost", "拨打电话成本")]
        IRPhoneCost = 251,

        /// <summary> 【创意】下载</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RDownload", "下载")]
        IRDownload = 252,

        /// <summary> 【创意】下载成本</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RDownloadCost", "下载成本")]
        IRDownloadCost = 253,

        /// <summary> 【创意】注册</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RRegister", "注册")]
        IRRegister = 254,

        /// <summary> 【创意】注册成本</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RRegisterCost", "注册成本")]
        IRRegisterCost = 255,

        /// <summary> 【创意】登录</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RLogin", "登录")]
        IRLogin = 256,

        /// <summary> 【创意】登录成本</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RLoginCost", "登录成本")]
        IRLoginCost = 257,

        /// <summary> 【创意】咨询</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RConsulting", "咨询")]
        IRConsulting = 258,

        /// <summary> 【创意】咨询成本</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RConsultingCost", "咨询成本")]
        IRConsultingCost = 259,

        /// <summary> 【创意】加入购物车</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RCart", "加入购物车")]
        IRCart = 260,

        /// <summary> 【创意】加入购物车成本</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RCartCost", "加入购物车成本")]
        IRCartCost = 261,

        /// <summary> 【创意】下单</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "ROrder", "下单")]
        IROrder = 262,

        /// <summary> 【创意】下单成本</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "ROrderCost", "下单成本")]
        IROrderCost = 263,

        /// <summary> 【创意】购买</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RPayment", "购买")]
        IRPayment = 264,

        /// <summary> 【创意】购买成本</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RPaymentCost", "购买成本")]
        IRPaymentCost = 265,

        /// <summary> 【创意】报名</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RSignup", "报名")]
        IRSignup = 266,

        /// <summary> 【创意】报名成本</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RSignupCost", "报名成本")]
        IRSignupCost = 267,

        /// <summary> 【创意】活动</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RActivity", "活动")]
        IRActivity = 268,

        /// <summary> 【创意】活动成本</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RActivityCost", "活动成本")]
        IRActivityCost = 269,

        /// <summary> 【创意】客户自定义1</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv1", "客户自定义1")]
        IRTconv1 = 270,

        /// <summary> 【创意】客户自定义1成本</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv1Cost", "客户自定义1成本")]
        IRTconv1Cost = 271,

        /// <summary> 【创意】客户自定义2</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv2", "客户自定义2")]
        IRTconv2 = 272,

        /// <summary> 【创意】客户自定义2成本</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv2Cost", "客户自定义2成本")]
        IRTconv2Cost = 273,

        /// <summary> 【创意】客户自定义3</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv3", "客户自定义3")]
        IRTconv3 = 274,

        /// <summary> 【创意】客户自定义3成本</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RTconv3Cost", "客户自定义3成本")]
        IRTconv3Cost = 275,

        /// <summary> 【创意】扫码</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RScanwx", "扫码")]
        IRScanwx = 276,

        /// <summary> 【创意】扫码成本</summary>
        [AttachSearchColumnDataAttributes("JW_TrackingRpt", SearchColumnValueType.Numeric, "RScanwxCost", "扫码成本")]
        IRScanwxCost = 277,
        #endregion
        #region【子链】搜索

        /// <summary>
        /// The sublink region, 278 to 290, has 13 members: eight JW_Sublink base members and five
        /// JW_SublinkRpt figures. It begins with DeviceType, a Discreted column that only the
        /// sublink and image regions have. It has none of the conversion, custom or tracking
        /// members of the four regions before it.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.Discreted, "DeviceType", "子链投放设备")]
        SDeviceType = 278,

        /// <summary>
        /// Here Pause is the second member rather than the first, and Tag comes after the plan and
        /// group names. The regions therefore do not share one internal order for their status
        /// members, and the fixed values are what identify each member.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.Discreted, "Pause", "子链启用/暂停")]
        SPause = 279,

        /// <summary>
        /// SPName and SGName at 280 and 281 read PName and GName on JW_Sublink, just as the keyword
        /// and idea regions do on their own sources.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.String, "PName", "推广计划名称")]
        SPName = 280,

        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.String, "GName", "推广组名称")]
        SGName = 281,

        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.Discreted, "Tag", "子链编辑状态")]
        STag = 282,

        /// <summary>
        /// The sublink text is read from column Desc and its link from DescUrl at 285. Both are
        /// Strings, and neither column name occurs in any other region.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.String, "Desc", "子链文字")]
        SDescription = 283,

        /// <summary>
        /// Sublink review status at 284 sits between the text and its link. Sublinks have no
        /// separate mobile review status.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.Discreted, "OnlineStatus", "子链审核状态")]
        SOnlineStatus = 284,

        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.String, "DescUrl", "子链链接")]
        SDescriptionUrl = 285,

        /// <summary>
        /// SCost at 286 starts the JW_SublinkRpt run, 286 to 290, in the same Cost, Click,
        /// Impression, Cpc, Ctr order as the plan run.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SublinkRpt", SearchColumnValueType.Numeric, "RCost", "消耗")]
        SCost = 286,

        [AttachSearchColumnDataAttributes("JW_SublinkRpt", SearchColumnValueType.Numeric, "RClick", "点击")]
        SClick = 287,

        [AttachSearchColumnDataAttributes("JW_SublinkRpt", SearchColumnValueType.Numeric, "RImpression", "展示")]
        SImpression = 288,

        [AttachSearchColumnDataAttributes("JW_SublinkRpt", SearchColumnValueType.Numeric, "RCpc", "点击均价")]
        SCpc = 289,

        /// <summary>
        /// SCtr at 290 closes the sublink region: 290 − 278 + 1 = 13 members.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_SublinkRpt", SearchColumnValueType.Numeric, "RCtr", "点击率")]
        SCtr = 290,


        #endregion
        #region Phone搜索

        /// <summary>
        /// The phone region, 291 to 301, has 11 members: six JW_Phone base members named with MP
        /// and five JW_PhoneRpt figures named with M only. A match on names starting with MP finds
        /// only the base members, while a match on M finds both.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Phone", SearchColumnValueType.Discreted, "Pause", "电话启用/暂停")]
        MPPause = 291,

        [AttachSearchColumnDataAttributes("JW_Phone", SearchColumnValueType.Discreted, "Tag", "电话编辑状态")]
        MPTag = 292,

        /// <summary>
        /// Phone plan and group names at 293 and 294 read PName and GName under JW_Phone.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Phone", SearchColumnValueType.String, "PName", "推广计划名称")]
        MPPName = 293,

        [AttachSearchColumnDataAttributes("JW_Phone", SearchColumnValueType.String, "GName", "推广组名称")]
        MPGName = 294,

        /// <summary>
        /// The phone number is read from column Num and typed String rather than Numeric, so a
        /// filter on it uses the String type even though the value is a number.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Phone", SearchColumnValueType.String, "Num", "电话号码")]
        MPPhoneNum = 295,

        /// <summary>
        /// Phone review status at 296 ends the JW_Phone members. Unlike sublinks and images, phones
        /// have no DeviceType member.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Phone", SearchColumnValueType.Discreted, "OnlineStatus", "电话审核状态")]
        MPOnlineStatus = 296,

        /// <summary>
        /// MCost at 297 begins the JW_PhoneRpt run, 297 to 301, in the same five-figure order as
        /// the sublink run and 11 values higher: 286 + 11 = 297.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PhoneRpt", SearchColumnValueType.Numeric, "RCost", "消耗")]
        MCost = 297,

        [AttachSearchColumnDataAttributes("JW_PhoneRpt", SearchColumnValueType.Numeric, "RClick", "点击")]
        MClick = 298,

        [AttachSearchColumnDataAttributes("JW_PhoneRpt", SearchColumnValueType.Numeric, "RImpression", "展示")]
        MImpression = 299,

        [AttachSearchColumnDataAttributes("JW_PhoneRpt", SearchColumnValueType.Numeric, "RCpc", "点击均价")]
        MCpc = 300,

        /// <summary>
        /// MCtr at 301 ends the phone region, and the image region starts at 302.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PhoneRpt", SearchColumnValueType.Numeric, "RCtr", "点击率")]
        MCtr = 301,


        #endregion
        #region Image搜索【图片】
        /// <summary>
        /// The image region, 302 to 308, has seven JW_Image members and no report source at all.
        /// Its names begin with SI, which also starts with S, the sublink prefix, so a name match
        /// on S alone covers both regions.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Image", SearchColumnValueType.Discreted, "DeviceType", "图片投放设备")]
        SIDeviceType = 302,

        /// <summary>
        /// Image pause at 303 follows device type, the same order the sublink region uses.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Image", SearchColumnValueType.Discreted, "Pause", "图片启用/暂停")]
        SIPause = 303,

        /// <summary>
        /// Image plan and group names at 304 and 305 read PName and GName on JW_Image.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Image", SearchColumnValueType.String, "PName", "推广计划名称")]
        SIPName = 304,

        [AttachSearchColumnDataAttributes("JW_Image", SearchColumnValueType.String, "GName", "推广组名称")]
        SIGName = 305,

        /// <summary>
        /// Image edit status at 306 and review status at 307 are both Discreted, as in every region
        /// that has them.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Image", SearchColumnValueType.Discreted, "Tag", "图片编辑状态")]
        SITag = 306,

        [AttachSearchColumnDataAttributes("JW_Image", SearchColumnValueType.Discreted, "OnlineStatus", "图片审核状态")]
        SIOnlineStatus = 307,

        /// <summary>
        /// SILink at 308 is the image region's only link column and its last member. From 309 to
        /// 523 six more regions follow, with 16, 67, 34, 34, 24 and 40 members. In each of them
        /// Pause and OnlineStatus are Discreted, every other member is String, and none has a
        /// report source. Their guide columns are named Text or Url, then the group digit, then the
        /// link index, so Url110 is group A link 10 and Url34 is group C link 4.
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Image", SearchColumnValueType.String, "Link", "图片链接")]
        SILink = 308,


        #endregion
        #region Windows搜索【橱窗】
        /// <summary> 凤舞橱窗启用/暂停</summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.Discreted, "Pause", "凤舞橱窗启用/暂停")]
        WPause = 309,

        /// <summary> 凤舞橱窗状态</summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.Discreted, "OnlineStatus", "凤舞橱窗状态")]
        WOnlineStatus = 310,

        /// <summary> 【橱窗】推广组名称</summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "GName", "推广组名称")]
        WGName = 311,

        /// <summary> 【橱窗】推广计划名称</summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "PName", "推广计划名称")]
        WPName = 312,

        /// <summary> 【橱窗】商品1名称</summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Title1", "商品1名称")]
        WTitle1 = 313,

        /// <summary> 【橱窗】商品1描述</summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Description1", "商品1描述")]
        WDescription1 = 314,

        /// <summary> 【橱窗】商品1网址</summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Url1", "商品1网址")]
        WUrl1 = 315,

        /// <summary> 【橱窗】商品2名称</summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Title2", "商品2名称")]
        WTitle2 = 316,

        /// <summary> 【橱窗】商品2描述</summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Description2", "商品2描述")]
        WDescription2 = 317,

        /// <summary> 【橱窗】商品2网址</summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Url2", "商品2网址")]
        WUrl2 = 318,

        /// <summary> 【橱窗】商品3名称</summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Title3", "商品3名称")]
        WTitle3 = 319,

        /// <summary> 【橱窗】商品3描述</summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Description3", "商品3描述")]
        WDescription3 = 320,

        /// <summary> 【橱窗】商品3网址</summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Url3", "商品3网址")]
        WUrl3 = 321,

        /// <summary> 【橱窗】商品4名称</summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Title4", "商品4名称")]
        WTitle4 = 322,

        /// <summary> 【橱窗】商品4描述</summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Description4", "商品4描述")]
        WDescription4 = 323,

        /// <summary> 【橱窗】商品4网址</summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Url4", "商品4网址")]
        WUrl4 = 324,


        #endregion
        #region Guides搜索【导航】
        /// <summary> 凤舞导航启用/暂停</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.Discreted, "Pause", "凤舞导航启用/暂停")]
        FGPause = 325,

        /// <summary> 凤舞导航状态</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.Discreted, "OnlineStatus", "凤舞导航状态")]
        FGOnlineStatus = 326,

        /// <summary> 【导航】推广组名称</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "GName", "推广组名称")]
        FGGName = 327,

        /// <summary> 【导航】推广计划名称</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "PName", "推广计划名称")]
        FGPName = 328,

        /// <summary> 【导航】导航A标签名</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Title1", "导航A标签名")]
        FGTitle1 = 329,

        /// <summary> 【导航】导航A子链1文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text11", "导航A子链1文字")]
        FGText11 = 330,

        /// <summary> 【导航】导航A子链1网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url11", "导航A子链1网址")]
        FGUrl11 = 331,

        /// <summary> 【导航】导航A子链2文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text12", "导航A子链2文字")]
        FGText12 = 332,

        /// <summary> 【导航】导航A子链2网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url12", "导航A子链2网址")]
        FGUrl12 = 333,

        /// <summary> 【导航】导航A子链3文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text13", "导航A子链3文字")]
        FGText13 = 334,

        /// <summary> 【导航】导航A子链3网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url13", "导航A子链3网址")]
        FGUrl13 = 335,

        /// <summary> 【导航】导航A子链4文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text14", "导航A子链4文字")]
        FGText14 = 336,

        /// <summary> 【导航】导航A子链4网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url14", "导航A子链4网址")]
        FGUrl14 = 337,

        /// <summary> 【导航】导航A子链5文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text15", "导航A子链5文字")]
        FGText15 = 338,

        /// <summary> 【导航】导航A子链5网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url15", "导航A子链5网址")]
        FGUrl15 = 339,

        /// <summary> 【导航】导航A子链6文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text16", "导航A子链6文字")]
        FGText16 = 340,

        /// <summary> 【导航】导航A子链6网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url16", "导航A子链6网址")]
        FGUrl16 = 341,

        /// <summary> 【导航】导航A子链7文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text17", "导航A子链7文字")]
        FGText17 = 342,

        /// <summary> 【导航】导航A子链7网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url17", "导航A子链7网址")]
        FGUrl17 = 343,

        /// <summary> 【导航】导航A子链8文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text18", "导航A子链8文字")]
        FGText18 = 344,

        /// <summary> 【导航】导航A子链8网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url18", "导航A子链8网址")]
        FGUrl18 = 345,

        /// <summary> 【导航】导航A子链9文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text19", "导航A子链9文字")]
        FGText19 = 346,

        /// <summary> 【导航】导航A子链9网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url19", "导航A子链9网址")]
        FGUrl19 = 347,

        /// <summary> 【导航】导航A子链10文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text110", "导航A子链10文字")]
        FGText110 = 348,

        /// <summary> 【导航】导航A子链10网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url110", "导航A子链10网址")]
        FGUrl110 = 349,

        /// <summary> 【导航】导航B标签</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Title2", "导航B标签名")]
        FGTitle2 = 350,

        /// <summary> 【导航】导航B子链1文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text21", "导航B子链1文字")]
        FGText21 = 351,

        /// <summary> 【导航】导航B子链1网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url21", "导航B子链1网址")]
        FGUrl21 = 352,

        /// <summary> 【导航】导航B子链2文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text22", "导航B子链2文字")]
        FGText22 = 353,

        /// <summary> 【导航】导航B子链2网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url22", "导航B子链2网址")]
        FGUrl22 = 354,

        /// <summary> 【导航】导航B子链3文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text23", "导航B子链3文字")]
        FGText23 = 355,

        /// <summary> 【导航】导航B子链3网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url23", "导航B子链3网址")]
        FGUrl23 = 356,

        /// <summary> 【导航】导航B子链4文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text24", "导航B子链4文字")]
        FGText24 = 357,

        /// <summary> 【导航】导航B子链4网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url24", "导航B子链4网址")]
        FGUrl24 = 358,

        /// <summary> 【导航】导航B子链5文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text25", "导航B子链5文字")]
        FGText25 = 359,

        /// <summary> 【导航】导航B子链5网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url25", "导航B子链5网址")]
        FGUrl25 = 360,

        /// <summary> 【导航】导航B子链6文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text26", "导航B子链6文字")]
        FGText26 = 361,

        /// <summary> 【导航】导航B子链6网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url26", "导航B子链6网址")]
        FGUrl26 = 362,

        /// <summary> 【导航】导航B子链7文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text27", "导航B子链7文字")]
        FGText27 = 363,

        /// <summary> 【导航】导航B子链7网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url27", "导航B子链7网址")]
        FGUrl27 = 364,

        /// <summary> 【导航】导航B子链8文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text28", "导航B子链8文字")]
        FGText28 = 365,

        /// <summary> 【导航】导航B子链8网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url28", "导航B子链8网址")]
        FGUrl28 = 366,

        /// <summary> 【导航】导航B子链9文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text29", "导航B子链9文字")]
        FGText29 = 367,

        /// <summary> 【导航】导航B子链9网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url29", "导航B子链9网址")]
        FGUrl29 = 368,

        /// <summary> 【导航】导航B子链10文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text210", "导航B子链10文字")]
        FGText210 = 369,

        /// <summary> 【导航】导航B子链10网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url210", "导航B子链10网址")]
        FGUrl210 = 370,

        /// <summary> 【导航】导航C标签名</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Title3", "导航C标签名")]
        FGTitle3 = 371,

        /// <summary> 【导航】导航C子链1文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text31", "导航C子链1文字")]
        FGText31 = 372,

        /// <summary> 【导航】导航C子链1网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url31", "导航C子链1网址")]
        FGUrl31 = 373,

        /// <summary> 【导航】导航C子链2文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text32", "导航C子链2文字")]
        FGText32 = 374,

        /// <summary> 【导航】导航C子链2网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url32", "导航C子链2网址")]
        FGUrl32 = 375,

        /// <summary> 【导航】导航C子链3文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text33", "导航C子链3文字")]
        FGText33 = 376,

        /// <summary> 【导航】导航C子链3网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url33", "导航C子链3网址")]
        FGUrl33 = 377,

        /// <summary> 【导航】导航C子链4文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text34", "导航C子链4文字")]
        FGText34 = 378,

        /// <summary> 【导航】导航C子链4网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url34", "导航C子链4网址")]
        FGUrl34 = 379,

        /// <summary> 【导航】导航C子链5文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text35", "导航C子链5文字")]
        FGText35 = 380,

        /// <summary> 【导航】导航C子链5网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url35", "导航C子链5网址")]
        FGUrl35 = 381,

        /// <summary> 【导航】导航C子链6文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text36", "导航C子链6文字")]
        FGText36 = 382,

        /// <summary> 【导航】导航C子链6网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url36", "导航C子链6网址")]
        FGUrl36 = 383,

        /// <summary> 【导航】导航C子链7文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text37", "导航C子链7文字")]
        FGText37 = 384,

        /// <summary> 【导航】导航C子链7网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url37", "导航C子链7网址")]
        FGUrl37 = 385,

        /// <summary> 【导航】导航C子链8文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text38", "导航C子链8文字")]
        FGText38 = 386,

        /// <summary> 【导航】导航C子链8网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url38", "导航C子链8网址")]
        FGUrl38 = 387,

        /// <summary> 【导航】导航C子链9文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text39", "导航C子链9文字")]
        FGText39 = 388,

        /// <summary> 【导航】导航C子链9网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url39", "导航C子链9网址")]
        FGUrl39 = 389,

        /// <summary> 【导航】导航C子链10文字</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text310", "导航C子链10文字")]
        FGText310 = 390,

        /// <summary> 【导航】导航C子链10网址</summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url310", "导航C子链10网址")]
        FGUrl310 = 391,


        #endregion
        #region Links搜索【地址】
        /// <summary> 凤舞长链接启用/暂停</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.Discreted, "Pause", "凤舞长链接启用/暂停")]
        FLPause = 392,

        /// <summary> 凤舞长链接状态</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.Discreted, "OnlineStatus", "凤舞长链接状态")]
        FLOnlineStatus = 393,

        /// <summary> 【长链接】推广组名称</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "GName", "推广组名称")]
        FLGName = 394,

        /// <summary> 【链接】推广计划名称</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "PName", "推广计划名称")]
        FLPName = 395,

        /// <summary> 【链接】链接1标签</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece1", "链接1标签")]
        FLDece1 = 396,

        /// <summary> 【链接】链接1文字</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text1", "链接1文字")]
        FLText1 = 397,

        /// <summary> 【链接】链接1网址</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url1", "链接1网址")]
        FLUrl1 = 398,

        /// <summary> 【链接】链接2标签</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece2", "链接2标签")]
        FLDece2 = 399,

        /// <summary> 【链接】链接2文字</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text2", "链接2文字")]
        FLText2 = 400,

        /// <summary> 【链接】链接2网址</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url2", "链接2网址")]
        FLUrl2 = 401,

        /// <summary> 【链接】链接3标签</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece3", "链接3标签")]
        FLDece3 = 402,

        /// <summary> 【链接】链接3文字</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text3", "链接3文字")]
        FLText3 = 403,

        /// <summary> 【链接】链接3网址</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url3", "链接3网址")]
        FLUrl3 = 404,

        /// <summary> 【链接】链接4标签</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece4", "链接4标签")]
        FLDece4 = 405,

        /// <summary> 【链接】链接4文字</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text4", "链接4文字")]
        FLText4 = 406,

        /// <summary> 【链接】链接4网址</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url4", "链接4网址")]
        FLUrl4 = 407,

        /// <summary> 【链接】链接5标签</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece5", "链接5标签")]
        FLDece5 = 408,

        /// <summary> 【链接】链接5文字</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text5", "链接5文字")]
        FLText5 = 409,

        /// <summary> 【链接】链接5网址</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url5", "链接5网址")]
        FLUrl5 = 410,

        /// <summary> 【链接】链接6标签</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece6", "链接6标签")]
        FLDece6 = 411,

        /// <summary> 【链接】链接6文字</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text6", "链接6文字")]
        FLText6 = 412,

        /// <summary> 【链接】链接6网址</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url6", "链接6网址")]
        FLUrl6 = 413,

        /// <summary> 【链接】链接7标签</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece7", "链接7标签")]
        FLDece7 = 414,

        /// <summary> 【链接】链接7文字</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text7", "链接7文字")]
        FLText7 = 415,

        /// <summary> 【链接】链接7网址</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url7", "链接7网址")]
        FLUrl7 = 416,

        /// <summary> 【链接】链接8标签</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece8", "链接8标签")]
        FLDece8 = 417,

        /// <summary> 【链接】链接8文字</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text8", "链接8文字")]
        FLText8 = 418,

        /// <summary> 【链接】链接8网址</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url8", "链接8网址")]
        FLUrl8 = 419,

        /// <summary> 【链接】链接9标签</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece9", "链接9标签")]
        FLDece9 = 420,

        /// <summary> 【链接】链接9文字</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text9", "链接9文字")]
        FLText9 = 421,

        /// <summary> 【链接】链接9网址</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url9", "链接9网址")]
        FLUrl9 = 422,

        /// <summary> 【链接】链接10标签</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece10", "链接10标签")]
        FLDece10 = 423,

        /// <summary> 【链接】链接10文字</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text10", "链接10文字")]
        FLText10 = 424,

        /// <summary> 【链接】链接10网址</summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url10", "链接10网址")]
        FLUrl10 = 425,

        #endregion
        #region Lists搜索【列表】
        /// <summary> 凤舞列表启用/暂停</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.Discreted, "Pause", "凤舞列表启用/暂停")]
        FLtPause = 426,

        /// <summary> 凤舞列表状态</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.Discreted, "OnlineStatus", "凤舞列表状态")]
        FLtOnlineStatus = 427,

        /// <summary> 【列表】推广组名称</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "GName", "推广组名称")]
        FLtGName = 428,

        /// <summary> 【列表】推广计划名称</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "PName", "推广计划名称")]
        FLtPName = 429,

        /// <summary> 【列表】商品1名称</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Title1", "商品1名称")]
        FLtTitle1 = 430,

        /// <summary> 【列表】商品1商品描述</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Description1", "商品1商品描述")]
        FLtDescription1 = 431,

        /// <summary> 【列表】商品1描述</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Text1", "商品1描述")]
        FLtText1 = 432,

        /// <summary> 【列表】商品1点击标签</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "ClickTitle1", "商品1点击标签")]
        FLtClickTitle1 = 433,

        /// <summary> 【列表】商品1链接网址</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Url1", "商品1链接网址")]
        FLtUrl1 = 434,

        /// <summary> 【列表】商品2名称</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Title2", "商品2名称")]
        FLtTitle2 = 435,

        /// <summary> 【列表】商品2商品描述</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Description2", "商品2商品描述")]
        FLtDescription2 = 436,

        /// <summary> 【列表】商品2描述</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Text2", "商品2描述")]
        FLtText2 = 437,

        /// <summary> 【列表】商品2点击标签</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "ClickTitle2", "商品2点击标签")]
        FLtClickTitle2 = 438,

        /// <summary> 【列表】商品2链接网址</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Url2", "商品2链接网址")]
        FLtUrl2 = 439,

        /// <summary> 【列表】商品3名称</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Title3", "商品3名称")]
        FLtTitle3 = 440,

        /// <summary> 【列表】商品3商品描述</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Description3", "商品3商品描述")]
        FLtDescription3 = 441,

        /// <summary> 【列表】商品3描述</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Text3", "商品3描述")]
        FLtText3 = 442,

        /// <summary> 【列表】商品3点击标签</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "ClickTitle3", "商品3点击标签")]
        FLtClickTitle3 = 443,

        /// <summary> 【列表】商品3链接网址</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Url3", "商品3链接网址")]
        FLtUrl3 = 444,

        /// <summary> 【列表】商品4名称</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Title4", "商品4名称")]
        FLtTitle4 = 445,

        /// <summary> 【列表】商品4商品描述</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Description4", "商品4商品描述")]
        FLtDescription4 = 446,

        /// <summary> 【列表】商品4描述</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Text4", "商品4描述")]
        FLtText4 = 447,

        /// <summary> 【列表】商品4点击标签</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "ClickTitle4", "商品4点击标签")]
        FLtClickTitle4 = 448,

        /// <summary> 【列表】商品4链接网址</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Url4", "商品4链接网址")]
        FLtUrl4 = 449,


        /// <summary> 【列表】商品5名称</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Title5", "商品5名称")]
        FLtTitle5 = 450,

        /// <summary> 【列表】商品5商品描述</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Description5", "商品5商品描述")]
        FLtDescription5 = 451,

        /// <summary> 【列表】商品5描述</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Text5", "商品5描述")]
        FLtText5 = 452,

        /// <summary> 【列表】商品5点击标签</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "ClickTitle5", "商品5点击标签")]
        FLtClickTitle5 = 453,

        /// <summary> 【列表】商品5链接网址</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Url5", "商品5链接网址")]
        FLtUrl5 = 454,

        /// <summary> 【列表】商品6名称</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Title6", "商品6名称")]
        FLtTitle6 = 455,

        /// <summary> 【列表】商品6商品描述</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Description6", "商品6商品描述")]
        FLtDescription6 = 456,

        /// <summary> 【列表】商品6描述</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Text6", "商品6描述")]
        FLtText6 = 457,

        /// <summary> 【列表】商品6点击标签</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "ClickTitle6", "商品6点击标签")]
        FLtClickTitle6 = 458,

        /// <summary> 【列表】商品6链接网址</summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Url6", "商品6链接网址")]
        FLtUrl6 = 459,


        #endregion
        #region PCShortSublinks搜索【短子链】
        /// <summary> 凤舞短子链启用/暂停</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.Discreted, "Pause", "凤舞短子链启用/暂停")]
        FPPause = 460,

        /// <summary> 凤舞短子链状态</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.Discreted, "OnlineStatus", "凤舞短子链状态")]
        FPOnlineStatus = 461,

        /// <summary> 【短子链】推广组名称</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "GName", "推广组名称")]
        FPGName = 462,

        /// <summary> 【短子链】推广计划名称</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "PName", "推广计划名称")]
        FPPName = 463,

        /// <summary> 【短子链】链接1文字</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text1", "链接1文字")]
        FPText1 = 464,

        /// <summary> 【短子链】链接1网址</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url1", "链接1网址")]
        FPUrl1 = 465,

        /// <summary> 【短子链】链接2文字</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text2", "链接2文字")]
        FPText2 = 466,

        /// <summary> 【短子链】链接2网址</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url2", "链接2网址")]
        FPUrl2 = 467,

        /// <summary> 【短子链】链接3文字</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text3", "链接3文字")]
        FPText3 = 468,

        /// <summary> 【短子链】链接3网址</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url3", "链接3网址")]
        FPUrl3 = 469,

        /// <summary> 【短子链】链接4文字</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text4", "链接4文字")]
        FPText4 = 470,

        /// <summary> 【短子链】链接4网址</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url4", "链接4网址")]
        FPUrl4 = 471,

        /// <summary> 【短子链】链接5文字</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text5", "链接5文字")]
        FPText5 = 472,

        /// <summary> 【短子链】链接5网址</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url5", "链接5网址")]
        FPUrl5 = 473,

        /// <summary> 【短子链】链接6文字</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text6", "链接6文字")]
        FPText6 = 474,

        /// <summary> 【短子链】链接6网址</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url6", "链接6网址")]
        FPUrl6 = 475,

        /// <summary> 【短子链】链接7文字</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text7", "链接7文字")]
        FPText7 = 476,

        /// <summary> 【短子链】链接7网址</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url7", "链接7网址")]
        FPUrl7 = 477,

        /// <summary> 【短子链】链接8文字</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text8", "链接8文字")]
        FPText8 = 478,

        /// <summary> 【短子链】链接8网址</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url8", "链接8网址")]
        FPUrl8 = 479,

        /// <summary> 【短子链】链接9文字</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text9", "链接9文字")]
        FPText9 = 480,

        /// <summary> 【短子链】链接9网址</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url9", "链接9网址")]
        FPUrl9 = 481,

        /// <summary> 【短子链】链接10文字</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text10", "链接10文字")]
        FPText10 = 482,

        /// <summary> 【短子链】链接10网址</summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url10", "链接10网址")]
        FPUrl10 = 483,


        #endregion
        #region ShortGuides搜索【短导航】
        /// <summary> 凤舞短导航启用/暂停</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.Discreted, "Pause", "凤舞短导航启用/暂停")]
        FSGPause = 484,

        /// <summary> 凤舞短导航状态</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.Discreted, "OnlineStatus", "凤舞短导航状态")]
        FSGOnlineStatus = 485,

        /// <summary> 【短导航】推广组名称</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "GName", "推广组名称")]
        FSGGName = 486,

        /// <summary> 【短导航】推广计划名称</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "PName", "推广计划名称")]
        FSGPName = 487,

        /// <summary> 【短导航】导航A标签名</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Title1", "导航A标签名")]
        FSGTitle1 = 488,

        /// <summary> 【短导航】导航A子链1文字</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text11", "导航A子链1文字")]
        FSGText11 = 489,

        /// <summary> 【短导航】导航A子链1网址</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url11", "导航A子链1网址")]
        FSGUrl11 = 490,

        /// <summary> 【短导航】导航A子链2文字</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text12", "导航A子链2文字")]
        FSGText12 = 491,

        /// <summary> 【短导航】导航A子链2网址</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url12", "导航A子链2网址")]
        FSGUrl12 = 492,

        /// <summary> 【短导航】导航A子链3文字</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text13", "导航A子链3文字")]
        FSGText13 = 493,

        /// <summary> 【短导航】导航A子链3网址</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url13", "导航A子链3网址")]
        FSGUrl13 = 494,

        /// <summary> 【短导航】导航A子链4文字</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text14", "导航A子链4文字")]
        FSGText14 = 495,

        /// <summary> 【短导航】导航A子链4网址</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url14", "导航A子链4网址")]
        FSGUrl14 = 496,

        /// <summary> 【短导航】导航B标签</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Title2", "导航B标签名")]
        FSGTitle2 = 497,

        /// <summary> 【短导航】导航B子链1文字</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text21", "导航B子链1文字")]
        FSGText21 = 498,

        /// <summary> 【短导航】导航B子链1网址</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url21", "导航B子链1网址")]
        FSGUrl21 = 499,

        /// <summary> 【短导航】导航B子链2文字</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text22", "导航B子链2文字")]
        FSGText22 = 500,

        /// <summary> 【短导航】导航B子链2网址</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url22", "导航B子链2网址")]
        FSGUrl22 = 501,

        /// <summary> 【短导航】导航B子链3文字</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text23", "导航B子链3文字")]
        FSGText23 = 502,

        /// <summary> 【短导航】导航B子链3网址</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url23", "导航B子链3网址")]
        FSGUrl23 = 503,

        /// <summary> 【短导航】导航B子链4文字</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text24", "导航B子链4文字")]
        FSGText24 = 504,

        /// <summary> 【短导航】导航B子链4网址</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url24", "导航B子链4网址")]
        FSGUrl24 = 505,

        /// <summary> 【短导航】导航C标签名</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Title3", "导航C标签名")]
        FSGTitle3 = 506,

        /// <summary> 【短导航】导航C子链1文字</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text31", "导航C子链1文字")]
        FSGText31 = 507,

        /// <summary> 【短导航】导航C子链1网址</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url31", "导航C子链1网址")]
        FSGUrl31 = 508,

        /// <summary> 【短导航】导航C子链2文字</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text32", "导航C子链2文字")]
        FSGText32 = 509,

        /// <summary> 【短导航】导航C子链2网址</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url32", "导航C子链2网址")]
        FSGUrl32 = 510,

        /// <summary> 【短导航】导航C子链3文字</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text33", "导航C子链3文字")]
        FSGText33 = 511,

        /// <summary> 【短导航】导航C子链3网址</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url33", "导航C子链3网址")]
        FSGUrl33 = 512,

        /// <summary> 【短导航】导航C子链4文字</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text34", "导航C子链4文字")]
        FSGText34 = 513,

        /// <summary> 【短导航】导航C子链4网址</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url34", "导航C子链4网址")]
        FSGUrl34 = 514,

        /// <summary> 【短导航】导航D标签名</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Title4", "导航D标签名")]
        FSGTitle4 = 515,

        /// <summary> 【短导航】导航D子链1文字</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text41", "导航D子链1文字")]
        FSGText41 = 516,

        /// <summary> 【短导航】导航D子链1网址</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url41", "导航D子链1网址")]
        FSGUrl41 = 517,

        /// <summary> 【短导航】导航D子链2文字</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text42", "导航D子链2文字")]
        FSGText42 = 518,

        /// <summary> 【短导航】导航D子链2网址</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url42", "导航D子链2网址")]
        FSGUrl42 = 519,

        /// <summary> 【短导航】导航D子链3文字</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text43", "导航D子链3文字")]
        FSGText43 = 520,

        /// <summary> 【短导航】导航D子链3网址</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url43", "导航D子链3网址")]
        FSGUrl43 = 521,

        /// <summary> 【短导航】导航D子链4文字</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text44", "导航D子链4文字")]
        FSGText44 = 522,

        /// <summary> 【短导航】导航D子链4网址</summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url44", "导航D子链4网址")]
        FSGUrl44 = 523,

        #endregion

    }
}
