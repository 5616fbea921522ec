/*
 * Maps the editor's sidebar guide record (MGuides) into the API shape: a list of three guide
 * groups, each with a title and up to ten text/url link pairs. ConvertToAPIModel builds each group
 * from its numbered fields and strips empty pairs from the end of its link list. It then compares
 * every current text and url with its Bak copy and appends a ModfColumn to aValue.Modfs for each
 * one that changed. So the result list is produced together with a side effect on the input, and
 * any exception is logged and turned into a null return.
 */
using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Privonex.qh360api.Model;
using Privonex.qh360api.Model.MFenwuInfo;
using Prilarix.Common;
using System;
using System.Collections.Generic;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 站点侧边指南
    /// </summary>
    public partial class BGuides
    {
        //【数据映射】转换为模块
        #region public static List<fengwuGuidesItem> ConvertToAPIModel(MGuides aValue)
        /// <summary>
        /// 【数据映射】转换为模块
        /// </summary>
        public static List<fengwuGuidesItem> ConvertToAPIModel(MGuides aValue)
        {
            // Everything runs inside this try, including reads of aValue and its Modfs list. A
            // null aValue or a null Modfs therefore raises a NullReferenceException, which the
            // catch below turns into a logged null result instead of an exception for the caller.
            try
            {
                // Groups are appended in the fixed order item1, item2, item3. On success, index 0
                // of the returned list holds the fields numbered 1x, index 1 the 2x fields and
                // index 2 the 3x fields.
                var newGuides = new List<fengwuGuidesItem>();
                #region 第一个
                // Each group is a fresh fengwuGuidesItem with its own links list, so trimming or
                // filling one group never affects another.
                var item1 = new fengwuGuidesItem();
                // The title is copied as is, with no empty check. A group with an empty or null
                // title and no links is still added to the result.
                item1.title = aValue.Title1;
                // Ten pairs are added in slot order 1 to 10, where slot 10 reads Text110/Url110
                // (group number followed by slot number). The list therefore holds exactly ten
                // entries before trimming. Each entry pairs the text and url of the same slot, and
                // a slot with only one of the two filled still produces an entry.
                item1.links = new List<fengwuLinksItem>(); item1.links.Add(new fengwuLinksItem() { text = aValue.Text11, url = aValue.Url11 }); item1.links.Add(new fengwuLinksItem() { text = aValue.Text12, url = aValue.Url12 }); item1.links.Add(new fengwuLinksItem() { text = aValue.Text13, url = aValue.Url13 }); item1.links.Add(new fengwuLinksItem() { text = aValue.Text14, url = aValue.Url14 }); item1.links.Add(new fengwuLinksItem() { text = aValue.Text15, url = aValue.Url15 }); item1.links.Add(new fengwuLinksItem() { text = aValue.Text16, url = aValue.Url16 }); item1.links.Add(new fengwuLinksItem() { text = aValue.Text17, url = aValue.Url17 }); item1.links.Add(new fengwuLinksItem() { text = aValue.Text18, url = aValue.Url18 }); item1.links.Add(new fengwuLinksItem() { text = aValue.Text19, url = aValue.Url19 }); item1.links.Add(new fengwuLinksItem() { text = aValue.Text110, url = aValue.Url110 });
                //倒序检查，进行删除空值
                for (int i = item1.links.Count - 1; i >= 0; i--) { if (!string.IsNullOrEmpty(item1.links[i].text) || !string.IsNullOrEmpty(item1.links[i].url)) { break; } else { item1.links.RemoveAt(i); } }
                // The reverse loop just above removes only trailing slots whose text and url are
                // both null or empty. It stops at the first slot from the end that has either
                // value, and empty slots between filled ones are kept so positions stay aligned.
                // Example: slots 1-3 and 5 filled, 4 and 6-10 empty. The loop removes 10, 9, 8, 7
                // and 6, stops at 5, and leaves five links with slot 4 still an empty entry. If
                // all ten are empty, the list ends up empty, but the group is still added.
                newGuides.Add(item1);

                //修改字段
                if (aValue.Text11 != aValue.Text11Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text11Bak, ColumnAfter = aValue.Text11, Column = I18nHelper.Strings.南宁巡展资料位置() }); }
                // Change tracking for group 1 starts with the Text11 check just above. Each of the
                // twenty fields is compared with its Bak counterpart using string equality. When
                // they differ, a ModfColumn with the old value, the new value and a label from
                // I18nHelper.Strings is appended to aValue.Modfs. Because the comparison is exact,
                // null versus empty string, or a change only in letter case or whitespace, also
                // counts as a change. Entries are appended and never cleared here, so calling the
                // method twice on the same aValue records the same changes twice.
                if (aValue.Url11 != aValue.Url11Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url11Bak, ColumnAfter = aValue.Url11, Column = I18nHelper.Strings.深圳巡展资料位置() }); }
                if (aValue.Text12 != aValue.Text12Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text12Bak, ColumnAfter = aValue.Text12, Column = I18nHelper.Strings.成都巡展资料位置() }); }
                if (aValue.Url12 != aValue.Url12Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url12Bak, ColumnAfter = aValue.Url12, Column = I18nHelper.Strings.重庆巡展资料位置() }); }
                if (aValue.Text13 != aValue.Text13Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text13Bak, ColumnAfter = aValue.Text13, Column = I18nHelper.Strings.沈阳巡展资料位置() }); }
                if (aValue.Url13 != aValue.Url13Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url13Bak, ColumnAfter = aValue.Url13, Column = I18nHelper.Strings.广州巡展资料位置() }); }
                if (aValue.Text14 != aValue.Text14Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text14Bak, ColumnAfter = aValue.Text14, Column = I18nHelper.Strings.武汉巡展资料位置() }); }
                if (aValue.Url14 != aValue.Url14Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url14Bak, ColumnAfter = aValue.Url14, Column = I18nHelper.Strings.北京巡展资料位置() }); }
                if (aValue.Text15 != aValue.Text15Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text15Bak, ColumnAfter = aValue.Text15, Column = I18nHelper.Strings.上海巡展资料位置() }); }
                if (aValue.Url15 != aValue.Url15Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url15Bak, ColumnAfter = aValue.Url15, Column = I18nHelper.Strings.问题图片箱位置() }); }
                if (aValue.Text16 != aValue.Text16Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text16Bak, ColumnAfter = aValue.Text16, Column = I18nHelper.Strings.问题PDF箱位置() }); }
                if (aValue.Url16 != aValue.Url16Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url16Bak, ColumnAfter = aValue.Url16, Column = I18nHelper.Strings.手机同步备份工具下载位置() }); }
                if (aValue.Text17 != aValue.Text17Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text17Bak, ColumnAfter = aValue.Text17, Column = I18nHelper.Strings.手机题库转换工具下载位置() }); }
                if (aValue.Url17 != aValue.Url17Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url17Bak, ColumnAfter = aValue.Url17, Column = I18nHelper.Strings.纠错系统PC端下载位置() }); }
                if (aValue.Text18 != aValue.Text18Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text18Bak, ColumnAfter = aValue.Text18, Column = I18nHelper.Strings.文库页2小版本下载位置() }); }
                if (aValue.Url18 != aValue.Url18Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url18Bak, ColumnAfter = aValue.Url18, Column = I18nHelper.Strings.文库页3小版本下载位置() }); }
                if (aValue.Text19 != aValue.Text19Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text19Bak, ColumnAfter = aValue.Text19, Column = I18nHelper.Strings.图片审核系统问题编辑下载位置() }); }
                if (aValue.Url19 != aValue.Url19Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url19Bak, ColumnAfter = aValue.Url19, Column = I18nHelper.Strings.图片审核系统资料收集题库下载位置() }); }
                if (aValue.Text110 != aValue.Text110Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text110Bak, ColumnAfter = aValue.Text110, Column = I18nHelper.Strings.工具下载中心巡展工具下载位置() }); }
                // The checks read the raw fields, not the trimmed link list. A change to a
                // trailing slot that was dropped from the output is therefore still recorded.
                if (aValue.Url110 != aValue.Url110Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url110Bak, ColumnAfter = aValue.Url110, Column = I18nHelper.Strings.导图审核系统问题编辑下载下载位置() }); }
                #endregion

                #region 第二个
                // Group 2 repeats the group 1 steps on Title2 and the fields numbered 21 to 210.
                // Its trimming and change checks do not depend on group 1's result.
                var item2 = new fengwuGuidesItem();
                item2.title = aValue.Title2;
                // As with group 1, slot 10 here is Text210/Url210. The slot order written here is
                // the link order the API receives.
                item2.links = new List<fengwuLinksItem>(); item2.links.Add(new fengwuLinksItem() { text = aValue.Text21, url = aValue.Url21 }); item2.links.Add(new fengwuLinksItem() { text = aValue.Text22, url = aValue.Url22 }); item2.links.Add(new fengwuLinksItem() { text = aValue.Text23, url = aValue.Url23 }); item2.links.Add(new fengwuLinksItem() { text = aValue.Text24, url = aValue.Url24 }); item2.links.Add(new fengwuLinksItem() { text = aValue.Text25, url = aValue.Url25 }); item2.links.Add(new fengwuLinksItem() { text = aValue.Text26, url = aValue.Url26 }); item2.links.Add(new fengwuLinksItem() { text = aValue.Text27, url = aValue.Url27 }); item2.links.Add(new fengwuLinksItem() { text = aValue.Text28, url = aValue.Url28 }); item2.links.Add(new fengwuLinksItem() { text = aValue.Text29, url = aValue.Url29 }); item2.links.Add(new fengwuLinksItem() { text = aValue.Text210, url = aValue.Url210 });
                //倒序检查，进行删除空值
                for (int i = item2.links.Count - 1; i >= 0; i--) { if (!string.IsNullOrEmpty(item2.links[i].text) || !string.IsNullOrEmpty(item2.links[i].url)) { break; } else { item2.links.RemoveAt(i); } }
                // Group 2 is added to the result before its change checks run. If one of those
                // checks throws, the partly filled newGuides is discarded, because the catch
                // returns null instead.
                newGuides.Add(item2);

                //修改字段
                if (aValue.Text21 != aValue.Text21Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text21Bak, ColumnAfter = aValue.Text21, Column = I18nHelper.Strings.纠错系统Android下载位置() }); }
                // From the Text21 check above to the Url210 check below, each changed field adds
                // one ModfColumn. The label is whatever the called I18nHelper.Strings method
                // returns, stored unchanged. The text shown for a change therefore comes from that
                // helper, not from the field name.
                if (aValue.Url21 != aValue.Url21Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url21Bak, ColumnAfter = aValue.Url21, Column = I18nHelper.Strings.纠错系统IOS下载位置() }); }
                if (aValue.Text22 != aValue.Text22Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text22Bak, ColumnAfter = aValue.Text22, Column = I18nHelper.Strings.纠错系统PC端下载位置() }); }
                if (aValue.Url22 != aValue.Url22Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url22Bak, ColumnAfter = aValue.Url22, Column = I18nHelper.Strings.巡展工具Android版下载位置() }); }
                if (aValue.Text23 != aValue.Text23Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text23Bak, ColumnAfter = aValue.Text23, Column = I18nHelper.Strings.巡展工具IOS版下载位置() }); }
                if (aValue.Url23 != aValue.Url23Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url23Bak, ColumnAfter = aValue.Url23, Column = I18nHelper.Strings.巡展工具PC版下载位置() }); }
                if (aValue.Text24 != aValue.Text24Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text24Bak, ColumnAfter = aValue.Text24, Column = I18nHelper.Strings.图片审核系统Android下载位置() }); }
                if (aValue.Url24 != aValue.Url24Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url24Bak, ColumnAfter = aValue.Url24, Column = I18nHelper.Strings.图片审核系统PC端下载位置() }); }
                if (aValue.Text25 != aValue.Text25Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text25Bak, ColumnAfter = aValue.Text25, Column = I18nHelper.Strings.手机同步备份工具Android版下载位置() }); }
                if (aValue.Url25 != aValue.Url25Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url25Bak, ColumnAfter = aValue.Url25, Column = I18nHelper.Strings.手机同步备份工具IOS版下载位置() }); }
                if (aValue.Text26 != aValue.Text26Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text26Bak, ColumnAfter = aValue.Text26, Column = I18nHelper.Strings.Android手机题库转换Android编辑版下载位置() }); }
                if (aValue.Url26 != aValue.Url26Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url26Bak, ColumnAfter = aValue.Url26, Column = I18nHelper.Strings.Android手机题库转换Android下载位置() }); }
                if (aValue.Text27 != aValue.Text27Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text27Bak, ColumnAfter = aValue.Text27, Column = I18nHelper.Strings.穿透视图Android下载位置() }); }
                if (aValue.Url27 != aValue.Url27Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url27Bak, ColumnAfter = aValue.Url27, Column = I18nHelper.Strings.穿透视图IOS下载位置() }); }
                if (aValue.Text28 != aValue.Text28Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text28Bak, ColumnAfter = aValue.Text28, Column = I18nHelper.Strings.穿透视图PC下载位置() }); }
                if (aValue.Url28 != aValue.Url28Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url28Bak, ColumnAfter = aValue.Url28, Column = I18nHelper.Strings.AI助教客户端Android下载位置() }); }
                if (aValue.Text29 != aValue.Text29Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text29Bak, ColumnAfter = aValue.Text29, Column = I18nHelper.Strings.AI助教客户端IOS下载位置() }); }
                if (aValue.Url29 != aValue.Url29Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url29Bak, ColumnAfter = aValue.Url29, Column = I18nHelper.Strings.AI助教客户端PC下载位置() }); }
                if (aValue.Text210 != aValue.Text210Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text210Bak, ColumnAfter = aValue.Text210, Column = I18nHelper.Strings.导图审核系统Android下载下载位置() }); }
                if (aValue.Url210 != aValue.Url210Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url210Bak, ColumnAfter = aValue.Url210, Column = I18nHelper.Strings.AI助教插件下载位置() }); }
                #endregion

                #region 第三个
                // Group 3 follows the same steps on Title3 and the fields numbered 31 to 310.
                var item3 = new fengwuGuidesItem();
                item3.title = aValue.Title3;
                // Slot 10 here reads Text310/Url310, matching the group-then-slot numbering of the
                // other two groups.
                item3.links = new List<fengwuLinksItem>(); item3.links.Add(new fengwuLinksItem() { text = aValue.Text31, url = aValue.Url31 }); item3.links.Add(new fengwuLinksItem() { text = aValue.Text32, url = aValue.Url32 }); item3.links.Add(new fengwuLinksItem() { text = aValue.Text33, url = aValue.Url33 }); item3.links.Add(new fengwuLinksItem() { text = aValue.Text34, url = aValue.Url34 }); item3.links.Add(new fengwuLinksItem() { text = aValue.Text35, url = aValue.Url35 }); item3.links.Add(new fengwuLinksItem() { text = aValue.Text36, url = aValue.Url36 }); item3.links.Add(new fengwuLinksItem() { text = aValue.Text37, url = aValue.Url37 }); item3.links.Add(new fengwuLinksItem() { text = aValue.Text38, url = aValue.Url38 }); item3.links.Add(new fengwuLinksItem() { text = aValue.Text39, url = aValue.Url39 }); item3.links.Add(new fengwuLinksItem() { text = aValue.Text310, url = aValue.Url310 });
                //倒序检查，进行删除空值
                for (int i = item3.links.Count - 1; i >= 0; i--) { if (!string.IsNullOrEmpty(item3.links[i].text) || !string.IsNullOrEmpty(item3.links[i].url)) { break; } else { item3.links.RemoveAt(i); } }
                // After this Add the list holds three groups, the count the success path returns.
                newGuides.Add(item3);

                //修改字段
                if (aValue.Text31 != aValue.Text31Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text31Bak, ColumnAfter = aValue.Text31, Column = I18nHelper.Strings.纠错系统Android下载位置2() }); }
                // Group 3's checks run after those of groups 1 and 2, so its entries come last in
                // aValue.Modfs. Across the whole method, entries are ordered by group, then slot,
                // with text before url within a slot.
                if (aValue.Url31 != aValue.Url31Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url31Bak, ColumnAfter = aValue.Url31, Column = I18nHelper.Strings.纠错系统IOS下载位置2() }); }
                if (aValue.Text32 != aValue.Text32Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text32Bak, ColumnAfter = aValue.Text32, Column = I18nHelper.Strings.纠错系统PC端下载位置2() }); }
                if (aValue.Url32 != aValue.Url32Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url32Bak, ColumnAfter = aValue.Url32, Column = I18nHelper.Strings.试卷巡展工具Android版下载位置() }); }
                if (aValue.Text33 != aValue.Text33Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text33Bak, ColumnAfter = aValue.Text33, Column = I18nHelper.Strings.试卷巡展工具IOS版下载位置() }); }
                if (aValue.Url33 != aValue.Url33Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url33Bak, ColumnAfter = aValue.Url33, Column = I18nHelper.Strings.试卷巡展工具PC版下载位置() }); }
                if (aValue.Text34 != aValue.Text34Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text34Bak, ColumnAfter = aValue.Text34, Column = I18nHelper.Strings.图片审核系统Android下载位置2() }); }
                if (aValue.Url34 != aValue.Url34Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url34Bak, ColumnAfter = aValue.Url34, Column = I18nHelper.Strings.图片审核系统PC端下载位置2() }); }
                if (aValue.Text35 != aValue.Text35Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text35Bak, ColumnAfter = aValue.Text35, Column = I18nHelper.Strings.手机同步备份工具Android版下载位置2() }); }
                if (aValue.Url35 != aValue.Url35Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url35Bak, ColumnAfter = aValue.Url35, Column = I18nHelper.Strings.手机同步备份工具IOS版下载位置2() }); }
                if (aValue.Text36 != aValue.Text36Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text36Bak, ColumnAfter = aValue.Text36, Column = I18nHelper.Strings.Android手机题库转换Android编辑版下载位置2() }); }
                if (aValue.Url36 != aValue.Url36Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url36Bak, ColumnAfter = aValue.Url36, Column = I18nHelper.Strings.Android手机题库转换Android下载位置2() }); }
                if (aValue.Text37 != aValue.Text37Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text37Bak, ColumnAfter = aValue.Text37, Column = I18nHelper.Strings.穿透视图Android下载位置2() }); }
                if (aValue.Url37 != aValue.Url37Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url37Bak, ColumnAfter = aValue.Url37, Column = I18nHelper.Strings.穿透视图IOS下载位置2() }); }
                if (aValue.Text38 != aValue.Text38Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text38Bak, ColumnAfter = aValue.Text38, Column = I18nHelper.Strings.穿透视图PC下载位置2() }); }
                if (aValue.Url38 != aValue.Url38Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url38Bak, ColumnAfter = aValue.Url38, Column = I18nHelper.Strings.AI助教客户端Android下载位置2() }); }
                if (aValue.Text39 != aValue.Text39Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text39Bak, ColumnAfter = aValue.Text39, Column = I18nHelper.Strings.AI助教客户端IOS下载位置2() }); }
                if (aValue.Url39 != aValue.Url39Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url39Bak, ColumnAfter = aValue.Url39, Column = I18nHelper.Strings.AI助教客户端PC下载位置2() }); }
                if (aValue.Text310 != aValue.Text310Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text310Bak, ColumnAfter = aValue.Text310, Column = I18nHelper.Strings.导图审核系统Android下载下载位置2() }); }
                if (aValue.Url310 != aValue.Url310Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url310Bak, ColumnAfter = aValue.Url310, Column = I18nHelper.Strings.AI助教插件下载位置2() }); }
                #endregion

                // This is reached only when all three groups are built and all sixty comparisons
                // have run. The returned list is new on each call, while the recorded changes live
                // on aValue.
                return newGuides;
            }
            catch (Exception ex)
            {
                // A failure at any point is logged with a localized message and the exception.
                // Changes already appended to aValue.Modfs before the failure stay there, because
                // nothing in the catch removes them.
                LogContext.GetLogger().Print.Error(I18nHelper.Strings.获取侧边指南内容失败(), ex);
                // On failure, callers get null rather than an empty list, so they must check for
                // null before iterating the guides.
                return null;
            }
        }
        #endregion
    }
}
