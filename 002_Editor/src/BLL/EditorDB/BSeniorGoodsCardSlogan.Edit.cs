/*
 * Overwrites chosen properties of one MSeniorGoodsCardSlogan with the values from a second one,
 * choosing properties by name. Only the names passed in aValueColumns are copied, one by one in
 * the order given, and all other properties of the first object stay as they were. Each property
 * and its "Bak" counterpart are separate entries, so copying one never copies the other. Any
 * exception raised while copying is logged and swallowed, so callers get no error signal.
 */
using System;
using Editor.Domain.EditorDB;
using Pro.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSlogan
    {
        /// <summary>
        /// 把一个连续性的对象，复制给另一个对象，只复制值
        /// </summary>
        /// <param name="aSource">要被赋予新值的连续性的对象</param>
        /// <param name="aValue">要输入的新值的连续性的对象</param>
        public static void Edit(MSeniorGoodsCardSlogan aSource, MSeniorGoodsCardSlogan aValue, params String[] aValueColumns)
        {
            // The whole copy runs inside this try, so a failure partway leaves the properties
            // already assigned changed and the rest untouched; the caller gets no exception and
            // cannot tell how far the copy got.
            try
            {
                // Despite its name, aSource is the object written to and aValue is the one read
                // from; if either is null the method does nothing rather than throwing.
                if (aSource == null || aValue == null)
                {
                    // Returning here means no property is changed and nothing is logged, so a null
                    // argument is silent.
                    return;
                }
                // Columns are applied in the order the caller lists them, and a repeated name just
                // assigns the same value again. An empty list changes nothing. A null array passed
                // in place of the params list makes the foreach throw, and that exception is
                // caught and logged below.
                foreach (String vColumn in aValueColumns)
                {
                    // The string switch is case-sensitive and exact, so "title" or "Title "
                    // matches no case; names with no case fall through the switch and are ignored
                    // without any error or log entry.
                    switch (vColumn)
                    {
                        // Identity and parent keys (UUID, ID, PlanUUID, PlanID, GroupUUID,
                        // GroupID) are copied like any other column, so listing them re-points the
                        // target object at another record or parent; they have no "Bak" partner
                        // here.
                        case
                        "UUID":
                            aSource.UUID = aValue.UUID;
                            break;
                        case
                        "ID":
                            aSource.ID = aValue.ID;
                            break;
                        case
                        "PlanUUID":
                            aSource.PlanUUID = aValue.PlanUUID;
                            break;
                        case
                        "PlanID":
                            aSource.PlanID = aValue.PlanID;
                            break;
                        case
                        "GroupUUID":
                            aSource.GroupUUID = aValue.GroupUUID;
                            break;
                        case
                        "GroupID":
                            aSource.GroupID = aValue.GroupID;
                            break;
                        // The four status columns are copied on their own, and listing one does
                        // not touch the others.
                        case
                        "ConflictsStatus":
                            aSource.ConflictsStatus = aValue.ConflictsStatus;
                            break;
                        case
                        "RepeatStatus":
                            aSource.RepeatStatus = aValue.RepeatStatus;
                            break;
                        case
                        "OnlineStatus":
                            aSource.OnlineStatus = aValue.OnlineStatus;
                            break;
                        case
                        "LocalStatus":
                            aSource.LocalStatus = aValue.LocalStatus;
                            break;
                        // From here most content columns come in pairs such as Tag and TagBak;
                        // each half must be named separately. For example, Edit(target, value,
                        // "Title") sets target.Title but leaves target.TitleBak as it was.
                        case
                        "Tag":
                            aSource.Tag = aValue.Tag;
                            break;
                        case
                        "TagBak":
                            aSource.TagBak = aValue.TagBak;
                            break;
                        case
                        "Title":
                            aSource.Title = aValue.Title;
                            break;
                        case
                        "TitleBak":
                            aSource.TitleBak = aValue.TitleBak;
                            break;
                        case
                        "ShowUrl":
                            aSource.ShowUrl = aValue.ShowUrl;
                            break;
                        case
                        "ShowUrlBak":
                            aSource.ShowUrlBak = aValue.ShowUrlBak;
                            break;
                        case
                        "TargetUrl":
                            aSource.TargetUrl = aValue.TargetUrl;
                            break;
                        case
                        "TargetUrlBak":
                            aSource.TargetUrlBak = aValue.TargetUrlBak;
                            break;
                        // The first product block covers title, description, the ProH11 and ProH12
                        // lines, price, link and picture, each with its own "Bak" column.
                        case
                        "ProTitle1":
                            aSource.ProTitle1 = aValue.ProTitle1;
                            break;
                        case
                        "ProTitle1Bak":
                            aSource.ProTitle1Bak = aValue.ProTitle1Bak;
                            break;
                        case
                        "ProDesc1":
                            aSource.ProDesc1 = aValue.ProDesc1;
                            break;
                        case
                        "ProDesc1Bak":
                            aSource.ProDesc1Bak = aValue.ProDesc1Bak;
                            break;
                        case
                        "ProH11":
                            aSource.ProH11 = aValue.ProH11;
                            break;
                        case
                        "ProH11Bak":
                            aSource.ProH11Bak = aValue.ProH11Bak;
                            break;
                        case
                        "ProH12":
                            aSource.ProH12 = aValue.ProH12;
                            break;
                        case
                        "ProH12Bak":
                            aSource.ProH12Bak = aValue.ProH12Bak;
                            break;
                        case
                        "ProPrice1":
                            aSource.ProPrice1 = aValue.ProPrice1;
                            break;
                        case
                        "ProPrice1Bak":
                            aSource.ProPrice1Bak = aValue.ProPrice1Bak;
                            break;
                        case
                        "ProUrl1":
                            aSource.ProUrl1 = aValue.ProUrl1;
                            break;
                        case
                        "ProUrl1Bak":
                            aSource.ProUrl1Bak = aValue.ProUrl1Bak;
                            break;
                        case
                        "ProPicImg1":
                            aSource.ProPicImg1 = aValue.ProPicImg1;
                            break;
                        case
                        "ProPicImg1Bak":
                            aSource.ProPicImg1Bak = aValue.ProPicImg1Bak;
                            break;
                        // The second product block mirrors the first with index 2 (ProH21, ProH22
                        // and so on), and its columns are again independent of product 1's.
                        case
                        "ProTitle2":
                            aSource.ProTitle2 = aValue.ProTitle2;
                            break;
                        case
                        "ProTitle2Bak":
                            aSource.ProTitle2Bak = aValue.ProTitle2Bak;
                            break;
                        case
                        "ProDesc2":
                            aSource.ProDesc2 = aValue.ProDesc2;
                            break;
                        case
                        "ProDesc2Bak":
                            aSource.ProDesc2Bak = aValue.ProDesc2Bak;
                            break;
                        case
                        "ProH21":
                            aSource.ProH21 = aValue.ProH21;
                            break;
                        case
                        "ProH21Bak":
                            aSource.ProH21Bak = aValue.ProH21Bak;
                            break;
                        case
                        "ProH22":
                            aSource.ProH22 = aValue.ProH22;
                            break;
                        case
                        "ProH22Bak":
                            aSource.ProH22Bak = aValue.ProH22Bak;
                            break;
                        case
                        "ProPrice2":
                            aSource.ProPrice2 = aValue.ProPrice2;
                            break;
                        case
                        "ProPrice2Bak":
                            aSource.ProPrice2Bak = aValue.ProPrice2Bak;
                            break;
                        case
                        "ProUrl2":
                            aSource.ProUrl2 = aValue.ProUrl2;
                            break;
                        case
                        "ProUrl2Bak":
                            aSource.ProUrl2Bak = aValue.ProUrl2Bak;
                            break;
                        case
                        "ProPicImg2":
                            aSource.ProPicImg2 = aValue.ProPicImg2;
                            break;
                        case
                        "ProPicImg2Bak":
                            aSource.ProPicImg2Bak = aValue.ProPicImg2Bak;
                            break;
                        // Pause and Repeat follow the same pattern of a current value plus a
                        // separately named "Bak" value.
                        case
                        "Pause":
                            aSource.Pause = aValue.Pause;
                            break;
                        case
                        "PauseBak":
                            aSource.PauseBak = aValue.PauseBak;
                            break;
                        case
                        "Repeat":
                            aSource.Repeat = aValue.Repeat;
                            break;
                        case
                        "RepeatBak":
                            aSource.RepeatBak = aValue.RepeatBak;
                            break;
                        // Reason has no "Bak" counterpart in this switch, so only the one property
                        // can be changed.
                        case
                        "Reason":
                            aSource.Reason = aValue.Reason;
                            break;
                        // For the three library relation columns the "Bak" case comes before the
                        // main case, which does not matter, because execution order follows
                        // aValueColumns, not the order of the cases.
                        case
                        "PhoneLibRelationsBak":
                            aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                            break;
                        case
                        "PhoneLibRelations":
                            aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                            break;
                        case
                        "AppLibRelationsBak":
                            aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                            break;
                        case
                        "AppLibRelations":
                            aSource.AppLibRelations = aValue.AppLibRelations;
                            break;
                        case
                        "ImageLibRelationsBak":
                            aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                            break;
                        case
                        "ImageLibRelations":
                            aSource.ImageLibRelations = aValue.ImageLibRelations;
                            break;
                        // LastUpdateTime changes only when it is listed, so a caller that wants
                        // the timestamp to move along with other columns must include this name.
                        case
                        "LastUpdateTime":
                            aSource.LastUpdateTime = aValue.LastUpdateTime;
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors go only to the application logger; the method returns normally
                // afterwards, so callers see no failure.
                LogContext.GetLogger().Print.Error(e);
            }
        }

    }
}
