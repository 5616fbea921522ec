/*
 * Copies the current row of a DbDataReader into an MSeniorIosMultiSupremacy model by handing each
 * column's raw object value to the model's matching SqlSet method. With no column list, every
 * known column is read in a fixed order. With a list, only the listed columns are read and
 * dispatched by name. Any exception is logged and swallowed, so the caller gets a possibly partly
 * filled model and no error. The reader must already be on a row (Read returned true); otherwise
 * the first indexer access throws and the method only logs it.
 */
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Data.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
  public partial class BSeniorIosMultiSupremacy
  {
    /// <summary>
    /// NoInlining stops the JIT from inlining this method, so it stays a distinct frame in the
    /// stack traces the catch block logs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ReaderToModel(DbDataReader aReader, MSeniorIosMultiSupremacy aTargetModel, params SqlColumn[] aColumns)
    {
      // The try covers both mapping paths. A failure on any column stops all later assignments,
      // but setters that already ran keep their values on the model.
      try
      {
        // A null target returns at once, before anything is read from the reader, and nothing is
        // logged.
        if (aTargetModel == null)
        {
          return;
        }

        // 映射所有列
        if (aColumns == null || aColumns.Length == 0)
        {
          // The columns are read one after another, so order matters when the result set lacks a
          // column. For example, if the query omits "Tag", the indexer throws there: UUID through
          // LocalStatus are already set, and Tag onward keep their previous values. Database NULLs
          // reach the setters as DBNull.Value, and converting them is left to each setter.
          aTargetModel.SqlSetUUID(aReader[("UUID")]);
          aTargetModel.SqlSetID(aReader[("ID")]);
          aTargetModel.SqlSetPlanUUID(aReader[("PlanUUID")]);
          aTargetModel.SqlSetPlanID(aReader[("PlanID")]);
          aTargetModel.SqlSetGroupUUID(aReader[("GroupUUID")]);
          aTargetModel.SqlSetGroupID(aReader[("GroupID")]);
          aTargetModel.SqlSetConflictsStatus(aReader[("ConflictsStatus")]);
          aTargetModel.SqlSetRepeatStatus(aReader[("RepeatStatus")]);
          aTargetModel.SqlSetOnlineStatus(aReader[("OnlineStatus")]);
          aTargetModel.SqlSetLocalStatus(aReader[("LocalStatus")]);
          aTargetModel.SqlSetTag(aReader[("Tag")]);
          aTargetModel.SqlSetTagBak(aReader[("TagBak")]);
          aTargetModel.SqlSetTitle(aReader[("Title")]);
          aTargetModel.SqlSetTitleBak(aReader[("TitleBak")]);
          aTargetModel.SqlSetDescText(aReader[("DescText")]);
          aTargetModel.SqlSetDescTextBak(aReader[("DescTextBak")]);
          aTargetModel.SqlSetShowUrl(aReader[("ShowUrl")]);
          aTargetModel.SqlSetShowUrlBak(aReader[("ShowUrlBak")]);
          aTargetModel.SqlSetTargetUrl(aReader[("TargetUrl")]);
          aTargetModel.SqlSetTargetUrlBak(aReader[("TargetUrlBak")]);
          aTargetModel.SqlSetApp1Desc(aReader[("App1Desc")]);
          aTargetModel.SqlSetApp1DescBak(aReader[("App1DescBak")]);
          aTargetModel.SqlSetApp2Desc(aReader[("App2Desc")]);
          aTargetModel.SqlSetApp2DescBak(aReader[("App2DescBak")]);
          aTargetModel.SqlSetApp3Desc(aReader[("App3Desc")]);
          aTargetModel.SqlSetApp3DescBak(aReader[("App3DescBak")]);
          aTargetModel.SqlSetMore(aReader[("More")]);
          aTargetModel.SqlSetMoreBak(aReader[("MoreBak")]);
          aTargetModel.SqlSetPicImg(aReader[("PicImg")]);
          aTargetModel.SqlSetPicImgBak(aReader[("PicImgBak")]);
          aTargetModel.SqlSetApp1Name(aReader[("App1Name")]);
          aTargetModel.SqlSetApp1NameBak(aReader[("App1NameBak")]);
          aTargetModel.SqlSetPic1Img(aReader[("Pic1Img")]);
          aTargetModel.SqlSetPic1ImgBak(aReader[("Pic1ImgBak")]);
          aTargetModel.SqlSetApp1DownloadUrl(aReader[("App1DownloadUrl")]);
          aTargetModel.SqlSetApp1DownloadUrlBak(aReader[("App1DownloadUrlBak")]);
          aTargetModel.SqlSetApp2Name(aReader[("App2Name")]);
          aTargetModel.SqlSetApp2NameBak(aReader[("App2NameBak")]);
          aTargetModel.SqlSetPic2Img(aReader[("Pic2Img")]);
          aTargetModel.SqlSetPic2ImgBak(aReader[("Pic2ImgBak")]);
          aTargetModel.SqlSetApp2DownloadUrl(aReader[("App2DownloadUrl")]);
          aTargetModel.SqlSetApp2DownloadUrlBak(aReader[("App2DownloadUrlBak")]);
          aTargetModel.SqlSetApp3Name(aReader[("App3Name")]);
          aTargetModel.SqlSetApp3NameBak(aReader[("App3NameBak")]);
          aTargetModel.SqlSetPic3Img(aReader[("Pic3Img")]);
          aTargetModel.SqlSetPic3ImgBak(aReader[("Pic3ImgBak")]);
          aTargetModel.SqlSetApp3DownloadUrl(aReader[("App3DownloadUrl")]);
          aTargetModel.SqlSetApp3DownloadUrlBak(aReader[("App3DownloadUrlBak")]);
          aTargetModel.SqlSetPause(aReader[("Pause")]);
          aTargetModel.SqlSetPauseBak(aReader[("PauseBak")]);
          aTargetModel.SqlSetRepeat(aReader[("Repeat")]);
          aTargetModel.SqlSetRepeatBak(aReader[("RepeatBak")]);
          aTargetModel.SqlSetReason(aReader[("Reason")]);
          // In the relation pairs, the Bak column is read before its plain column, unlike the
          // earlier pairs. This only matters when one of them is missing from the result set.
          aTargetModel.SqlSetPhoneLibRelationsBak(aReader[("PhoneLibRelationsBak")]);
          aTargetModel.SqlSetPhoneLibRelations(aReader[("PhoneLibRelations")]);
          aTargetModel.SqlSetAppLibRelationsBak(aReader[("AppLibRelationsBak")]);
          aTargetModel.SqlSetAppLibRelations(aReader[("AppLibRelations")]);
          aTargetModel.SqlSetImageLibRelationsBak(aReader[("ImageLibRelationsBak")]);
          aTargetModel.SqlSetImageLibRelations(aReader[("ImageLibRelations")]);
          aTargetModel.SqlSetLastUpdateTime(aReader[("LastUpdateTime")]);
          // Returning here keeps the full mapping from also running the filtered loop below.
          return;
        }

        // Columns are applied in list order. A name listed twice is read and set twice, and the
        // later assignment wins. Only ColumnName is used from each SqlColumn.
        foreach (var item in aColumns)
        {
          object value = null;
          // The reader is indexed before the switch, so a name absent from the result set throws
          // even if no case would have handled it.
          value = aReader[item.ColumnName];
          // The switch compares strings exactly and is case-sensitive. With columns ["Title",
          // "ID"], Title is set first and then ID. A name such as "title" may still be found by
          // the reader lookup but falls through to default, so nothing is set.
          switch (item.ColumnName)
          {
            case ("UUID"):
              aTargetModel.SqlSetUUID(value);
              break;
            case ("ID"):
              aTargetModel.SqlSetID(value);
              break;
            case ("PlanUUID"):
              aTargetModel.SqlSetPlanUUID(value);
              break;
            case ("PlanID"):
              aTargetModel.SqlSetPlanID(value);
              break;
            case ("GroupUUID"):
              aTargetModel.SqlSetGroupUUID(value);
              break;
            case ("GroupID"):
              aTargetModel.SqlSetGroupID(value);
              break;
            case ("ConflictsStatus"):
              aTargetModel.SqlSetConflictsStatus(value);
              break;
            case ("RepeatStatus"):
              aTargetModel.SqlSetRepeatStatus(value);
              break;
            case ("OnlineStatus"):
              aTargetModel.SqlSetOnlineStatus(value);
              break;
            case ("LocalStatus"):
              aTargetModel.SqlSetLocalStatus(value);
              break;
            case ("Tag"):
              aTargetModel.SqlSetTag(value);
              break;
            case ("TagBak"):
              aTargetModel.SqlSetTagBak(value);
              break;
            case ("Title"):
              aTargetModel.SqlSetTitle(value);
              break;
            case ("TitleBak"):
              aTargetModel.SqlSetTitleBak(value);
              break;
            case ("DescText"):
              aTargetModel.SqlSetDescText(value);
              break;
            case ("DescTextBak"):
              aTargetModel.SqlSetDescTextBak(value);
              break;
            case ("ShowUrl"):
              aTargetModel.SqlSetShowUrl(value);
              break;
            case ("ShowUrlBak"):
              aTargetModel.SqlSetShowUrlBak(value);
              break;
            case ("TargetUrl"):
              aTargetModel.SqlSetTargetUrl(value);
              break;
            case ("TargetUrlBak"):
              aTargetModel.SqlSetTargetUrlBak(value);
              break;
            case ("App1Desc"):
              aTargetModel.SqlSetApp1Desc(value);
              break;
            case ("App1DescBak"):
              aTargetModel.SqlSetApp1DescBak(value);
              break;
            case ("App2Desc"):
              aTargetModel.SqlSetApp2Desc(value);
              break;
            case ("App2DescBak"):
              aTargetModel.SqlSetApp2DescBak(value);
              break;
            case ("App3Desc"):
              aTargetModel.SqlSetApp3Desc(value);
              break;
            case ("App3DescBak"):
              aTargetModel.SqlSetApp3DescBak(value);
              break;
            case ("More"):
              aTargetModel.SqlSetMore(value);
              break;
            case ("MoreBak"):
              aTargetModel.SqlSetMoreBak(value);
              break;
            case ("PicImg"):
              aTargetModel.SqlSetPicImg(value);
              break;
            case ("PicImgBak"):
              aTargetModel.SqlSetPicImgBak(value);
              break;
            case ("App1Name"):
              aTargetModel.SqlSetApp1Name(value);
              break;
            case ("App1NameBak"):
              aTargetModel.SqlSetApp1NameBak(value);
              break;
            case ("Pic1Img"):
              aTargetModel.SqlSetPic1Img(value);
              break;
            case ("Pic1ImgBak"):
              aTargetModel.SqlSetPic1ImgBak(value);
              break;
            case ("App1DownloadUrl"):
              aTargetModel.SqlSetApp1DownloadUrl(value);
              break;
            case ("App1DownloadUrlBak"):
              aTargetModel.SqlSetApp1DownloadUrlBak(value);
              break;
            case ("App2Name"):
              aTargetModel.SqlSetApp2Name(value);
              break;
            case ("App2NameBak"):
              aTargetModel.SqlSetApp2NameBak(value);
              break;
            case ("Pic2Img"):
              aTargetModel.SqlSetPic2Img(value);
              break;
            case ("Pic2ImgBak"):
              aTargetModel.SqlSetPic2ImgBak(value);
              break;
            case ("App2DownloadUrl"):
              aTargetModel.SqlSetApp2DownloadUrl(value);
              break;
            case ("App2DownloadUrlBak"):
              aTargetModel.SqlSetApp2DownloadUrlBak(value);
              break;
            case ("App3Name"):
              aTargetModel.SqlSetApp3Name(value);
              break;
            case ("App3NameBak"):
              aTargetModel.SqlSetApp3NameBak(value);
              break;
            case ("Pic3Img"):
              aTargetModel.SqlSetPic3Img(value);
              break;
            case ("Pic3ImgBak"):
              aTargetModel.SqlSetPic3ImgBak(value);
              break;
            case ("App3DownloadUrl"):
              aTargetModel.SqlSetApp3DownloadUrl(value);
              break;
            case ("App3DownloadUrlBak"):
              aTargetModel.SqlSetApp3DownloadUrlBak(value);
              break;
            case ("Pause"):
              aTargetModel.SqlSetPause(value);
              break;
            case ("PauseBak"):
              aTargetModel.SqlSetPauseBak(value);
              break;
            case ("Repeat"):
              aTargetModel.SqlSetRepeat(value);
              break;
            case ("RepeatBak"):
              aTargetModel.SqlSetRepeatBak(value);
              break;
            case ("Reason"):
              aTargetModel.SqlSetReason(value);
              break;
            case ("PhoneLibRelationsBak"):
              aTargetModel.SqlSetPhoneLibRelationsBak(value);
              break;
            case ("PhoneLibRelations"):
              aTargetModel.SqlSetPhoneLibRelations(value);
              break;
            case ("AppLibRelationsBak"):
              aTargetModel.SqlSetAppLibRelationsBak(value);
              break;
            case ("AppLibRelations"):
              aTargetModel.SqlSetAppLibRelations(value);
              break;
            case ("ImageLibRelationsBak"):
              aTargetModel.SqlSetImageLibRelationsBak(value);
              break;
            case ("ImageLibRelations"):
              aTargetModel.SqlSetImageLibRelations(value);
              break;
            case ("LastUpdateTime"):
              aTargetModel.SqlSetLastUpdateTime(value);
              break;
            // Names with no matching setter are ignored, and the value already read is dropped.
            default:
              break;
          }
        }
      }
      catch (Exception ex)
      {
        // The error is written through the App.Logging logger and the method returns normally.
        // Callers cannot tell a failed mapping from a successful one, except by inspecting the
        // model.
        LogContext.GetLogger().Print.Error(ex);
      }
    }
  }
}
