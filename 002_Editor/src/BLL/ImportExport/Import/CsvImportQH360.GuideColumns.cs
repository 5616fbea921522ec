/*
 * Turns one ImportPackageModel of column/value items into an MGuides record, plus an
 * ImportReportModel that says whether the package failed. BuildImportReport walks the items once
 * and matches each column header exactly against a fixed set of labels. It copies each matched
 * value into an MGuides property, and link columns first go through FormatUrl. Three blocks of
 * title, ten texts and ten links share the same labels and differ only by suffix: none, one
 * trailing space, or " 3". A failed entry-status conversion or any exception ends the package with
 * an error report from getErrorData.
 */
using System;
using App.Logging;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.EditorDB;

namespace Editor.BLL.ImportExport.Import;

/// <summary>
/// csv导入
/// </summary>
public partial class CsvImportQH360
{
    /// <summary>
    /// c 行数据
    /// </summary>
    ImportReportModel BuildImportReport(ImportPackageModel c, out MGuides d)
    {
        // The report starts as a success for the Guides data type. Only the status-conversion
        // failure and the catch block set isError to true, so a package that reaches the end of
        // the loop is reported as valid.
        ImportReportModel a = new ImportReportModel();
        a.DataType = Domain.CommEnum.EDataType.Guides;
        a.isError = false;
        // d is created before the try so the out parameter is assigned on every path. When an
        // error report is returned, d keeps whatever properties were set before the failure and
        // defaults everywhere else.
        d = new MGuides();
        try
        {
            // Items are applied in package order, so if the same header appears twice the later
            // value overwrites the earlier one. An empty package yields an all-default MGuides and
            // a non-error report.
            foreach (ImportDataModel item in c.Package)
            {
                var title = item.Column;//注意类名大小写问题
                // Matching is an exact, case-sensitive string comparison on the Column header with
                // no trimming. That is what lets the trailing-space and " 3" variants below map to
                // different properties. Any header not listed falls through the switch and is
                // silently ignored, since there is no default branch.
                switch (title)
                {
                    // First block: the unsuffixed labels fill Title1, Text11 to Text110 and Url11
                    // to Url110. Each property index is the block number followed by the guide
                    // number, so guide 10 of block 1 is Text110.
                    case "编号"://编号
                        d.Title1 = item.Data;
                        break;
                    case "关键指引1"://关键指引
                        d.Text11 = item.Data;
                        break;
                    case "关键指引1链接"://关键指引1链接
                        var text = item.Data;
                        // FormatUrl rewrites the value in place through ref, and a property cannot
                        // be passed by ref, so the value is copied into a local first. Plain text
                        // columns skip this step and are stored exactly as read.
                        FormatUrl(ref text);//修正链接地址
                        d.Url11 = text;
                        break;
                    case "关键指引2"://关键指引
                        d.Text12 = item.Data;
                        break;
                    case "关键指引2链接"://关键指引2链接
                        var text2 = item.Data;
                        FormatUrl(ref text2);//修正链接地址
                        d.Url12 = text2;
                        break;
                    case "关键指引3"://关键指引
                        d.Text13 = item.Data;
                        break;
                    case "关键指引3链接"://关键指引3链接
                        var text3 = item.Data;
                        FormatUrl(ref text3);//修正链接地址
                        d.Url13 = text3;
                        break;
                    case "关键指引4"://关键指引
                        d.Text14 = item.Data;
                        break;
                    case "关键指引4链接"://关键指引4链接
                        var text4 = item.Data;
                        FormatUrl(ref text4);//修正链接地址
                        d.Url14 = text4;
                        break;
                    case "关键指引5"://关键指引
                        d.Text15 = item.Data;
                        break;
                    case "关键指引5链接"://关键指引5链接
                        var text5 = item.Data;
                        FormatUrl(ref text5);//修正链接地址
                        d.Url15 = text5;
                        break;
                    case "关键指引6"://关键指引
                        d.Text16 = item.Data;
                        break;
                    case "关键指引6链接"://关键指引6链接
                        var text6 = item.Data;
                        FormatUrl(ref text6);//修正链接地址
                        d.Url16 = text6;
                        break;
                    case "关键指引7"://关键指引
                        d.Text17 = item.Data;
                        break;
                    case "关键指引7链接"://关键指引7链接
                        var text7 = item.Data;
                        FormatUrl(ref text7);//修正链接地址
                        d.Url17 = text7;
                        break;
                    case "关键指引8"://关键指引
                        d.Text18 = item.Data;
                        break;
                    case "关键指引8链接"://关键指引8链接
                        var text8 = item.Data;
                        FormatUrl(ref text8);//修正链接地址
                        d.Url18 = text8;
                        break;
                    case "关键指引9"://关键指引
                        d.Text19 = item.Data;
                        break;
                    case "关键指引9链接"://关键指引9链接
                        var text9 = item.Data;
                        FormatUrl(ref text9);//修正链接地址
                        d.Url19 = text9;
                        break;
                    case "关键指引10"://关键指引
                        d.Text110 = item.Data;
                        break;
                    case "关键指引10链接"://关键指引10链接
                        var text10 = item.Data;
                        FormatUrl(ref text10);//修正链接地址
                        d.Url110 = text10;
                        break;
                    // Second block: the same labels with a single trailing space fill Title2,
                    // Text21 to Text210 and Url21 to Url210. For example, the header "关键指引2链接 " is
                    // passed through FormatUrl and lands in Url22.
                    case "编号 "://编号
                        d.Title2 = item.Data;
                        break;
                    case "关键指引1 "://关键指引
                        d.Text21 = item.Data;
                        break;
                    case "关键指引1链接 "://关键指引1链接
                        var text21 = item.Data;
                        FormatUrl(ref text21);//修正链接地址
                        d.Url21 = text21;
                        break;
                    case "关键指引2 "://关键指引
                        d.Text22 = item.Data;
                        break;
                    case "关键指引2链接 "://关键指引2链接
                        var text22 = item.Data;
                        FormatUrl(ref text22);//修正链接地址
                        d.Url22 = text22;
                        break;
                    case "关键指引3 "://关键指引
                        d.Text23 = item.Data;
                        break;
                    case "关键指引3链接 "://关键指引3链接
                        var text23 = item.Data;
                        FormatUrl(ref text23);//修正链接地址
                        d.Url23 = text23;
                        break;
                    case "关键指引4 "://关键指引
                        d.Text24 = item.Data;
                        break;
                    case "关键指引4链接 "://关键指引4链接
                        var text24 = item.Data;
                        FormatUrl(ref text24);//修正链接地址
                        d.Url24 = text24;
                        break;
                    case "关键指引5 "://关键指引
                        d.Text25 = item.Data;
                        break;
                    case "关键指引5链接 "://关键指引5链接
                        var text25 = item.Data;
                        FormatUrl(ref text25);//修正链接地址
                        d.Url25 = text25;
                        break;
                    case "关键指引6 "://关键指引
                        d.Text26 = item.Data;
                        break;
                    case "关键指引6链接 "://关键指引6链接
                        var text26 = item.Data;
                        FormatUrl(ref text26);//修正链接地址
                        d.Url26 = text26;
                        break;
                    case "关键指引7 "://关键指引
                        d.Text27 = item.Data;
                        break;
                    case "关键指引7链接 "://关键指引7链接
                        var text27 = item.Data;
                        FormatUrl(ref text27);//修正链接地址
                        d.Url27 = text27;
                        break;
                    case "关键指引8 "://关键指引
                        d.Text28 = item.Data;
                        break;
                    case "关键指引8链接 "://关键指引8链接
                        var text28 = item.Data;
                        FormatUrl(ref text28);//修正链接地址
                        d.Url28 = text28;
                        break;
                    case "关键指引9 "://关键指引
                        d.Text29 = item.Data;
                        break;
                    case "关键指引9链接 "://关键指引9链接
                        var text29 = item.Data;
                        FormatUrl(ref text29);//修正链接地址
                        d.Url29 = text29;
                        break;
                    case "关键指引10 "://关键指引
                        d.Text210 = item.Data;
                        break;
                    case "关键指引10链接 "://关键指引10链接
                        var text210 = item.Data;
                        FormatUrl(ref text210);//修正链接地址
                        d.Url210 = text210;
                        break;
                    // Third block: labels ending in a space and the digit 3 fill Title3 and the
                    // Text3x and Url3x properties. For example, "关键指引10 3" sets Text310 and
                    // "关键指引1链接 3" sets Url31 after FormatUrl.
                    case "编号 3"://编号
                        d.Title3 = item.Data;
                        break;
                    case "关键指引1 3"://关键指引
                        d.Text31 = item.Data;
                        break;
                    case "关键指引1链接 3"://关键指引1链接
                        var text31 = item.Data;
                        FormatUrl(ref text31);//修正链接地址
                        d.Url31 = text31;
                        break;
                    case "关键指引2 3"://关键指引
                        d.Text32 = item.Data;
                        break;
                    case "关键指引2链接 3"://关键指引2链接
                        var text32 = item.Data;
                        FormatUrl(ref text32);//修正链接地址
                        d.Url32 = text32;
                        break;
                    case "关键指引3 3"://关键指引
                        d.Text33 = item.Data;
                        break;
                    case "关键指引3链接 3"://关键指引3链接
                        var text33 = item.Data;
                        FormatUrl(ref text33);//修正链接地址
                        d.Url33 = text33;
                        break;
                    case "关键指引4 3"://关键指引
                        d.Text34 = item.Data;
                        break;
                    case "关键指引4链接 3"://关键指引4链接
                        var text34 = item.Data;
                        FormatUrl(ref text34);//修正链接地址
                        d.Url34 = text34;
                        break;
                    case "关键指引5 3"://关键指引
                        d.Text35 = item.Data;
                        break;
                    case "关键指引5链接 3"://关键指引5链接
                        var text35 = item.Data;
                        FormatUrl(ref text35);//修正链接地址
                        d.Url35 = text35;
                        break;
                    case "关键指引6 3"://关键指引
                        d.Text36 = item.Data;
                        break;
                    case "关键指引6链接 3"://关键指引6链接
                        var text36 = item.Data;
                        FormatUrl(ref text36);//修正链接地址
                        d.Url36 = text36;
                        break;
                    case "关键指引7 3"://关键指引
                        d.Text37 = item.Data;
                        break;
                    case "关键指引7链接 3"://关键指引7链接
                        var text37 = item.Data;
                        FormatUrl(ref text37);//修正链接地址
                        d.Url37 = text37;
                        break;
                    case "关键指引8 3"://关键指引
                        d.Text38 = item.Data;
                        break;
                    case "关键指引8链接 3"://关键指引8链接
                        var text38 = item.Data;
                        FormatUrl(ref text38);//修正链接地址
                        d.Url38 = text38;
                        break;
                    case "关键指引9 3"://关键指引
                        d.Text39 = item.Data;
                        break;
                    case "关键指引9链接 3"://关键指引9链接
                        var text39 = item.Data;
                        FormatUrl(ref text39);//修正链接地址
                        d.Url39 = text39;
                        break;
                    case "关键指引10 3"://关键指引
                        d.Text310 = item.Data;
                        break;
                    case "关键指引10链接 3"://关键指引10链接
                        var text310 = item.Data;
                        FormatUrl(ref text310);//修正链接地址
                        d.Url310 = text310;
                        break;
                    case "录入状态": //录入状态
                        Domain.CommEnum.EPause pause;
                        // TryParsePause converts the raw status text to an EPause value. On
                        // success the value is stored on d and the loop carries on with the next
                        // column.
                        if (helper.TryParsePause(item.Data, out pause))//枚举转换
                        {
                            d.Pause = pause;
                        }
                        else
                        {
                            // A status that cannot be converted stops processing at once, so
                            // columns later in the package are never copied into d. The error data
                            // records the package's line number, the item's Title and raw Data,
                            // and a fixed message saying the enum conversion failed.
                            a.isError = true;
                            a.ErrorData = getErrorData(c.Line, item.Title, item.Data, "枚举转换失败");
                            return a;
                        }
                        break;


                }

            }
            // Reached only when every item was handled without a failed status conversion or an
            // exception, so the report still carries isError false.
            return a;
        }
        catch (Exception ex)
        {
            // Any exception from the loop, FormatUrl or the helper is logged and turned into an
            // error report rather than propagated. The caller therefore sees such failures only
            // through isError and ErrorData.
            LogContext.GetLogger().Print.Error(ex);
            a.isError = true;
            // No single column is tied to the exception, so title and data are passed as null. The
            // exception message becomes the error text, together with the package's line number.
            a.ErrorData = getErrorData(c.Line, null, null, ex.Message);
            return a;
        }
    }
}
