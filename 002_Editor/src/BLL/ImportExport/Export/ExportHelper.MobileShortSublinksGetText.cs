/*
 * Turns one mobile short-sublink record into the display text of one named export column. The
 * column name is matched against property names through nameof, against three literal ID header
 * labels, and against the metric keys Cost, Click, Impression, Cpc and Ctr. Each match reads one
 * field of the record and formats it. The method keeps no state, so it can be called once per cell
 * in any order.
 */
using CsvHelper;
using CsvHelper.Configuration;
using Editor.DalInterface;
using log4net;
using Pro.Common;
using System;
using System.Windows;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System.Data.SQLite;
using System.Data.Common;
using App.Logging;
namespace Editor.BLL.ImportExport.Export
{
    public partial class ExportHelper
    {

        #region 移动短链
        /// <summary>
        /// aKey is not read here; the result depends only on aData and aColumn.
        /// </summary>
        public string MobileShortSublinks_GetText(DBKey aKey, MMobileShortSublinks aData, string aColumn)
        {
            try
            {
                // A null record gives an empty cell rather than an exception.
                if (aData == null) return "";
                // Any column name that matches no case leaves this empty string as the result.
                string result = "";
                switch (aColumn)
                {
					// Group and plan names and statuses are read through the MMobileShortSublinks
					// type itself; the other fields need the cast to JW_MobileShortSublinks.
					case nameof(aData.GName):
						result = aData.GName; break;
					case nameof(aData.PName):
						result = aData.PName; break;
					case nameof(aData.PPlanOnlineStatus):
						result = aData.PPlanOnlineStatus.GetAttachBinderData(); break;
					case nameof(aData.GGroupOnlineStatus):
						result = aData.GGroupOnlineStatus.GetAttachBinderData(); break;
					// These literal header labels map to PlanID, GroupID and ID, which are not
					// looked up by property name.
					case "计划 ID":
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).PlanID.ToString(); break;
					case "单元 ID":
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).GroupID.ToString(); break;
					case "链接 ID":
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).ID.ToString(); break;
					// Text and Url fields call ToString on the value, so a null value throws and
					// ends in the catch below.
					case nameof(aData.Text1):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Text1.ToString(); break;
					case nameof(aData.Url1):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Url1.ToString(); break;
					case nameof(aData.Text2):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Text2.ToString(); break;
					case nameof(aData.Url2):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Url2.ToString(); break;
					case nameof(aData.Text3):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Text3.ToString(); break;
					case nameof(aData.Url3):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Url3.ToString(); break;
					case nameof(aData.Text4):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Text4.ToString(); break;
					case nameof(aData.Url4):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Url4.ToString(); break;
					case nameof(aData.Text5):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Text5.ToString(); break;
					case nameof(aData.Url5):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Url5.ToString(); break;
					case nameof(aData.Text6):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Text6.ToString(); break;
					case nameof(aData.Url6):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Url6.ToString(); break;
					case nameof(aData.Text7):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Text7.ToString(); break;
					case nameof(aData.Url7):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Url7.ToString(); break;
					case nameof(aData.Text8):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Text8.ToString(); break;
					case nameof(aData.Url8):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Url8.ToString(); break;
					case nameof(aData.Text9):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Text9.ToString(); break;
					case nameof(aData.Url9):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Url9.ToString(); break;
					case nameof(aData.Text10):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Text10.ToString(); break;
					case nameof(aData.Url10):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Url10.ToString(); break;
					// The status flags go through GetOnlineStatus and GetPause in this class,
					// which turn them into their display text.
					case nameof(aData.OnlineStatus):
						result = GetOnlineStatus(((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).OnlineStatus); break;
					case nameof(aData.Pause):
						result = GetPause(((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Pause); break;
					case nameof(aData.LastUpdateTime):
						// The format prints month and day without leading zeros and the time in
						// 24-hour form.
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).LastUpdateTime.ToString("yyyy.M.d HH:mm:ss"); break;
					case nameof(aData.Cause):
						result = ((Editor.Domain.EditorDB.JW_MobileShortSublinks)aData).Cause; break;
					case "Cost":
						// Cost, Impression and Cpc print with two decimals; Click prints as its
						// plain value.
						result = aData.RCost.ToString("0.00"); break;
					case "Click":
						result = aData.RClick.ToString(); break;
					case "Impression":
						result = aData.RImpression.ToString("0.00"); break;
					case "Cpc":
						result = aData.RCpc.ToString("0.00"); break;
					case "Ctr":
						// A zero rate prints "0%" directly, with no division or rounding.
						if (aData.RCtr == 0)
						{
							result = "0%";
						}
						else
						{
							// The stored rate is divided by MyTools.CtrMultiples and then scaled
							// by 100 into a percentage.
							double rCtr = aData.RCtr / MyTools.CtrMultiples * 100;

							// Tiny nonzero rates show as "<0.01%" rather than being rounded down
							// to zero.
							if (rCtr < 0.01)
							{
								result = "<0.01%";
							}
							else
							{
								// Rounding goes through "0.00" text and back to a double, so
								// 12.3456 becomes 12.35.
								rCtr = MyConvert.ToDouble(rCtr.ToString("0.00"));

								// Rates above 100 are capped, so the cell never shows more than
								// "100%".
								if (rCtr > 100)
								{
									rCtr = 100;
								}

								// The default double text drops trailing zeros, so 12.50 prints as
								// "12.5%".
								result = rCtr + "%";
							}
						}
						break;
                }
                return result;
            }
            catch (Exception ex)
            {
                // Any exception, including a failed cast, is logged and gives null, which is
                // distinct from the empty string used for a null record or an unknown column.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion
    }
}
