/*
 * Fills an MSeniorIosDetail from the row a DbDataReader currently points at, by handing each
 * column's raw object value to the model's matching SqlSet method. ReaderToModel either copies
 * every known column or, when the caller passes SqlColumn entries, only the named ones, so a query
 * that selected a subset of columns can still be mapped onto the same model type. The caller must
 * already have moved the reader onto a row; the method never advances, rewinds or closes it. Any
 * exception during the copy is logged and swallowed, so the caller gets no signal and the model
 * can be left partly filled.
 */
using System;

using Editor.DalSQLite.EditorDB;
using Editor.Domain;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// JW_SeniorIosDetail操作业务逻辑
    /// </summary>
    public partial class BSeniorIosDetail
    {
        /// <summary>
        /// 读取模型
        /// <param name="aReader"></param>
        /// <param name="aTargetModel"></param>
        /// <param name="aColumns"></param>
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ReaderToModel(System.Data.Common.DbDataReader aReader, MSeniorIosDetail aTargetModel, params SqlColumn[] aColumns)
        {
            // Everything, including the null check, sits inside the try, so a null reader, a
            // reader not yet positioned on a row, or a column name the result set lacks all end in
            // the catch at the bottom rather than reaching the caller.
            try
            {
                // A null model stops the method before the reader is touched, so nothing is read
                // and nothing is logged; by contrast a null reader with a non-null model fails at
                // the first indexer call and is logged.
                if (aTargetModel == null) return;

                // Null and an empty params array are treated alike, so calling
                // ReaderToModel(reader, model) with no columns takes this full path, which reads
                // all 60 names listed below.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // In the full path every one of these names must exist in the result set,
                    // because each is looked up by name; if a SELECT omits one, that lookup
                    // throws, the fields set before it keep their new values and those after it
                    // are never set. Values are passed as the raw object from the reader, so a
                    // database NULL arrives at the setter as DBNull.Value and any conversion is
                    // left to the SqlSet method.
                    aTargetModel.SqlSetUUID(aReader["UUID"]);
                    aTargetModel.SqlSetID(aReader["ID"]);
                    aTargetModel.SqlSetPlanUUID(aReader["PlanUUID"]);
                    aTargetModel.SqlSetPlanID(aReader["PlanID"]);
                    aTargetModel.SqlSetGroupUUID(aReader["GroupUUID"]);
                    aTargetModel.SqlSetGroupID(aReader["GroupID"]);
                    // The four status columns are read like every other column: the setter
                    // receives whatever object type the provider returns for that column, with no
                    // conversion or range check in this method.
                    aTargetModel.SqlSetConflictsStatus(aReader["ConflictsStatus"]);
                    aTargetModel.SqlSetRepeatStatus(aReader["RepeatStatus"]);
                    aTargetModel.SqlSetOnlineStatus(aReader["OnlineStatus"]);
                    aTargetModel.SqlSetLocalStatus(aReader["LocalStatus"]);
                    aTargetModel.SqlSetTag(aReader["Tag"]);
                    aTargetModel.SqlSetTagBak(aReader["TagBak"]);
                    // Most content fields come in pairs with a Bak column; both halves of a pair
                    // are read independently from the same row, and this method neither compares
                    // them nor copies one into the other.
                    aTargetModel.SqlSetTitle(aReader["Title"]);
                    aTargetModel.SqlSetTitleBak(aReader["TitleBak"]);
                    aTargetModel.SqlSetShowUrl(aReader["ShowUrl"]);
                    aTargetModel.SqlSetShowUrlBak(aReader["ShowUrlBak"]);
                    aTargetModel.SqlSetTargetUrl(aReader["TargetUrl"]);
                    aTargetModel.SqlSetTargetUrlBak(aReader["TargetUrlBak"]);
                    aTargetModel.SqlSetAppnameH1(aReader["AppnameH1"]);
                    aTargetModel.SqlSetAppnameH1Bak(aReader["AppnameH1Bak"]);
                    aTargetModel.SqlSetAppdescText(aReader["AppdescText"]);
                    aTargetModel.SqlSetAppdescTextBak(aReader["AppdescTextBak"]);
                    aTargetModel.SqlSetAppTag1(aReader["AppTag1"]);
                    aTargetModel.SqlSetAppTag1Bak(aReader["AppTag1Bak"]);
                    aTargetModel.SqlSetAppTag2(aReader["AppTag2"]);
                    aTargetModel.SqlSetAppTag2Bak(aReader["AppTag2Bak"]);
                    aTargetModel.SqlSetAppLongDescText(aReader["AppLongDescText"]);
                    aTargetModel.SqlSetAppLongDescTextBak(aReader["AppLongDescTextBak"]);
                    // PicImg and Pic1Img to Pic6Img, each with its Bak column, make fourteen reads
                    // here; all are passed through untouched, so whatever form the database stores
                    // them in is what the setters receive.
                    aTargetModel.SqlSetPicImg(aReader["PicImg"]);
                    aTargetModel.SqlSetPicImgBak(aReader["PicImgBak"]);
                    aTargetModel.SqlSetPic1Img(aReader["Pic1Img"]);
                    aTargetModel.SqlSetPic1ImgBak(aReader["Pic1ImgBak"]);
                    aTargetModel.SqlSetPic2Img(aReader["Pic2Img"]);
                    aTargetModel.SqlSetPic2ImgBak(aReader["Pic2ImgBak"]);
                    aTargetModel.SqlSetPic3Img(aReader["Pic3Img"]);
                    aTargetModel.SqlSetPic3ImgBak(aReader["Pic3ImgBak"]);
                    aTargetModel.SqlSetPic4Img(aReader["Pic4Img"]);
                    aTargetModel.SqlSetPic4ImgBak(aReader["Pic4ImgBak"]);
                    aTargetModel.SqlSetPic5Img(aReader["Pic5Img"]);
                    aTargetModel.SqlSetPic5ImgBak(aReader["Pic5ImgBak"]);
                    aTargetModel.SqlSetPic6Img(aReader["Pic6Img"]);
                    aTargetModel.SqlSetPic6ImgBak(aReader["Pic6ImgBak"]);
                    aTargetModel.SqlSetIosdownloadUrl(aReader["IosdownloadUrl"]);
                    aTargetModel.SqlSetIosdownloadUrlBak(aReader["IosdownloadUrlBak"]);
                    aTargetModel.SqlSetPackageNameH1(aReader["PackageNameH1"]);
                    aTargetModel.SqlSetPackageNameH1Bak(aReader["PackageNameH1Bak"]);
                    aTargetModel.SqlSetPackageVersionH1(aReader["PackageVersionH1"]);
                    aTargetModel.SqlSetPackageVersionH1Bak(aReader["PackageVersionH1Bak"]);
                    aTargetModel.SqlSetPause(aReader["Pause"]);
                    aTargetModel.SqlSetPauseBak(aReader["PauseBak"]);
                    aTargetModel.SqlSetRepeat(aReader["Repeat"]);
                    aTargetModel.SqlSetRepeatBak(aReader["RepeatBak"]);
                    aTargetModel.SqlSetReason(aReader["Reason"]);
                    // For the three relation pairs the Bak column is read before the main one, and
                    // the switch below lists those cases in the same order.
                    aTargetModel.SqlSetPhoneLibRelationsBak(aReader["PhoneLibRelationsBak"]);
                    aTargetModel.SqlSetPhoneLibRelations(aReader["PhoneLibRelations"]);
                    aTargetModel.SqlSetAppLibRelationsBak(aReader["AppLibRelationsBak"]);
                    aTargetModel.SqlSetAppLibRelations(aReader["AppLibRelations"]);
                    aTargetModel.SqlSetImageLibRelationsBak(aReader["ImageLibRelationsBak"]);
                    aTargetModel.SqlSetImageLibRelations(aReader["ImageLibRelations"]);
                    // LastUpdateTime is read last, so if any lookup above throws it is among the
                    // fields left holding whatever the model had before the call.
                    aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
                }
                else
                {
                    // Columns are handled in the order the caller gives. Example: passing columns
                    // for UUID and Title reads exactly those two values, calls SqlSetUUID and then
                    // SqlSetTitle, and leaves the other 58 fields of the model as they were. A
                    // name listed twice is read twice and its setter runs twice.
                    foreach (var column in aColumns)
                    {
                        // A null entry in aColumns fails when its ColumnName is read, which lands
                        // in the catch and skips every column after it.
                        object o = null;
                        // The value is fetched before the switch, so a name the switch does not
                        // know is still looked up in the reader: if the reader has that column the
                        // value is simply discarded, and if it does not, the lookup throws and
                        // ends the whole loop in the catch, skipping any columns after it.
                        o = aReader[column.ColumnName];
                        // The switch uses exact, case-sensitive string matching, so a SqlColumn
                        // whose ColumnName differs only in case, such as "uuid", matches no case
                        // and sets nothing, even if the reader lookup above succeeded for it.
                        switch (column.ColumnName)
                        {
                            // Each case names the same column as one line of the full path above,
                            // so a column added to the model needs both a line there and a case
                            // here; otherwise it is read in one mode and ignored in the other.
                            case "UUID":
                                {
                                    aTargetModel.SqlSetUUID(o);
                                    break;
                                }
                            case "ID":
                                {
                                    aTargetModel.SqlSetID(o);
                                    break;
                                }
                            case "PlanUUID":
                                {
                                    aTargetModel.SqlSetPlanUUID(o);
                                    break;
                                }
                            case "PlanID":
                                {
                                    aTargetModel.SqlSetPlanID(o);
                                    break;
                                }
                            case "GroupUUID":
                                {
                                    aTargetModel.SqlSetGroupUUID(o);
                                    break;
                                }
                            case "GroupID":
                                {
                                    aTargetModel.SqlSetGroupID(o);
                                    break;
                                }
                            case "ConflictsStatus":
                                {
                                    aTargetModel.SqlSetConflictsStatus(o);
                                    break;
                                }
                            case "RepeatStatus":
                                {
                                    aTargetModel.SqlSetRepeatStatus(o);
                                    break;
                                }
                            case "OnlineStatus":
                                {
                                    aTargetModel.SqlSetOnlineStatus(o);
                                    break;
                                }
                            case "LocalStatus":
                                {
                                    aTargetModel.SqlSetLocalStatus(o);
                                    break;
                                }
                            case "Tag":
                                {
                                    aTargetModel.SqlSetTag(o);
                                    break;
                                }
                            case "TagBak":
                                {
                                    aTargetModel.SqlSetTagBak(o);
                                    break;
                                }
                            case "Title":
                                {
                                    aTargetModel.SqlSetTitle(o);
                                    break;
                                }
                            case "TitleBak":
                                {
                                    aTargetModel.SqlSetTitleBak(o);
                                    break;
                                }
                            case "ShowUrl":
                                {
                                    aTargetModel.SqlSetShowUrl(o);
                                    break;
                                }
                            case "ShowUrlBak":
                                {
                                    aTargetModel.SqlSetShowUrlBak(o);
                                    break;
                                }
                            case "TargetUrl":
                                {
                                    aTargetModel.SqlSetTargetUrl(o);
                                    break;
                                }
                            case "TargetUrlBak":
                                {
                                    aTargetModel.SqlSetTargetUrlBak(o);
                                    break;
                                }
                            case "AppnameH1":
                                {
                                    aTargetModel.SqlSetAppnameH1(o);
                                    break;
                                }
                            case "AppnameH1Bak":
                                {
                                    aTargetModel.SqlSetAppnameH1Bak(o);
                                    break;
                                }
                            case "AppdescText":
                                {
                                    aTargetModel.SqlSetAppdescText(o);
                                    break;
                                }
                            case "AppdescTextBak":
                                {
                                    aTargetModel.SqlSetAppdescTextBak(o);
                                    break;
                                }
                            case "AppTag1":
                                {
                                    aTargetModel.SqlSetAppTag1(o);
                                    break;
                                }
                            case "AppTag1Bak":
                                {
                                    aTargetModel.SqlSetAppTag1Bak(o);
                                    break;
                                }
                            case "AppTag2":
                                {
                                    aTargetModel.SqlSetAppTag2(o);
                                    break;
                                }
                            case "AppTag2Bak":
                                {
                                    aTargetModel.SqlSetAppTag2Bak(o);
                                    break;
                                }
                            case "AppLongDescText":
                                {
                                    aTargetModel.SqlSetAppLongDescText(o);
                                    break;
                                }
                            case "AppLongDescTextBak":
                                {
                                    aTargetModel.SqlSetAppLongDescTextBak(o);
                                    break;
                                }
                            // These picture cases mirror the fourteen picture reads of the full
                            // path, one case per column, with the Bak case following its main
                            // column.
                            case "PicImg":
                                {
                                    aTargetModel.SqlSetPicImg(o);
                                    break;
                                }
                            case "PicImgBak":
                                {
                                    aTargetModel.SqlSetPicImgBak(o);
                                    break;
                                }
                            case "Pic1Img":
                                {
                                    aTargetModel.SqlSetPic1Img(o);
                                    break;
                                }
                            case "Pic1ImgBak":
                                {
                                    aTargetModel.SqlSetPic1ImgBak(o);
                                    break;
                                }
                            case "Pic2Img":
                                {
                                    aTargetModel.SqlSetPic2Img(o);
                                    break;
                                }
                            case "Pic2ImgBak":
                                {
                                    aTargetModel.SqlSetPic2ImgBak(o);
                                    break;
                                }
                            case "Pic3Img":
                                {
                                    aTargetModel.SqlSetPic3Img(o);
                                    break;
                                }
                            case "Pic3ImgBak":
                                {
                                    aTargetModel.SqlSetPic3ImgBak(o);
                                    break;
                                }
                            case "Pic4Img":
                                {
                                    aTargetModel.SqlSetPic4Img(o);
                                    break;
                                }
                            case "Pic4ImgBak":
                                {
                                    aTargetModel.SqlSetPic4ImgBak(o);
                                    break;
                                }
                            case "Pic5Img":
                                {
                                    aTargetModel.SqlSetPic5Img(o);
                                    break;
                                }
                            case "Pic5ImgBak":
                                {
                                    aTargetModel.SqlSetPic5ImgBak(o);
                                    break;
                                }
                            case "Pic6Img":
                                {
                                    aTargetModel.SqlSetPic6Img(o);
                                    break;
                                }
                            case "Pic6ImgBak":
                                {
                                    aTargetModel.SqlSetPic6ImgBak(o);
                                    break;
                                }
                            case "IosdownloadUrl":
                                {
                                    aTargetModel.SqlSetIosdownloadUrl(o);
                                    break;
                                }
                            case "IosdownloadUrlBak":
                                {
                                    aTargetModel.SqlSetIosdownloadUrlBak(o);
                                    break;
                                }
                            case "PackageNameH1":
                                {
                                    aTargetModel.SqlSetPackageNameH1(o);
                                    break;
                                }
                            case "PackageNameH1Bak":
                                {
                                    aTargetModel.SqlSetPackageNameH1Bak(o);
                                    break;
                                }
                            case "PackageVersionH1":
                                {
                                    aTargetModel.SqlSetPackageVersionH1(o);
                                    break;
                                }
                            case "PackageVersionH1Bak":
                                {
                                    aTargetModel.SqlSetPackageVersionH1Bak(o);
                                    break;
                                }
                            // Pause and Repeat follow the same pattern as the content pairs: main
                            // and Bak are separate columns, and choosing only one of them in
                            // aColumns leaves the other field of the model unchanged.
                            case "Pause":
                                {
                                    aTargetModel.SqlSetPause(o);
                                    break;
                                }
                            case "PauseBak":
                                {
                                    aTargetModel.SqlSetPauseBak(o);
                                    break;
                                }
                            case "Repeat":
                                {
                                    aTargetModel.SqlSetRepeat(o);
                                    break;
                                }
                            case "RepeatBak":
                                {
                                    aTargetModel.SqlSetRepeatBak(o);
                                    break;
                                }
                            // Reason has a single column with no Bak partner, so selecting it sets
                            // just that one field.
                            case "Reason":
                                {
                                    aTargetModel.SqlSetReason(o);
                                    break;
                                }
                            // As in the full path, the Bak case of each relation pair comes before
                            // its main case; the order of cases has no effect on matching, since
                            // each name matches at most one case.
                            case "PhoneLibRelationsBak":
                                {
                                    aTargetModel.SqlSetPhoneLibRelationsBak(o);
                                    break;
                                }
                            case "PhoneLibRelations":
                                {
                                    aTargetModel.SqlSetPhoneLibRelations(o);
                                    break;
                                }
                            case "AppLibRelationsBak":
                                {
                                    aTargetModel.SqlSetAppLibRelationsBak(o);
                                    break;
                                }
                            case "AppLibRelations":
                                {
                                    aTargetModel.SqlSetAppLibRelations(o);
                                    break;
                                }
                            case "ImageLibRelationsBak":
                                {
                                    aTargetModel.SqlSetImageLibRelationsBak(o);
                                    break;
                                }
                            case "ImageLibRelations":
                                {
                                    aTargetModel.SqlSetImageLibRelations(o);
                                    break;
                                }
                            // There is no default branch, so any name matched by no case, whether
                            // unknown or misspelled, falls out of the switch silently and raises
                            // no error here.
                            case "LastUpdateTime":
                                {
                                    aTargetModel.SqlSetLastUpdateTime(o);
                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged through the application logger and not rethrown, so the
                // method returns normally and callers cannot tell a full fill from a partial one.
                // Because the method is marked NoInlining, the JIT keeps it as its own frame, so
                // it appears by name in the stack trace that is logged.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
