/*
 * Copies the current row of a DbDataReader into an MSeniorIosMulti by passing each column's raw
 * value to the model's matching SqlSet method. With no column list, it reads a fixed set of 48
 * columns by name. With a column list, it reads only the listed columns and dispatches each by
 * name through a switch. The reader must already be positioned on a row (for example after Read
 * returned true), since this method never advances it. Any exception is logged and swallowed, so
 * the model can be left partly filled.
 */
using System;
using Editor.Domain.EditorDB;
using System.Data.Common;
using Editor.Domain.SQL.Model;
using System.Security.Cryptography;
using System.Web;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosMulti
    {
        
        /// <summary>
        /// 将DataReader中的对象赋值到TargetModel对象
        /// </summary>
        /// <param name="aReader"></param>
        /// <param name="aTargetModel"></param>
        /// <param name="aColumns"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MSeniorIosMulti aTargetModel, params SqlColumn[] aColumns)
        {
            // Everything is inside one try, so the first failure stops the mapping at that point.
            // That failure may be a column name the indexer cannot find, or an error inside a
            // setter. Fields assigned before it keep their new values, and the remaining fields
            // keep whatever they held before the call.
            try
            {
                
                // A null model returns before the reader is touched, and nothing is logged for it.
                if (aTargetModel==null)
                {
                    return;
                }
                // A null array and an empty array both select the full mapping. A call such as
                // ReaderToModel(reader, model) with no trailing arguments produces an empty params
                // array, so this branch is the default path.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // Values are handed over as plain objects, which can include DBNull.Value for
                    // NULL columns; any conversion is left to the setters. Every column named in
                    // this block must be present in the result set. If a query selects fewer, the
                    // first missing name makes the indexer throw, and the columns after it are not
                    // mapped.
                    aTargetModel.SqlSetUUID( aReader["UUID"]);
                    aTargetModel.SqlSetID( aReader["ID"]);
                    aTargetModel.SqlSetPlanUUID( aReader["PlanUUID"]);
                    aTargetModel.SqlSetPlanID( aReader["PlanID"]);
                    aTargetModel.SqlSetGroupUUID( aReader["GroupUUID"]);
                    aTargetModel.SqlSetGroupID( aReader["GroupID"]);
                    aTargetModel.SqlSetConflictsStatus( aReader["ConflictsStatus"]);
                    aTargetModel.SqlSetRepeatStatus( aReader["RepeatStatus"]);
                    aTargetModel.SqlSetOnlineStatus( aReader["OnlineStatus"]);
                    aTargetModel.SqlSetLocalStatus( aReader["LocalStatus"]);
                    aTargetModel.SqlSetTag( aReader["Tag"]);
                    aTargetModel.SqlSetTagBak( aReader["TagBak"]);
                    aTargetModel.SqlSetTitle( aReader["Title"]);
                    aTargetModel.SqlSetTitleBak( aReader["TitleBak"]);
                    aTargetModel.SqlSetShowUrl( aReader["ShowUrl"]);
                    aTargetModel.SqlSetShowUrlBak( aReader["ShowUrlBak"]);
                    aTargetModel.SqlSetTargetUrl( aReader["TargetUrl"]);
                    aTargetModel.SqlSetTargetUrlBak( aReader["TargetUrlBak"]);
                    aTargetModel.SqlSetAppname1H1( aReader["Appname1H1"]);
                    aTargetModel.SqlSetAppname1H1Bak( aReader["Appname1H1Bak"]);
                    aTargetModel.SqlSetPic1Img( aReader["Pic1Img"]);
                    aTargetModel.SqlSetPic1ImgBak( aReader["Pic1ImgBak"]);
                    // The database column name contains an underscore (Iosdownload_url1) while the
                    // setter name does not. The name passed to the reader must use the underscore
                    // form.
                    aTargetModel.SqlSetIosdownloadUrl1( aReader["Iosdownload_url1"]);
                    aTargetModel.SqlSetIosdownloadUrl1Bak( aReader["Iosdownload_url1Bak"]);
                    aTargetModel.SqlSetAppname2H1( aReader["Appname2H1"]);
                    aTargetModel.SqlSetAppname2H1Bak( aReader["Appname2H1Bak"]);
                    aTargetModel.SqlSetPic2Img( aReader["Pic2Img"]);
                    aTargetModel.SqlSetPic2ImgBak( aReader["Pic2ImgBak"]);
                    aTargetModel.SqlSetIosdownloadUrl2( aReader["Iosdownload_url2"]);
                    aTargetModel.SqlSetIosdownloadUrl2Bak( aReader["Iosdownload_url2Bak"]);
                    aTargetModel.SqlSetAppname3H1( aReader["Appname3H1"]);
                    aTargetModel.SqlSetAppname3H1Bak( aReader["Appname3H1Bak"]);
                    aTargetModel.SqlSetPic3Img( aReader["Pic3Img"]);
                    aTargetModel.SqlSetPic3ImgBak( aReader["Pic3ImgBak"]);
                    aTargetModel.SqlSetIosdownloadUrl3( aReader["Iosdownload_url3"]);
                    aTargetModel.SqlSetIosdownloadUrl3Bak( aReader["Iosdownload_url3Bak"]);
                    aTargetModel.SqlSetPause( aReader["Pause"]);
                    aTargetModel.SqlSetPauseBak( aReader["PauseBak"]);
                    aTargetModel.SqlSetRepeat( aReader["Repeat"]);
                    aTargetModel.SqlSetRepeatBak( aReader["RepeatBak"]);
                    aTargetModel.SqlSetReason( aReader["Reason"]);
                    // From here the Bak column of each pair is read before its partner, the
                    // reverse of the earlier pairs. This matters only for deciding which fields
                    // were already set when a failure occurs partway.
                    aTargetModel.SqlSetPhoneLibRelationsBak( aReader["PhoneLibRelationsBak"]);
                    aTargetModel.SqlSetPhoneLibRelations( aReader["PhoneLibRelations"]);
                    aTargetModel.SqlSetAppLibRelationsBak( aReader["AppLibRelationsBak"]);
                    aTargetModel.SqlSetAppLibRelations( aReader["AppLibRelations"]);
                    aTargetModel.SqlSetImageLibRelationsBak( aReader["ImageLibRelationsBak"]);
                    aTargetModel.SqlSetImageLibRelations( aReader["ImageLibRelations"]);
                    // LastUpdateTime is assigned last, so it is set only when every earlier column
                    // was read and set without error.
                    aTargetModel.SqlSetLastUpdateTime( aReader["LastUpdateTime"]);
                }
                else
                {
                    // Columns are applied in the caller's order. If the same name appears twice,
                    // the same field is set twice from the same row.
                    foreach (SqlColumn item in aColumns)
                    {
                        object vv = null;
                        // The value is read before the name is matched. A listed name that has no
                        // case below must still exist in the result set: it is fetched and then
                        // ignored, and if it is missing the indexer throws and aborts the rest of
                        // the list.
                        vv = aReader[item.ColumnName];
                        // The switch compares names exactly and case-sensitively. A name such as
                        // "uuid" matches no case even if the reader's own lookup found the column,
                        // so no field is set for it.
                        switch (item.ColumnName)
                        {
                            case "UUID": aTargetModel.SqlSetUUID( vv); break;
                            case "ID": aTargetModel.SqlSetID( vv); break;
                            case "PlanUUID": aTargetModel.SqlSetPlanUUID( vv); break;
                            case "PlanID": aTargetModel.SqlSetPlanID( vv); break;
                            case "GroupUUID": aTargetModel.SqlSetGroupUUID( vv); break;
                            case "GroupID": aTargetModel.SqlSetGroupID( vv); break;
                            case "ConflictsStatus": aTargetModel.SqlSetConflictsStatus( vv); break;
                            case "RepeatStatus": aTargetModel.SqlSetRepeatStatus( vv); break;
                            case "OnlineStatus": aTargetModel.SqlSetOnlineStatus( vv); break;
                            case "LocalStatus": aTargetModel.SqlSetLocalStatus( vv); break;
                            case "Tag": aTargetModel.SqlSetTag( vv); break;
                            case "TagBak": aTargetModel.SqlSetTagBak( vv); break;
                            case "Title": aTargetModel.SqlSetTitle( vv); break;
                            case "TitleBak": aTargetModel.SqlSetTitleBak( vv); break;
                            case "ShowUrl": aTargetModel.SqlSetShowUrl( vv); break;
                            case "ShowUrlBak": aTargetModel.SqlSetShowUrlBak( vv); break;
                            case "TargetUrl": aTargetModel.SqlSetTargetUrl( vv); break;
                            case "TargetUrlBak": aTargetModel.SqlSetTargetUrlBak( vv); break;
                            case "Appname1H1": aTargetModel.SqlSetAppname1H1( vv); break;
                            case "Appname1H1Bak": aTargetModel.SqlSetAppname1H1Bak( vv); break;
                            case "Pic1Img": aTargetModel.SqlSetPic1Img( vv); break;
                            case "Pic1ImgBak": aTargetModel.SqlSetPic1ImgBak( vv); break;
                            // As in the full mapping, the three download URL columns must be named
                            // with the underscore, for example "Iosdownload_url1". The matching
                            // setter names omit it.
                            case "Iosdownload_url1": aTargetModel.SqlSetIosdownloadUrl1( vv); break;
                            case "Iosdownload_url1Bak": aTargetModel.SqlSetIosdownloadUrl1Bak( vv); break;
                            case "Appname2H1": aTargetModel.SqlSetAppname2H1( vv); break;
                            case "Appname2H1Bak": aTargetModel.SqlSetAppname2H1Bak( vv); break;
                            case "Pic2Img": aTargetModel.SqlSetPic2Img( vv); break;
                            case "Pic2ImgBak": aTargetModel.SqlSetPic2ImgBak( vv); break;
                            case "Iosdownload_url2": aTargetModel.SqlSetIosdownloadUrl2( vv); break;
                            case "Iosdownload_url2Bak": aTargetModel.SqlSetIosdownloadUrl2Bak( vv); break;
                            case "Appname3H1": aTargetModel.SqlSetAppname3H1( vv); break;
                            case "Appname3H1Bak": aTargetModel.SqlSetAppname3H1Bak( vv); break;
                            case "Pic3Img": aTargetModel.SqlSetPic3Img( vv); break;
                            case "Pic3ImgBak": aTargetModel.SqlSetPic3ImgBak( vv); break;
                            case "Iosdownload_url3": aTargetModel.SqlSetIosdownloadUrl3( vv); break;
                            case "Iosdownload_url3Bak": aTargetModel.SqlSetIosdownloadUrl3Bak( vv); break;
                            case "Pause": aTargetModel.SqlSetPause( vv); break;
                            case "PauseBak": aTargetModel.SqlSetPauseBak( vv); break;
                            case "Repeat": aTargetModel.SqlSetRepeat( vv); break;
                            case "RepeatBak": aTargetModel.SqlSetRepeatBak( vv); break;
                            // Reason has no Bak partner in either mapping path, unlike the
                            // neighbouring fields.
                            case "Reason": aTargetModel.SqlSetReason( vv); break;
                            case "PhoneLibRelationsBak": aTargetModel.SqlSetPhoneLibRelationsBak( vv); break;
                            case "PhoneLibRelations": aTargetModel.SqlSetPhoneLibRelations( vv); break;
                            case "AppLibRelationsBak": aTargetModel.SqlSetAppLibRelationsBak( vv); break;
                            case "AppLibRelations": aTargetModel.SqlSetAppLibRelations( vv); break;
                            case "ImageLibRelationsBak": aTargetModel.SqlSetImageLibRelationsBak( vv); break;
                            case "ImageLibRelations": aTargetModel.SqlSetImageLibRelations( vv); break;
                            case "LastUpdateTime": aTargetModel.SqlSetLastUpdateTime( vv); break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After logging, the method returns normally, so a caller cannot tell from the
                // call itself whether the model was fully populated.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                
            }
        }	
    }
}
