/*
 * Fills an MSeniorPanorama model from the current row of a DbDataReader and prepares a model with
 * default values before it is added. ReaderToModel passes each raw column object to the model's
 * matching SqlSet* method, which does the conversion. With no column list it reads every listed
 * column; with a list it reads only those names and matches each by name in a switch.
 * SetAddDefaultBase only overwrites identity, status, tag, pause, reason and timestamp fields, so
 * values the caller already set elsewhere stay in place. Both methods catch any exception and log
 * it instead of throwing, so callers get no failure signal.
 */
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
      // Any exception is logged and swallowed below, so a failure partway through leaves the model
      // partly filled from this row and partly holding its earlier values.
      try {
        // A null target returns silently before the reader is touched; a null reader with a
        // non-null target throws on first access and ends up in the log.
        if (aTargetModel == null)
          return;
        // 读取所有
        if (aColumns == null || aColumns.Length == 0) {
          // The full read needs every column below in the result set, because the DbDataReader
          // string indexer throws IndexOutOfRangeException for an unknown name. For example, a
          // query without TagBak sets UUID through Tag and then stops.
          aTargetModel.SqlSetUUID(aReader[nameof(JW_SeniorPanorama.UUID)]);
          aTargetModel.SqlSetID(aReader[nameof(JW_SeniorPanorama.ID)]);
          aTargetModel.SqlSetPlanUUID(aReader[nameof(JW_SeniorPanorama.PlanUUID)]);
          aTargetModel.SqlSetPlanID(aReader[nameof(JW_SeniorPanorama.PlanID)]);
          aTargetModel.SqlSetGroupUUID(aReader[nameof(JW_SeniorPanorama.GroupUUID)]);
          aTargetModel.SqlSetGroupID(aReader[nameof(JW_SeniorPanorama.GroupID)]);
          aTargetModel.SqlSetConflictsStatus(aReader[nameof(JW_SeniorPanorama.ConflictsStatus)]);
          aTargetModel.SqlSetRepeatStatus(aReader[nameof(JW_SeniorPanorama.RepeatStatus)]);
          aTargetModel.SqlSetOnlineStatus(aReader[nameof(JW_SeniorPanorama.OnlineStatus)]);
          aTargetModel.SqlSetLocalStatus(aReader[nameof(JW_SeniorPanorama.LocalStatus)]);
          aTargetModel.SqlSetTag(aReader[nameof(JW_SeniorPanorama.Tag)]);
          aTargetModel.SqlSetTagBak(aReader[nameof(JW_SeniorPanorama.TagBak)]);
          aTargetModel.SqlSetTitle(aReader[nameof(JW_SeniorPanorama.Title)]);
          aTargetModel.SqlSetTitleBak(aReader[nameof(JW_SeniorPanorama.TitleBak)]);
          aTargetModel.SqlSetPicImg(aReader[nameof(JW_SeniorPanorama.PicImg)]);
          aTargetModel.SqlSetPicImgBak(aReader[nameof(JW_SeniorPanorama.PicImgBak)]);
          aTargetModel.SqlSetDescText(aReader[nameof(JW_SeniorPanorama.DescText)]);
          aTargetModel.SqlSetDescTextBak(aReader[nameof(JW_SeniorPanorama.DescTextBak)]);
          aTargetModel.SqlSetShowUrl(aReader[nameof(JW_SeniorPanorama.ShowUrl)]);
          aTargetModel.SqlSetShowUrlBak(aReader[nameof(JW_SeniorPanorama.ShowUrlBak)]);
          aTargetModel.SqlSetTargetUrl(aReader[nameof(JW_SeniorPanorama.TargetUrl)]);
          aTargetModel.SqlSetTargetUrlBak(aReader[nameof(JW_SeniorPanorama.TargetUrlBak)]);
          aTargetModel.SqlSetPause(aReader[nameof(JW_SeniorPanorama.Pause)]);
          aTargetModel.SqlSetPauseBak(aReader[nameof(JW_SeniorPanorama.PauseBak)]);
          aTargetModel.SqlSetRepeat(aReader[nameof(JW_SeniorPanorama.Repeat)]);
          aTargetModel.SqlSetRepeatBak(aReader[nameof(JW_SeniorPanorama.RepeatBak)]);
          aTargetModel.SqlSetReason(aReader[nameof(JW_SeniorPanorama.Reason)]);
          aTargetModel.SqlSetPhoneLibRelationsBak(aReader[nameof(JW_SeniorPanorama.PhoneLibRelationsBak)]);
          aTargetModel.SqlSetPhoneLibRelations(aReader[nameof(JW_SeniorPanorama.PhoneLibRelations)]);
          aTargetModel.SqlSetAppLibRelationsBak(aReader[nameof(JW_SeniorPanorama.AppLibRelationsBak)]);
          aTargetModel.SqlSetAppLibRelations(aReader[nameof(JW_SeniorPanorama.AppLibRelations)]);
          aTargetModel.SqlSetImageLibRelationsBak(aReader[nameof(JW_SeniorPanorama.ImageLibRelationsBak)]);
          aTargetModel.SqlSetImageLibRelations(aReader[nameof(JW_SeniorPanorama.ImageLibRelations)]);
          aTargetModel.SqlSetLastUpdateTime(aReader[nameof(JW_SeniorPanorama.LastUpdateTime)]);
          
        }
        // 读取部分
        else {
          // Columns are applied in the order given; a name listed twice is read and set twice, and
          // the later value wins.
          foreach (var v in aColumns) {
            object col = null;
            // The value is read before the switch, so a requested name that the result set lacks
            // throws here even if the switch would ignore it.
            col = aReader[v.ColumnName];
            // The match is an exact, case-sensitive string compare against the property names. A
            // name the result set has but this switch lacks is read and then dropped without
            // error.
            switch (v.ColumnName) {
              case nameof(JW_SeniorPanorama.UUID): aTargetModel.SqlSetUUID(col); break;
              case nameof(JW_SeniorPanorama.ID): aTargetModel.SqlSetID(col); break;
              case nameof(JW_SeniorPanorama.PlanUUID): aTargetModel.SqlSetPlanUUID(col); break;
              case nameof(JW_SeniorPanorama.PlanID): aTargetModel.SqlSetPlanID(col); break;
              case nameof(JW_SeniorPanorama.GroupUUID): aTargetModel.SqlSetGroupUUID(col); break;
              case nameof(JW_SeniorPanorama.GroupID): aTargetModel.SqlSetGroupID(col); break;
              case nameof(JW_SeniorPanorama.ConflictsStatus): aTargetModel.SqlSetConflictsStatus(col); break;
              case nameof(JW_SeniorPanorama.RepeatStatus): aTargetModel.SqlSetRepeatStatus(col); break;
              case nameof(JW_SeniorPanorama.OnlineStatus): aTargetModel.SqlSetOnlineStatus(col); break;
              case nameof(JW_SeniorPanorama.LocalStatus): aTargetModel.SqlSetLocalStatus(col); break;
              case nameof(JW_SeniorPanorama.Tag): aTargetModel.SqlSetTag(col); break;
              case nameof(JW_SeniorPanorama.TagBak): aTargetModel.SqlSetTagBak(col); break;
              case nameof(JW_SeniorPanorama.Title): aTargetModel.SqlSetTitle(col); break;
              case nameof(JW_SeniorPanorama.TitleBak): aTargetModel.SqlSetTitleBak(col); break;
              case nameof(JW_SeniorPanorama.PicImg): aTargetModel.SqlSetPicImg(col); break;
              case nameof(JW_SeniorPanorama.PicImgBak): aTargetModel.SqlSetPicImgBak(col); break;
              case nameof(JW_SeniorPanorama.DescText): aTargetModel.SqlSetDescText(col); break;
              case nameof(JW_SeniorPanorama.DescTextBak): aTargetModel.SqlSetDescTextBak(col); break;
              case nameof(JW_SeniorPanorama.ShowUrl): aTargetModel.SqlSetShowUrl(col); break;
              case nameof(JW_SeniorPanorama.ShowUrlBak): aTargetModel.SqlSetShowUrlBak(col); break;
              case nameof(JW_SeniorPanorama.TargetUrl): aTargetModel.SqlSetTargetUrl(col); break;
              case nameof(JW_SeniorPanorama.TargetUrlBak): aTargetModel.SqlSetTargetUrlBak(col); break;
              case nameof(JW_SeniorPanorama.Pause): aTargetModel.SqlSetPause(col); break;
              case nameof(JW_SeniorPanorama.PauseBak): aTargetModel.SqlSetPauseBak(col); break;
              case nameof(JW_SeniorPanorama.Repeat): aTargetModel.SqlSetRepeat(col); break;
              case nameof(JW_SeniorPanorama.RepeatBak): aTargetModel.SqlSetRepeatBak(col); break;
              case nameof(JW_SeniorPanorama.Reason): aTargetModel.SqlSetReason(col); break;
              case nameof(JW_SeniorPanorama.PhoneLibRelationsBak): aTargetModel.SqlSetPhoneLibRelationsBak(col); break;
              case nameof(JW_SeniorPanorama.PhoneLibRelations): aTargetModel.SqlSetPhoneLibRelations(col); break;
              case nameof(JW_SeniorPanorama.AppLibRelationsBak): aTargetModel.SqlSetAppLibRelationsBak(col); break;
              case nameof(JW_SeniorPanorama.AppLibRelations): aTargetModel.SqlSetAppLibRelations(col); break;
              case nameof(JW_SeniorPanorama.ImageLibRelationsBak): aTargetModel.SqlSetImageLibRelationsBak(col); break;
              case nameof(JW_SeniorPanorama.ImageLibRelations): aTargetModel.SqlSetImageLibRelations(col); break;
              case nameof(JW_SeniorPanorama.LastUpdateTime): aTargetModel.SqlSetLastUpdateTime(col); break;

            }

          }

        }
      }
      catch (Exception ex) {
        // Errors only go to the log; the caller sees a normal return, so check the model's fields
        // if a read may have failed.
        App.Logging.LogContext.GetLogger().Print.Error(ex);
      }

    }

    #endregion

    /// <summary>
    /// 设置新增时默认参数,一般在新增时调用
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetAddDefaultBase(DBKey aKey, MSeniorPanorama aSource) {
      try {
        // A null model returns without change and without logging.
        if (aSource is null)
          return;
        // The UUID comes from the GUID factory using the given key, so the key chooses how the new
        // identifier is produced.
        aSource.UUID                 = Editor.BLL.Factory.GuidFactory.GetGuid(aKey);
        // ID and both status counters are reset to 0, and any value left over from a copied or
        // reused model is discarded.
        aSource.ID                   = 0;
        aSource.ConflictsStatus      = 0;
        aSource.RepeatStatus         = 0;
        aSource.OnlineStatus         = EOnlineStatus.None;
        aSource.LocalStatus          = "";
        // Tag and TagBak both start as Add, so the current field and its backup agree on a new
        // record; the same holds for Pause and PauseBak below.
        aSource.Tag                  = ETagType.Add;
        aSource.TagBak               = ETagType.Add;
        // PlanUUID, GroupUUID, Title, URLs, Repeat and the relation fields are not touched here
        // and keep what the caller assigned.
        aSource.Pause                = EPause.enable;
        aSource.PauseBak             = EPause.enable;
        aSource.Reason               = "";
        // DateTime.Now gives local machine time, not UTC, so the stored value depends on the
        // server's time zone.
        aSource.LastUpdateTime       = DateTime.Now;
        
      }
      catch (Exception ex) {
        // A failure here, for example inside the GUID factory, is logged and the remaining
        // defaults are not applied.
        App.Logging.LogContext.GetLogger().Print.Error(ex);
      }
    }

  }

  #endregion
}
