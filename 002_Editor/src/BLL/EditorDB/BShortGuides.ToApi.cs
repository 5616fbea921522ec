/*
 * Builds the API-side list of short-guide groups from an MShortGuides record and, as a side
 * effect, appends a ModfColumn entry to the record's Modfs list for each title, text or URL that
 * differs from its Bak copy. The record holds four groups, each with one title and four text/URL
 * slots, and every group becomes one item whose links have trailing empty slots trimmed. Groups 1
 * and 2 are always emitted, while groups 3 and 4 are emitted together only when some text or URL
 * in either of them is non-empty. Any exception is logged and makes the result null.
 */
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using Privonex.qh360api.Model;
using App.Logging;
using MFenwuInfo = Privonex.qh360api.Model.MFenwuInfo;

namespace Editor.BLL.EditorDB
{
    public partial class BShortGuides
    {
        /// <summary>
        /// Stops the JIT from inlining this method into its callers, so it keeps its own stack
        /// frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MFenwuInfo.fengwuShortGuidesItem> ConvertToAPIModel(MShortGuides aValue)
        {
            try
            {
                // Items are added in group order, so index 0 is group 1, index 1 is group 2, and
                // indexes 2 and 3 exist only when groups 3 and 4 are sent.
                var shortGuides = new List<MFenwuInfo.fengwuShortGuidesItem>();
                {
                    //第一组
                    var item = new MFenwuInfo.fengwuShortGuidesItem();
                    // The title is copied as it is, even when null or empty; it plays no part in
                    // the trimming below.
                    item.title = aValue.Title1;
                    // All four slots are added first, empty or not, so that before trimming a
                    // link's position in the list matches its slot number.
                    item.links = new List<MFenwuInfo.fengwuLinksItem>();
                    item.links.Add(new MFenwuInfo.fengwuLinksItem() { text = aValue.Text11, url = aValue.Url11 });
                    item.links.Add(new MFenwuInfo.fengwuLinksItem(){ text = aValue.Text12, url = aValue.Url12 });
                    item.links.Add(new MFenwuInfo.fengwuLinksItem(){ text = aValue.Text13, url = aValue.Url13 });
                    item.links.Add(new MFenwuInfo.fengwuLinksItem(){ text = aValue.Text14, url = aValue.Url14 });
                    // Walks from the last slot backwards and removes empty slots until it meets
                    // one with a text or URL; empty slots before that one are kept, so later links
                    // keep their positions. Example: slots 1 and 3 filled and slots 2 and 4 empty
                    // gives three links, with slot 2 present as an empty link. If all four slots
                    // are empty, links ends as an empty list and the item is still added.
                    for (int i = item.links.Count - 1; i >= 0; i--)
                    {
                        // A slot counts as filled if either its text or its URL is non-null and
                        // non-empty; a whitespace-only string therefore counts as filled and stops
                        // the trimming.
                        if (!string.IsNullOrEmpty(item.links[i].text) || !string.IsNullOrEmpty(item.links[i].url))
                        {
                            break;
                        }
                        else
                        {
                            item.links.RemoveAt(i);
                        }
                    }

                    // String != compares values, so a change from null to an empty string, or
                    // back, is recorded as a change even though both look blank.
                    if (aValue.Title1 != aValue.Title1Bak)
                    {
                        // ColumnBefore holds the Bak value and ColumnAfter the current one; the
                        // Column label names the group and slot, with title and text labels
                        // sharing one prefix and URL labels using another.
                        aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Title1Bak, ColumnAfter = aValue.Title1, Column = "短指南名称/组1" });
                    }
                    // Text and URL of each slot are checked separately, so editing both adds two
                    // entries, in slot order, text before URL.
                    if (aValue.Text11 != aValue.Text11Bak)
                    {
                        aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text11Bak, ColumnAfter = aValue.Text11, Column = "短指南名称/组1/名称1" });
                    }
                    if (aValue.Url11 != aValue.Url11Bak)
                    {
                        aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url11Bak, ColumnAfter = aValue.Url11, Column = "短指南链接/组1/名称1" });
                    }
                    if (aValue.Text12 != aValue.Text12Bak)
                    {
                        aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text12Bak, ColumnAfter = aValue.Text12, Column = "短指南名称/组1/名称2" });
                    }
                    if (aValue.Url12 != aValue.Url12Bak)
                    {
                        aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url12Bak, ColumnAfter = aValue.Url12, Column = "短指南链接/组1/名称2" });
                    }
                    if (aValue.Text13 != aValue.Text13Bak)
                    {
                        aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text13Bak, ColumnAfter = aValue.Text13, Column = "短指南名称/组1/名称3" });
                    }
                    if (aValue.Url13 != aValue.Url13Bak)
                    {
                        aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url13Bak, ColumnAfter = aValue.Url13, Column = "短指南链接/组1/名称3" });
                    }
                    if (aValue.Text14 != aValue.Text14Bak)
                    {
                        aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text14Bak, ColumnAfter = aValue.Text14, Column = "短指南名称/组1/名称4" });
                    }
                    if (aValue.Url14 != aValue.Url14Bak)
                    {
                        aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url14Bak, ColumnAfter = aValue.Url14, Column = "短指南链接/组1/名称4" });
                    }

                    // Group 1 is added unconditionally, even with an empty title and no links left
                    // after trimming.
                    shortGuides.Add(item);
                }
                {
                    //第二组
                    var item = new MFenwuInfo.fengwuShortGuidesItem();
                    // Group 2 repeats group 1's steps exactly with the 2x fields; a change to how
                    // one group is handled has to be copied to all four blocks.
                    item.title = aValue.Title2;
                    item.links = new List<MFenwuInfo.fengwuLinksItem>();
                    item.links.Add(new MFenwuInfo.fengwuLinksItem() { text = aValue.Text21, url = aValue.Url21 });
                    item.links.Add(new MFenwuInfo.fengwuLinksItem() { text = aValue.Text22, url = aValue.Url22 });
                    item.links.Add(new MFenwuInfo.fengwuLinksItem(){ text = aValue.Text23, url = aValue.Url23 });
                    item.links.Add(new MFenwuInfo.fengwuLinksItem(){ text = aValue.Text24, url = aValue.Url24 });
                    for (int i = item.links.Count - 1; i >= 0; i--)
                    {
                        if (!string.IsNullOrEmpty(item.links[i].text) || !string.IsNullOrEmpty(item.links[i].url))
                        {
                            break;
                        }
                        else
                        {
                            item.links.RemoveAt(i);
                        }
                    }


                    // Change detection reads only aValue and not the trimmed links, so removing an
                    // emptied slot from links never hides its change from Modfs.
                    if (aValue.Title2 != aValue.Title2Bak)
                    {
                        aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Title2Bak, ColumnAfter = aValue.Title2, Column = "短指南名称/组2" });
                    }
                    if (aValue.Text21 != aValue.Text21Bak)
                    {
                        aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text21Bak, ColumnAfter = aValue.Text21, Column = "短指南名称/组2/名称1" });
                    }
                    if (aValue.Url21 != aValue.Url21Bak)
                    {
                        aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url21Bak, ColumnAfter = aValue.Url21, Column = "短指南链接/组2/名称1" });
                    }
                    if (aValue.Text22 != aValue.Text22Bak)
                    {
                        aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text22Bak, ColumnAfter = aValue.Text22, Column = "短指南名称/组2/名称2" });
                    }
                    if (aValue.Url22 != aValue.Url22Bak)
                    {
                        aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url22Bak, ColumnAfter = aValue.Url22, Column = "短指南链接/组2/名称2" });
                    }
                    if (aValue.Text23 != aValue.Text23Bak)
                    {
                        aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text23Bak, ColumnAfter = aValue.Text23, Column = "短指南名称/组2/名称3" });
                    }
                    if (aValue.Url23 != aValue.Url23Bak)
                    {
                        aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url23Bak, ColumnAfter = aValue.Url23, Column = "短指南链接/组2/名称3" });
                    }
                    if (aValue.Text24 != aValue.Text24Bak)
                    {
                        aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text24Bak, ColumnAfter = aValue.Text24, Column = "短指南名称/组2/名称4" });
                    }
                    if (aValue.Url24 != aValue.Url24Bak)
                    {
                        aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url24Bak, ColumnAfter = aValue.Url24, Column = "短指南链接/组2/名称4" });
                    }

                    // Like group 1, always added, so the result has at least two items whenever no
                    // exception occurs.
                    shortGuides.Add(item);
                }
                // Only texts and URLs count here; a title alone in group 3 or 4 does not make
                // either group sent, and whitespace-only values count as content. Example: Title3
                // set and all 3x and 4x slots empty gives false, so the result has two items,
                // while a non-empty Url42 alone gives true and sends both groups.
                bool _SendGroups34 = !string.IsNullOrEmpty(aValue.Text31) || !string.IsNullOrEmpty(aValue.Text32)
                    || !string.IsNullOrEmpty(aValue.Text33) || !string.IsNullOrEmpty(aValue.Text34)
                    || !string.IsNullOrEmpty(aValue.Url31) || !string.IsNullOrEmpty(aValue.Url32)
                    || !string.IsNullOrEmpty(aValue.Url33) || !string.IsNullOrEmpty(aValue.Url34)
                    || !string.IsNullOrEmpty(aValue.Text41) || !string.IsNullOrEmpty(aValue.Text42)
                    || !string.IsNullOrEmpty(aValue.Text43) || !string.IsNullOrEmpty(aValue.Text44)
                    || !string.IsNullOrEmpty(aValue.Url41) || !string.IsNullOrEmpty(aValue.Url42)
                    || !string.IsNullOrEmpty(aValue.Url43) || !string.IsNullOrEmpty(aValue.Url44)
                    ;//如果3/4中任一条目有内容，就输出此2组
                {
                    {
                        //第三组
                        var item = new MFenwuInfo.fengwuShortGuidesItem();
                        // The group 3 item is built even when _SendGroups34 is false; in that case
                        // it is simply not added after the change checks.
                        item.title = aValue.Title3;
                        item.links = new List<MFenwuInfo.fengwuLinksItem>();
                        // Slot 1 pairs Text31 with Url31 and so on; the text and URL of one slot
                        // always travel together in one link.
                        item.links.Add(new MFenwuInfo.fengwuLinksItem() { text = aValue.Text31, url = aValue.Url31 });
                        item.links.Add(new MFenwuInfo.fengwuLinksItem() { text = aValue.Text32, url = aValue.Url32 });
                        item.links.Add(new MFenwuInfo.fengwuLinksItem(){ text = aValue.Text33, url = aValue.Url33 });
                        item.links.Add(new MFenwuInfo.fengwuLinksItem(){ text = aValue.Text34, url = aValue.Url34 });
                        // Drops trailing empty links from group 3. Because the send test covers
                        // group 4 as well, this can leave group 3 with no links.
                        for (int i = item.links.Count - 1; i >= 0; i--)
                        {
                            if (!string.IsNullOrEmpty(item.links[i].text) || !string.IsNullOrEmpty(item.links[i].url))
                            {
                                break;
                            }
                            else
                            {
                                item.links.RemoveAt(i);
                            }
                        }

                        // Changes in groups 3 and 4 are recorded whether or not the groups are sent,
                        // so groups that were cleared are logged too.
                        if (aValue.Title3 != aValue.Title3Bak)
                        {
                            aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Title3Bak, ColumnAfter = aValue.Title3, Column = "短指南名称/组3" });
                        }
                        if (aValue.Text31 != aValue.Text31Bak)
                        {
                            aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text31Bak, ColumnAfter = aValue.Text31, Column = "短指南名称/组3/名称1" });
                        }
                        if (aValue.Url31 != aValue.Url31Bak)
                        {
                            aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url31Bak, ColumnAfter = aValue.Url31, Column = "短指南链接/组3/名称1" });
                        }
                        if (aValue.Text32 != aValue.Text32Bak)
                        {
                            aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text32Bak, ColumnAfter = aValue.Text32, Column = "短指南名称/组3/名称2" });
                        }
                        if (aValue.Url32 != aValue.Url32Bak)
                        {
                            aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url32Bak, ColumnAfter = aValue.Url32, Column = "短指南链接/组3/名称2" });
                        }
                        if (aValue.Text33 != aValue.Text33Bak)
                        {
                            aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text33Bak, ColumnAfter = aValue.Text33, Column = "短指南名称/组3/名称3" });
                        }
                        if (aValue.Url33 != aValue.Url33Bak)
                        {
                            aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url33Bak, ColumnAfter = aValue.Url33, Column = "短指南链接/组3/名称3" });
                        }
                        if (aValue.Text34 != aValue.Text34Bak)
                        {
                            aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text34Bak, ColumnAfter = aValue.Text34, Column = "短指南名称/组3/名称4" });
                        }
                        if (aValue.Url34 != aValue.Url34Bak)
                        {
                            aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url34Bak, ColumnAfter = aValue.Url34, Column = "短指南链接/组3/名称4" });
                        }

                        // Added only after its changes are recorded, so the Modfs entries do not
                        // depend on this flag.
                        if (_SendGroups34)
                        {
                            shortGuides.Add(item);
                        }
                    }
                    {
                        //第四组
                        var item = new MFenwuInfo.fengwuShortGuidesItem();
                        // Group 4 follows the same steps as group 3 and tests the same flag, so
                        // groups 3 and 4 are either both in the result or both left out.
                        item.title = aValue.Title4;
                        item.links = new List<MFenwuInfo.fengwuLinksItem>();
                        item.links.Add(new MFenwuInfo.fengwuLinksItem() { text = aValue.Text41, url = aValue.Url41 });
                        item.links.Add(new MFenwuInfo.fengwuLinksItem() { text = aValue.Text42, url = aValue.Url42 });
                        item.links.Add(new MFenwuInfo.fengwuLinksItem(){ text = aValue.Text43, url = aValue.Url43 });
                        item.links.Add(new MFenwuInfo.fengwuLinksItem(){ text = aValue.Text44, url = aValue.Url44 });
                        // If only group 3 has content, this loop empties group 4's links, and
                        // group 4 is still sent with its title and an empty links list.
                        for (int i = item.links.Count - 1; i >= 0; i--)
                        {
                            if (!string.IsNullOrEmpty(item.links[i].text) || !string.IsNullOrEmpty(item.links[i].url))
                            {
                                break;
                            }
                            else
                            {
                                item.links.RemoveAt(i);
                            }
                        }

                        // Records the changes in group 4, as for group 3.
                        if (aValue.Title4 != aValue.Title4Bak)
                        {
                            aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Title4Bak, ColumnAfter = aValue.Title4, Column = "短指南名称/组4" });
                        }
                        if (aValue.Text41 != aValue.Text41Bak)
                        {
                            aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text41Bak, ColumnAfter = aValue.Text41, Column = "短指南名称/组4/名称1" });
                        }
                        if (aValue.Url41 != aValue.Url41Bak)
                        {
                            aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url41Bak, ColumnAfter = aValue.Url41, Column = "短指南链接/组4/名称1" });
                        }
                        if (aValue.Text42 != aValue.Text42Bak)
                        {
                            aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text42Bak, ColumnAfter = aValue.Text42, Column = "短指南名称/组4/名称2" });
                        }
                        if (aValue.Url42 != aValue.Url42Bak)
                        {
                            aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url42Bak, ColumnAfter = aValue.Url42, Column = "短指南链接/组4/名称2" });
                        }
                        if (aValue.Text43 != aValue.Text43Bak)
                        {
                            aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text43Bak, ColumnAfter = aValue.Text43, Column = "短指南名称/组4/名称3" });
                        }
                        if (aValue.Url43 != aValue.Url43Bak)
                        {
                            aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url43Bak, ColumnAfter = aValue.Url43, Column = "短指南链接/组4/名称3" });
                        }
                        if (aValue.Text44 != aValue.Text44Bak)
                        {
                            aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Text44Bak, ColumnAfter = aValue.Text44, Column = "短指南名称/组4/名称4" });
                        }
                        if (aValue.Url44 != aValue.Url44Bak)
                        {
                            aValue.Modfs.Add(new ModfColumn { ColumnBefore = aValue.Url44Bak, ColumnAfter = aValue.Url44, Column = "短指南链接/组4/名称4" });
                        }

                        if (_SendGroups34)
                        {
                            shortGuides.Add(item);
                        }
                    }
                }
                // The list ends with 2 items when _SendGroups34 is false and 4 when it is true.
                return shortGuides;
            }
            catch (Exception ex)
            {
                // Logs a fixed message with the exception; any Modfs entries added before the
                // failure stay on aValue.
                LogContext.GetLogger().Print.Error(@"短指南转API模型发生异常.", ex);
            }

            // Null, not an empty list, signals failure, so callers must check for it before
            // reading items.
            return null;
        }
    }
}
