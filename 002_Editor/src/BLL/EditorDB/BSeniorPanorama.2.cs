using System;
using System.Data.Common;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB {
  #region SeniorPanorama

  public partial class BSeniorPanorama  {
    #region 从reader读取到model

    /// <summary>
    /// 读取
    /// </summary>
    /// <param name="aReader">读取到的结果,DataReader</param>
    /// <param name="aTargetModel">目标Model</param>
    /// <param name="aColumns">需要读取的字段,为空则读取所有,有则读取特定字段</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ReaderToModel(DbDataReader aReader, MSeniorPanorama aTargetModel, params SqlColumn[] aColumns) {
      // Any exception while reading, such as a column name missing from the result set, is logged
      // and swallowed, so the model may be left partly filled with no error reaching the caller.
      try {
        // A null target is ignored without reading anything from the reader.
        if (aTargetModel == null)
          return;
        // 读取所有
        if (aColumns == null || aColumns.Length == 0) {
          // Every column below must be present in the reader's result set, because the indexer is
          // called for each one; use the column-list overload for queries that select fewer
          // columns.
          aTargetModel.SqlSetUUID(aReader[CPublic.DBPublicFieldName.SYS_UUID]);
          aTargetModel.SqlSetID(aReader[CPublic.DBPublicFieldName.SYS_ID]);
          aTargetModel.SqlSetPlanUUID(aReader[CData.TSeniorPanorama.PlanUUID]);
          aTargetModel.SqlSetPlanID(aReader[CData.TSeniorPanorama.PlanID]);
          aTargetModel.SqlSetGroupUUID(aReader[CData.TSeniorPanorama.GroupUUID]);
          aTargetModel.SqlSetGroupID(aReader[CData.TSeniorPanorama.GroupID]);
          aTargetModel.SqlSetConflictsStatus(aReader[CData.TSeniorPanorama.ConflictsStatus]);
          aTargetModel.SqlSetRepeatStatus(aReader[CData.TSeniorPanorama.RepeatStatus]);
          aTargetModel.SqlSetOnlineStatus(aReader[CData.TSeniorPanorama.OnlineStatus]);
          aTargetModel.SqlSetLocalStatus(aReader[CData.TSeniorPanorama.LocalStatus]);
          aTargetModel.SqlSetTag(aReader[CData.TSeniorPanorama.Tag]);
          aTargetModel.SqlSetTagBak(aReader[CData.TSeniorPanorama.TagBak]);
          aTargetModel.SqlSetTitle(aReader[CData.TSeniorPanorama.Title]);
          aTargetModel.SqlSetTitleBak(aReader[CData.TSeniorPanorama.TitleBak]);
          aTargetModel.SqlSetPicImg(aReader[CData.TSeniorPanorama.PicImg]);
          aTargetModel.SqlSetPicImgBak(aReader[CData.TSeniorPanorama.PicImgBak]);
          aTargetModel.SqlSetDescText(aReader[CData.TSeniorPanorama.DescText]);
          aTargetModel.SqlSetDescTextBak(aReader[CData.TSeniorPanorama.DescTextBak]);
          aTargetModel.SqlSetShowUrl(aReader[CData.TSeniorPanorama.ShowUrl]);
          aTargetModel.SqlSetShowUrlBak(aReader[CData.TSeniorPanorama.ShowUrlBak]);
          aTargetModel.SqlSetTargetUrl(aReader[CData.TSeniorPanorama.TargetUrl]);
          aTargetModel.SqlSetTargetUrlBak(aReader[CData.TSeniorPanorama.TargetUrlBak]);
          aTargetModel.SqlSetPause(aReader[CData.TSeniorPanorama.Pause]);
          aTargetModel.SqlSetPauseBak(aReader[CData.TSeniorPanorama.PauseBak]);
          aTargetModel.SqlSetRepeat(aReader[CData.TSeniorPanorama.Repeat]);
          aTargetModel.SqlSetRepeatBak(aReader[CData.TSeniorPanorama.RepeatBak]);
          aTargetModel.SqlSetReason(aReader[CData.TSeniorPanorama.Reason]);
          aTargetModel.SqlSetPhoneLibRelationsBak(aReader[CData.TSeniorPanorama.PhoneLibRelationsBak]);
          aTargetModel.SqlSetPhoneLibRelations(aReader[CData.TSeniorPanorama.PhoneLibRelations]);
          aTargetModel.SqlSetAppLibRelationsBak(aReader[CData.TSeniorPanorama.AppLibRelationsBak]);
          aTargetModel.SqlSetAppLibRelations(aReader[CData.TSeniorPanorama.AppLibRelations]);
          aTargetModel.SqlSetImageLibRelationsBak(aReader[CData.TSeniorPanorama.ImageLibRelationsBak]);
          aTargetModel.SqlSetImageLibRelations(aReader[CData.TSeniorPanorama.ImageLibRelations]);
          aTargetModel.SqlSetLastUpdateTime(aReader[CData.TSeniorPanorama.LastUpdateTime]);
          
        }
        // 读取部分
        else {
          // Each requested column is read from the reader before the switch, so a requested name
          // absent from the result set stops the loop and leaves the later columns unset.
          foreach (var v in aColumns) {
            object col = null;
            col = aReader[v.ColumnName];
            // A column name that matches no case is read but then ignored; a name listed twice is
            // simply set twice from the same value.
            switch (v.ColumnName) {
              case CPublic.DBPublicFieldName.SYS_UUID: aTargetModel.SqlSetUUID(col); break;
              case CPublic.DBPublicFieldName.SYS_ID: aTargetModel.SqlSetID(col); break;
              case CData.TSeniorPanorama.PlanUUID: aTargetModel.SqlSetPlanUUID(col); break;
              case CData.TSeniorPanorama.PlanID: aTargetModel.SqlSetPlanID(col); break;
              case CData.TSeniorPanorama.GroupUUID: aTargetModel.SqlSetGroupUUID(col); break;
              case CData.TSeniorPanorama.GroupID: aTargetModel.SqlSetGroupID(col); break;
              case CData.TSeniorPanorama.ConflictsStatus: aTargetModel.SqlSetConflictsStatus(col); break;
              case CData.TSeniorPanorama.RepeatStatus: aTargetModel.SqlSetRepeatStatus(col); break;
              case CData.TSeniorPanorama.OnlineStatus: aTargetModel.SqlSetOnlineStatus(col); break;
              case CData.TSeniorPanorama.LocalStatus: aTargetModel.SqlSetLocalStatus(col); break;
              case CData.TSeniorPanorama.Tag: aTargetModel.SqlSetTag(col); break;
              case CData.TSeniorPanorama.TagBak: aTargetModel.SqlSetTagBak(col); break;
              case CData.TSeniorPanorama.Title: aTargetModel.SqlSetTitle(col); break;
              case CData.TSeniorPanorama.TitleBak: aTargetModel.SqlSetTitleBak(col); break;
              case CData.TSeniorPanorama.PicImg: aTargetModel.SqlSetPicImg(col); break;
              case CData.TSeniorPanorama.PicImgBak: aTargetModel.SqlSetPicImgBak(col); break;
              case CData.TSeniorPanorama.DescText: aTargetModel.SqlSetDescText(col); break;
              case CData.TSeniorPanorama.DescTextBak: aTargetModel.SqlSetDescTextBak(col); break;
              case CData.TSeniorPanorama.ShowUrl: aTargetModel.SqlSetShowUrl(col); break;
              case CData.TSeniorPanorama.ShowUrlBak: aTargetModel.SqlSetShowUrlBak(col); break;
              case CData.TSeniorPanorama.TargetUrl: aTargetModel.SqlSetTargetUrl(col); break;
              case CData.TSeniorPanorama.TargetUrlBak: aTargetModel.SqlSetTargetUrlBak(col); break;
              case CData.TSeniorPanorama.Pause: aTargetModel.SqlSetPause(col); break;
              case CData.TSeniorPanorama.PauseBak: aTargetModel.SqlSetPauseBak(col); break;
              case CData.TSeniorPanorama.Repeat: aTargetModel.SqlSetRepeat(col); break;
              case CData.TSeniorPanorama.RepeatBak: aTargetModel.SqlSetRepeatBak(col); break;
              case CData.TSeniorPanorama.Reason: aTargetModel.SqlSetReason(col); break;
              case CData.TSeniorPanorama.PhoneLibRelationsBak: aTargetModel.SqlSetPhoneLibRelationsBak(col); break;
              case CData.TSeniorPanorama.PhoneLibRelations: aTargetModel.SqlSetPhoneLibRelations(col); break;
              case CData.TSeniorPanorama.AppLibRelationsBak: aTargetModel.SqlSetAppLibRelationsBak(col); break;
              case CData.TSeniorPanorama.AppLibRelations: aTargetModel.SqlSetAppLibRelations(col); break;
              case CData.TSeniorPanorama.ImageLibRelationsBak: aTargetModel.SqlSetImageLibRelationsBak(col); break;
              case CData.TSeniorPanorama.ImageLibRelations: aTargetModel.SqlSetImageLibRelations(col); break;
              case CData.TSeniorPanorama.LastUpdateTime: aTargetModel.SqlSetLastUpdateTime(col); break;

            }

          }

        }
      }
      catch (Exception ex) {
        // Logging here is the only trace of a failed read, because the method returns normally
        // afterwards.
        App.Logging.LogContext.GetLogger().Print.Error(ex);
      }

    }

    #endregion

    /// <summary>
    /// 设置新增时默认参数,一般在新增时调用
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetAddDefaultBase(DBKey aKey, MSeniorPanorama aSource) {
      // Errors are logged and swallowed, so the record may keep some of its previous values if a
      // step throws.
      try {
        // A null record is ignored; nothing is created in its place.
        if (aSource is null)
          return;
        // Each call assigns a fresh UUID from the factory for the given key, so calling this on an
        // existing record replaces its identity.
        aSource.UUID                 = Editor.BLL.Factory.GuidFactory.GetGuid(aKey);
        // ID is reset to 0 together with the status fields below.
        aSource.ID                   = 0;
        aSource.ConflictsStatus      = 0;
        aSource.RepeatStatus         = 0;
        // A new record starts as waiting for upload, with empty local status and reason text.
        aSource.OnlineStatus         = EOnlineStatus.None;
        aSource.LocalStatus          = "";
        // Tag and its backup copy are both set to NEW, so the two compare equal right after
        // creation; the same holds for Pause and PauseBak below.
        aSource.Tag                  = ETagType.Add;
        aSource.TagBak               = ETagType.Add;
        aSource.Pause                = EPause.enable;
        aSource.PauseBak             = EPause.enable;
        aSource.Reason               = "";
        // Local wall-clock time, not UTC, is stored as the last update time.
        aSource.LastUpdateTime       = DateTime.Now;
        
      }
      catch (Exception ex) {
        App.Logging.LogContext.GetLogger().Print.Error(ex);
      }
    }

  }

  #endregion
}
