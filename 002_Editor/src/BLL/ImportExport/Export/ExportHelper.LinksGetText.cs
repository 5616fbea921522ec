/*
 * Turns one field of an MLinks record into the text written for one export column, with the field
 * picked by the column name passed in. The record, its key and the column name all come from the
 * caller; the only state it touches besides them is the logger. Identity and text fields are
 * copied or converted as they are, status and pause values go through the class's own helpers, and
 * the metric columns are formatted as fixed-decimal numbers or a percentage. Errors are logged and
 * reported through a null return rather than thrown.
 */
using App.Logging;
using CsvHelper;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using log4net;
using Pro.Common;
using System;
using System.Data.SQLite;


namespace Editor.BLL.ImportExport.Export
{
    public partial class ExportHelper
    {
        #region 导出方法
        // 指定禁止内联
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string Links_GetText(DBKey aKey, Editor.Domain.EditorDB.MLinks aData, string aColumn)
        {
            // Every failure inside the switch lands in the catch below. So the return value tells
            // three cases apart: "" for a missing record or unknown column, null for an exception,
            // and the field's text otherwise.
            try
            {
                // A missing record gives an empty cell, not null. The aKey argument is not used
                // anywhere in the method.
                if (aData == null)
                    return "";

                // Starting from "" is what lets an unmatched column return an empty string. The
                // switch has no default branch.
                string vResult = "";
                // Each case label is the model's column name; any other text falls through and
                // gives "".
                switch (aColumn)
                {
                    case nameof(aData.GName):
                        // GName, PName and Cause are assigned directly with no ToString call, so a
                        // null value here comes back as null from the method.
                        vResult = aData.GName;
                        break;
                    case nameof(aData.PName):
                        vResult = aData.PName;
                        break;
                    case nameof(aData.PPlanOnlineStatus):
                        // The two status fields are rendered by GetAttachBinderData instead of
                        // ToString, unlike the other fields.
                        vResult = aData.PPlanOnlineStatus.GetAttachBinderData();
                        break;
                    case nameof(aData.GGroupOnlineStatus):
                        vResult = aData.GGroupOnlineStatus.GetAttachBinderData();
                        break;
                    case nameof(aData.PlanID):
                        vResult = aData.PlanID.ToString();
                        break;
                    case nameof(aData.GroupID):
                        vResult = aData.GroupID.ToString();
                        break;

                    case nameof(aData.ID)://"ID":
                        vResult = aData.ID.ToString();
                        break;
                    case nameof(aData.Dece1)://"描述1":
                        vResult = aData.Dece1.ToString();
                        break;
                    case nameof(aData.Text1)://"文本1":
                        vResult = aData.Text1.ToString();
                        break;
                    case nameof(aData.Url1)://"链接1":
                        vResult = aData.Url1.ToString();
                        break;
                    case nameof(aData.Dece2)://"描述2":
                        vResult = aData.Dece2.ToString();
                        break;
                    case nameof(aData.Text2)://"文本2":
                        vResult = aData.Text2.ToString();
                        break;
                    case nameof(aData.Url2)://"链接2":
                        vResult = aData.Url2.ToString();
                        break;
                    case nameof(aData.Dece3)://"描述3":
                        vResult = aData.Dece3.ToString();
                        break;
                    case nameof(aData.Text3)://"文本3":
                        vResult = aData.Text3.ToString();
                        break;
                    case nameof(aData.Url3)://"链接3":
                        vResult = aData.Url3.ToString();
                        break;
                    case nameof(aData.Dece4)://"描述4":
                        vResult = aData.Dece4.ToString();
                        break;
                    case nameof(aData.Text4)://"文本4":
                        vResult = aData.Text4.ToString();
                        break;
                    case nameof(aData.Url4)://"链接4":
                        vResult = aData.Url4.ToString();
                        break;
                    case nameof(aData.Dece5)://"描述5":
                        vResult = aData.Dece5.ToString();
                        break;
                    case nameof(aData.Text5)://"文本5":
                        vResult = aData.Text5.ToString();
                        break;
                    case nameof(aData.Url5)://"链接5":
                        vResult = aData.Url5.ToString();
                        break;
                    case nameof(aData.Dece6)://"描述6":
                        vResult = aData.Dece6.ToString();
                        break;
                    case nameof(aData.Text6)://"文本6":
                        vResult = aData.Text6.ToString();
                        break;
                    case nameof(aData.Url6)://"链接6":
                        vResult = aData.Url6.ToString();
                        break;
                    case nameof(aData.Dece7)://"描述7":
                        vResult = aData.Dece7.ToString();
                        break;
                    case nameof(aData.Text7)://"文本7":
                        vResult = aData.Text7.ToString();
                        break;
                    case nameof(aData.Url7)://"链接7":
                        vResult = aData.Url7.ToString();
                        break;
                    case nameof(aData.Dece8)://"描述8":
                        vResult = aData.Dece8.ToString();
                        break;
                    case nameof(aData.Text8)://"文本8":
                        vResult = aData.Text8.ToString();
                        break;
                    case nameof(aData.Url8)://"链接8":
                        vResult = aData.Url8.ToString();
                        break;
                    case nameof(aData.Dece9)://"描述9":
                        vResult = aData.Dece9.ToString();
                        break;
                    case nameof(aData.Text9)://"文本9":
                        vResult = aData.Text9.ToString();
                        break;
                    case nameof(aData.Url9)://"链接9":
                        vResult = aData.Url9.ToString();
                        break;
                    case nameof(aData.Dece10)://"描述10":
                        vResult = aData.Dece10.ToString();
                        break;
                    case nameof(aData.Text10)://"文本10":
                        vResult = aData.Text10.ToString();
                        break;
                    case nameof(aData.Url10)://"链接10":
                        vResult = aData.Url10.ToString();
                        break;
                    case nameof(aData.OnlineStatus)://"上线状态":
                        // OnlineStatus and Pause are turned into text by GetOnlineStatus and
                        // GetPause, which are members of this partial class.
                        vResult = GetOnlineStatus(aData.OnlineStatus);
                        break;
                    case nameof(aData.Pause)://"暂停":
                        vResult = GetPause(aData.Pause);
                        break;
                    case nameof(aData.LastUpdateTime)://"时间":
                        // Uses a fixed 24-hour format with zero-padded parts and seconds, so
                        // exported times sort correctly as text.
                        vResult = aData.LastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
                        break;
                    case nameof(aData.Cause)://"原因":
                        vResult = aData.Cause;
                        break;

                    // The metric columns match on literal names that differ from the model's
                    // R-prefixed fields, so nameof cannot be used here. The "0.00" format always
                    // writes two decimals, for example 3.456 gives "3.46". The decimal separator
                    // follows the current culture.
                    case "Cost"://"花费":
                        vResult = aData.RCost.ToString("0.00");
                        break;
                    case "Click"://"点击":
                        // Click is the only metric written without a number format.
                        vResult = aData.RClick.ToString();
                        break;
                    case "Impression"://"展示":
                        vResult = aData.RImpression.ToString("0.00");
                        break;
                    case "Cpc"://"点击均价":
                        vResult = aData.RCpc.ToString("0.00");
                        break;
                    case "Ctr"://"点击率":
                        // An exact zero gives a plain "0" with no percent sign, which skips the
                        // division below.
                        if (aData.RCtr == 0)
                        {
                            vResult = "0";
                        }
                        else
                        {
                            // The stored value is scaled down by MyTools.CtrMultiples and then
                            // multiplied by 100 to get a percentage.
                            double d = aData.RCtr / MyTools.CtrMultiples * 100;
                            // The check runs before rounding, so any positive or negative value
                            // under 0.01 becomes "<0.01%", for example 0.004.
                            if (d < 0.01)
                            {
                                vResult = "<0.01%";
                            }
                            else
                            {
                                // The value is rounded to two decimals as text and converted back
                                // to a double. The double's default formatting then drops trailing
                                // zeros, so 12.345 becomes "12.35%" and 12.5 becomes "12.5%".
                                d = MyConvert.ToDouble(d.ToString("0.00"));
                                if (d > 100)
                                {
                                    // A percentage over 100 after rounding is capped, so 130.2 is
                                    // written as "100%".
                                    d = 100;
                                }
                                vResult = d + "%";
                            }
                        }
                        break;

                }
                return vResult;
            }
            catch (System.Exception ex)
            {
                // The exception is logged here, and the caller gets null instead of an exception.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion
    }
}
