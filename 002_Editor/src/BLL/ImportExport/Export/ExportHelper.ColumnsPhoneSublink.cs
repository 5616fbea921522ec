/*
 * Builds the export column list and turns single fields of phone and sublink records into export
 * text. GetColumns gets the grid's column names from a caller-supplied delegate, which it passes
 * to InvokeHelper.Invoke with a dispatcher priority. It maps each name to an export column, first
 * through the shared ConvertColumn table and then by matching against the caller's candidate
 * names. Phone_GetText and Sublink_GetText choose a field by column name and format it: money-like
 * figures to two decimals, click-through rate as a capped percentage, and statuses through helper
 * lookups.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Editor.BLL.ImportExport.Export;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Pro.Common;
using CsvHelper;
using Editor.BLL.ImportExport.Import;
using App.Logging;

namespace Editor.BLL.ImportExport.Export
{
    public partial class ExportHelper
    {
        /// <summary>
        /// Returns export columns in grid order. For each non-empty grid name it tries four things
        /// in turn: a ConvertColumn entry, an exact match in aColumns, the name plus "Name", then
        /// the name plus "GroupName". A grid name that matches none of these is dropped. When the
        /// delegate yields null, aColumns comes back unchanged. Any exception is logged and gives
        /// an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetColumns(List<String> aColumns, EDataType aType, Func<EDataType, List<string>> aGetColumn)
        {
            try
            {
                List<string> _GridColums = null;

                // _GridColums is set only inside this lambda, so the null check below sees
                // whatever the delegate produced by the time Invoke returns.
                Editor.Domain.Common.InvokeHelper.Invoke(null,
                     () =>
                     {
                         _GridColums = aGetColumn(aType);
                     }, System.Windows.Threading.DispatcherPriority.Normal);

                if (_GridColums == null)
                {
                    // This is the caller's own list instance, not a copy, so a caller that changes
                    // the result also changes its input.
                    return aColumns;
                }

                List<string> list = new List<string>();

                string columnValue = "";
                foreach (string value in _GridColums)
                {
                    columnValue = "";
                    // Null or empty grid names contribute nothing, so the result can be shorter
                    // than the grid's column list.
                    if (value != null && value != "")
                    {
                        // A mapped name is added even when it does not appear in aColumns.
                        if (ConvertColumn.ContainsKey(value))
                        {
                            list.Add(ConvertColumn[value]);
                        }
                        else
                        {
                            if (aColumns.Find((string str) => str == value) != null)
                            {
                                list.Add(value);
                            }
                            else
                            {
                                // For example, the grid name "Plan" with "PlanName" in aColumns
                                // yields "PlanName". The "GroupName" suffix is tried only when
                                // this lookup finds nothing.
                                columnValue = aColumns.Find(s => s == value + "Name");
                                if (columnValue != null)
                                {
                                    list.Add(columnValue);
                                }
                                else
                                {
                                    columnValue = aColumns.Find(s => s == value + "GroupName");
                                    if (columnValue != null)
                                    {
                                        list.Add(columnValue);
                                    }
                                }
                            }
                        }
                    }
                }

                return list;
            }
            catch (Exception ex)

            {
                LogContext.GetLogger().Print.Error("", ex);
                // A failure returns an empty list, while a null grid result returns aColumns, so
                // callers can tell the two cases apart.
                return new List<string>();

            }
        }

        /// <summary>
        /// Returns "" for a null record or an unrecognised column name, and null when formatting
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Phone_GetText(DBKey aKey, MPhone aData, string aColumn)
        {
            try
            {
                if (aData == null)
                    return "";

                string re = "";

                switch (aColumn)
                {
                    case "PName":
                        re = aData.PName;
                        break;
                    case "GName":
                        re = aData.GName;
                        break;
                    case "GroupID":
                        re = aData.GroupID.ToString();
                        break;
                    case "PlanID":
                        re = aData.PlanID.ToString();
                        break;
                    case "Cost":
                        // "F2" uses the current culture, so the decimal separator in the export
                        // follows the machine's settings.
                        re = aData.RCost.ToString("F2");
                        break;
                    case "Impression":
                        re = aData.RImpression.ToString("F2");
                        break;
                    case "Click":
                        re = aData.RClick.ToString();
                        break;
                    case "Cpc":
                        re = aData.RCpc.ToString("F2");
                        break;
                    case "Ctr":
                        // An exact zero gives "0%". Any other value is scaled by
                        // MyTools.CtrMultiples into a percentage; a result below 0.01 gives
                        // "<0.01%" and anything above 100 is capped at 100.
                        if (aData.RCtr == 0)
                        {
                            re = "0%";
                        }
                        else
                        {
                            // For example, if RCtr / MyTools.CtrMultiples comes to 0.0123456, ctr
                            // is 1.23456 and the text becomes "1.23%".
                            double ctr = aData.RCtr / MyTools.CtrMultiples * 100;
                            if (ctr < 0.01)
                            {
                                re = "<0.01%";
                            }
                            else
                            {
                                // Rounding through a two-decimal string and back means the later
                                // plain ToString drops trailing zeros, so 5.50 prints as "5.5%".
                                ctr = MyConvert.ToDouble(ctr.ToString("F2"));
                                // The cap runs after rounding, so values such as 100.004 also end
                                // up as "100%".
                                if (ctr > 100)
                                {
                                    ctr = 100;
                                }
                                re = ctr.ToString() + "%";
                            }
                        }
                        break;
                    case "OnlineStatus":
                        re = this.GetOnlineStatus(aData.OnlineStatus);
                        break;
                    case "Pause":
                        re = this.GetPause(aData.Pause);
                        break;
                    case "ID":
                        re = aData.ID.ToString();
                        break;
                    case "Num":
                        re = aData.Num;
                        break;
                    case "LastUpdateTime":
                        // A 24-hour timestamp such as 2000-01-01 13:05:09, unlike the sublink
                        // export, which formats this field differently.
                        re = aData.LastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
                        break;
                    case "PPlanOnlineStatus":
                        // The plan and group status enums are turned into text by
                        // EnumExtensions.GetAttachBinderData, not by GetOnlineStatus.
                        re = EnumExtensions.GetAttachBinderData(aData.PPlanOnlineStatus);
                        break;
                    case "GGroupOnlineStatus":
                        re = EnumExtensions.GetAttachBinderData(aData.GGroupOnlineStatus);
                        break;
                }

                return re;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // The logged failure returns null, not "", so callers that concatenate or measure
                // the text must allow for null.
                return null;
            }
        }
        /// <summary>
        /// Matches Phone_GetText column for column, except that it adds Desc, DescUrl and
        /// DeviceType and has no Num. A null record or an unknown column gives "", and an exception
        /// gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Sublink_GetText(DBKey aKey, MSublink aData, string aColumn)
        {
            try
            {
                if (aData == null)
                    return "";

                string re = "";

                switch (aColumn)
                {
                    case "PName":
                        re = aData.PName;
                        break;
                    case "GName":
                        re = aData.GName;
                        break;
                    case "GroupID":
                        re = aData.GroupID.ToString();
                        break;
                    case "PlanID":
                        re = aData.PlanID.ToString();
                        break;
                    case "Desc":
                        re = aData.Desc;
                        break;
                    case "DescUrl":
                        re = aData.DescUrl;
                        break;
                    case "DeviceType":
                        // The device type value is turned into display text by GetDeviceType.
                        re = GetDeviceType(aData.DeviceType);
                        break;
                    case "Cost":
                        re = aData.RCost.ToString("F2");
                        break;
                    case "Impression":
                        re = aData.RImpression.ToString("F2");
                        break;
                    case "Click":
                        re = aData.RClick.ToString();
                        break;
                    case "Cpc":
                        re = aData.RCpc.ToString("F2");
                        break;
                    case "Ctr":
                        // The click-through rate uses the same rules as the phone export: zero
                        // gives "0%", below 0.01 gives "<0.01%", otherwise the value is rounded to
                        // two places and capped at 100.
                        if (aData.RCtr == 0)
                        {
                            re = "0%";
                        }
                        else
                        {
                            double ctr = aData.RCtr / MyTools.CtrMultiples * 100;
                            if (ctr < 0.01)
                            {
                                re = "<0.01%";
                            }
                            else
                            {
                                ctr = MyConvert.ToDouble(ctr.ToString("F2"));
                                // The cap applies to the already rounded value, so rounding can
                                // never push the text past "100%".
                                if (ctr > 100)
                                {
                                    ctr = 100;
                                }
                                re = ctr.ToString() + "%";
                            }
                        }
                        break;
                    case "OnlineStatus":
                        re = this.GetOnlineStatus(aData.OnlineStatus);
                        break;
                    case "Pause":
                        re = this.GetPause(aData.Pause);
                        break;
                    case "ID":
                        re = aData.ID.ToString();
                        break;
                    case "PPlanOnlineStatus":
                        // Plan and group statuses go through the same attached-data lookup as in
                        // the phone export.
                        re = EnumExtensions.GetAttachBinderData(aData.PPlanOnlineStatus);
                        break;
                    case "GGroupOnlineStatus":
                        re = EnumExtensions.GetAttachBinderData(aData.GGroupOnlineStatus);
                        break;
                    case "LastUpdateTime":
                        re = aData.LastUpdateTime.ToString("F2");
                        break;
                }

                return re;
            }
            catch (Exception ex)
            {
                // Errors are logged with the exception alone and give null, the same as in the
                // phone export.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Grid column to export column: a grid column listed here is exported under the mapped
        /// name and is not selected from the table. The first commit names no pair, so it starts
        /// empty.
        /// </summary>
        public static Dictionary<string, string> ConvertColumn = new Dictionary<string, string>();
    }

}
