/*
 * Copies the current row of a DbDataReader into an MSeniorCard, passing each raw column value as
 * an object to the model's matching SqlSet method. With no column list, every known column is read
 * by its name constant. With a list, only the named columns are read, each routed through a switch
 * on its name. The caller must have the reader already positioned on a row, because this code
 * never advances it. Any exception is logged and swallowed, so the caller gets no signal and the
 * model may be left partly filled.
 */
using System;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorCard
    {
        /// <summary>
        /// 将数据库查询游标当前行的数据填充到目标查询对象
        /// </summary>
        /// <param name="aReader">数据库查询游标</param>
        /// <param name="aTargetModel">目标查询对象</param>
        /// <param name="aColumns">查询列名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader,
            Editor.Domain.EditorDB.MSeniorCard aTargetModel, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // The whole copy sits in one try block, so a failure on any column stops the remaining
            // assignments while those already made stay on the model. For example, if reading the
            // Reason column throws, the fields from UUID through RepeatBak are set, but the
            // relation fields and LastUpdateTime keep their previous values.
            try
            {
                // A null target is a silent no-op: no column is read, the reader is untouched and
                // nothing is logged.
                if (null == aTargetModel) { return; }
                // A null array and an empty array are treated alike. A plain two-argument call
                // passes an empty params array, so it takes the full-row branch.
                if (null == aColumns || 0 >= aColumns.Length)
                {//如果没有指定查询的列则查询全部列
                    #region 查询全部列
                    // In this branch the reader must expose every column named below, since each
                    // is looked up by name in this fixed order. The query behind the reader
                    // therefore has to select them all, or the first absent one ends the copy.
                    // Values are handed over as raw objects, with database nulls arriving as
                    // DBNull.Value, so any conversion is left to the setters.
                    aTargetModel.SqlSetUUID(aReader[JW_SeniorCard._ConstsSeniorCard.UUID]);
aTargetModel.SqlSetID(aReader[JW_SeniorCard._ConstsSeniorCard.ID]);
aTargetModel.SqlSetPlanUUID(aReader[JW_SeniorCard._ConstsSeniorCard.PlanUUID]);
aTargetModel.SqlSetPlanID(aReader[JW_SeniorCard._ConstsSeniorCard.PlanID]);
aTargetModel.SqlSetGroupUUID(aReader[JW_SeniorCard._ConstsSeniorCard.GroupUUID]);
aTargetModel.SqlSetGroupID(aReader[JW_SeniorCard._ConstsSeniorCard.GroupID]);
aTargetModel.SqlSetConflictsStatus(aReader[JW_SeniorCard._ConstsSeniorCard.ConflictsStatus]);
aTargetModel.SqlSetRepeatStatus(aReader[JW_SeniorCard._ConstsSeniorCard.RepeatStatus]);
aTargetModel.SqlSetOnlineStatus(aReader[JW_SeniorCard._ConstsSeniorCard.OnlineStatus]);
aTargetModel.SqlSetLocalStatus(aReader[JW_SeniorCard._ConstsSeniorCard.LocalStatus]);
aTargetModel.SqlSetTag(aReader[JW_SeniorCard._ConstsSeniorCard.Tag]);
aTargetModel.SqlSetTagBak(aReader[JW_SeniorCard._ConstsSeniorCard.TagBak]);
aTargetModel.SqlSetTitle(aReader[JW_SeniorCard._ConstsSeniorCard.Title]);
aTargetModel.SqlSetTitleBak(aReader[JW_SeniorCard._ConstsSeniorCard.TitleBak]);
aTargetModel.SqlSetDescText(aReader[JW_SeniorCard._ConstsSeniorCard.DescText]);
aTargetModel.SqlSetDescTextBak(aReader[JW_SeniorCard._ConstsSeniorCard.DescTextBak]);
aTargetModel.SqlSetShowUrl(aReader[JW_SeniorCard._ConstsSeniorCard.ShowUrl]);
aTargetModel.SqlSetShowUrlBak(aReader[JW_SeniorCard._ConstsSeniorCard.ShowUrlBak]);
aTargetModel.SqlSetTargetUrl(aReader[JW_SeniorCard._ConstsSeniorCard.TargetUrl]);
aTargetModel.SqlSetTargetUrlBak(aReader[JW_SeniorCard._ConstsSeniorCard.TargetUrlBak]);
aTargetModel.SqlSetProTitle1(aReader[JW_SeniorCard._ConstsSeniorCard.ProTitle1]);
aTargetModel.SqlSetProTitle1Bak(aReader[JW_SeniorCard._ConstsSeniorCard.ProTitle1Bak]);
aTargetModel.SqlSetProDesc1(aReader[JW_SeniorCard._ConstsSeniorCard.ProDesc1]);
aTargetModel.SqlSetProDesc1Bak(aReader[JW_SeniorCard._ConstsSeniorCard.ProDesc1Bak]);
aTargetModel.SqlSetProPrice1(aReader[JW_SeniorCard._ConstsSeniorCard.ProPrice1]);
aTargetModel.SqlSetProPrice1Bak(aReader[JW_SeniorCard._ConstsSeniorCard.ProPrice1Bak]);
aTargetModel.SqlSetProUrl1(aReader[JW_SeniorCard._ConstsSeniorCard.ProUrl1]);
aTargetModel.SqlSetProUrl1Bak(aReader[JW_SeniorCard._ConstsSeniorCard.ProUrl1Bak]);
aTargetModel.SqlSetProPicImg1(aReader[JW_SeniorCard._ConstsSeniorCard.ProPicImg1]);
aTargetModel.SqlSetProPicImg1Bak(aReader[JW_SeniorCard._ConstsSeniorCard.ProPicImg1Bak]);
aTargetModel.SqlSetProTitle2(aReader[JW_SeniorCard._ConstsSeniorCard.ProTitle2]);
aTargetModel.SqlSetProTitle2Bak(aReader[JW_SeniorCard._ConstsSeniorCard.ProTitle2Bak]);
aTargetModel.SqlSetProDesc2(aReader[JW_SeniorCard._ConstsSeniorCard.ProDesc2]);
aTargetModel.SqlSetProDesc2Bak(aReader[JW_SeniorCard._ConstsSeniorCard.ProDesc2Bak]);
aTargetModel.SqlSetProPrice2(aReader[JW_SeniorCard._ConstsSeniorCard.ProPrice2]);
aTargetModel.SqlSetProPrice2Bak(aReader[JW_SeniorCard._ConstsSeniorCard.ProPrice2Bak]);
aTargetModel.SqlSetProUrl2(aReader[JW_SeniorCard._ConstsSeniorCard.ProUrl2]);
aTargetModel.SqlSetProUrl2Bak(aReader[JW_SeniorCard._ConstsSeniorCard.ProUrl2Bak]);
aTargetModel.SqlSetProPicImg2(aReader[JW_SeniorCard._ConstsSeniorCard.ProPicImg2]);
aTargetModel.SqlSetProPicImg2Bak(aReader[JW_SeniorCard._ConstsSeniorCard.ProPicImg2Bak]);
aTargetModel.SqlSetPause(aReader[JW_SeniorCard._ConstsSeniorCard.Pause]);
aTargetModel.SqlSetPauseBak(aReader[JW_SeniorCard._ConstsSeniorCard.PauseBak]);
aTargetModel.SqlSetRepeat(aReader[JW_SeniorCard._ConstsSeniorCard.Repeat]);
aTargetModel.SqlSetRepeatBak(aReader[JW_SeniorCard._ConstsSeniorCard.RepeatBak]);
aTargetModel.SqlSetReason(aReader[JW_SeniorCard._ConstsSeniorCard.Reason]);
aTargetModel.SqlSetPhoneLibRelationsBak(aReader[JW_SeniorCard._ConstsSeniorCard.PhoneLibRelationsBak]);
aTargetModel.SqlSetPhoneLibRelations(aReader[JW_SeniorCard._ConstsSeniorCard.PhoneLibRelations]);
aTargetModel.SqlSetAppLibRelationsBak(aReader[JW_SeniorCard._ConstsSeniorCard.AppLibRelationsBak]);
aTargetModel.SqlSetAppLibRelations(aReader[JW_SeniorCard._ConstsSeniorCard.AppLibRelations]);
aTargetModel.SqlSetImageLibRelationsBak(aReader[JW_SeniorCard._ConstsSeniorCard.ImageLibRelationsBak]);
aTargetModel.SqlSetImageLibRelations(aReader[JW_SeniorCard._ConstsSeniorCard.ImageLibRelations]);
aTargetModel.SqlSetLastUpdateTime(aReader[JW_SeniorCard._ConstsSeniorCard.LastUpdateTime]);
                    #endregion
                }
                else
                {//如果指定了查询列名则只查询指定的列
                    // Columns are handled in the caller's order. A name listed twice is read and
                    // set twice with the same row value, so the result is unchanged.
                    foreach (Editor.Domain.SQL.Model.SqlColumn column in aColumns)
                    {
                        object value = null;
                        #region 判断查询列
                        // The value is read before the name is matched, so a name the reader lacks
                        // fails here even though the switch would ignore it. A name the reader has
                        // but the switch does not list is read and then dropped without error. A
                        // null entry in the array throws on ColumnName and ends the loop, leaving
                        // the later columns unset.
                        value = aReader[column.ColumnName];
                        // A C# string switch compares ordinally and case-sensitively, so a
                        // requested name must equal the constant exactly: "uuid" would not reach
                        // the UUID case and would be silently skipped. Because case labels must be
                        // compile-time constants, the members of _ConstsSeniorCard used here are
                        // const strings.
                        switch (column.ColumnName)
                        {
                            case JW_SeniorCard._ConstsSeniorCard.UUID: aTargetModel.SqlSetUUID(value); break;
case JW_SeniorCard._ConstsSeniorCard.ID: aTargetModel.SqlSetID(value); break;
case JW_SeniorCard._ConstsSeniorCard.PlanUUID: aTargetModel.SqlSetPlanUUID(value); break;
case JW_SeniorCard._ConstsSeniorCard.PlanID: aTargetModel.SqlSetPlanID(value); break;
case JW_SeniorCard._ConstsSeniorCard.GroupUUID: aTargetModel.SqlSetGroupUUID(value); break;
case JW_SeniorCard._ConstsSeniorCard.GroupID: aTargetModel.SqlSetGroupID(value); break;
case JW_SeniorCard._ConstsSeniorCard.ConflictsStatus: aTargetModel.SqlSetConflictsStatus(value); break;
case JW_SeniorCard._ConstsSeniorCard.RepeatStatus: aTargetModel.SqlSetRepeatStatus(value); break;
case JW_SeniorCard._ConstsSeniorCard.OnlineStatus: aTargetModel.SqlSetOnlineStatus(value); break;
case JW_SeniorCard._ConstsSeniorCard.LocalStatus: aTargetModel.SqlSetLocalStatus(value); break;
case JW_SeniorCard._ConstsSeniorCard.Tag: aTargetModel.SqlSetTag(value); break;
case JW_SeniorCard._ConstsSeniorCard.TagBak: aTargetModel.SqlSetTagBak(value); break;
case JW_SeniorCard._ConstsSeniorCard.Title: aTargetModel.SqlSetTitle(value); break;
case JW_SeniorCard._ConstsSeniorCard.TitleBak: aTargetModel.SqlSetTitleBak(value); break;
case JW_SeniorCard._ConstsSeniorCard.DescText: aTargetModel.SqlSetDescText(value); break;
case JW_SeniorCard._ConstsSeniorCard.DescTextBak: aTargetModel.SqlSetDescTextBak(value); break;
case JW_SeniorCard._ConstsSeniorCard.ShowUrl: aTargetModel.SqlSetShowUrl(value); break;
case JW_SeniorCard._ConstsSeniorCard.ShowUrlBak: aTargetModel.SqlSetShowUrlBak(value); break;
case JW_SeniorCard._ConstsSeniorCard.TargetUrl: aTargetModel.SqlSetTargetUrl(value); break;
case JW_SeniorCard._ConstsSeniorCard.TargetUrlBak: aTargetModel.SqlSetTargetUrlBak(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProTitle1: aTargetModel.SqlSetProTitle1(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProTitle1Bak: aTargetModel.SqlSetProTitle1Bak(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProDesc1: aTargetModel.SqlSetProDesc1(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProDesc1Bak: aTargetModel.SqlSetProDesc1Bak(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProPrice1: aTargetModel.SqlSetProPrice1(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProPrice1Bak: aTargetModel.SqlSetProPrice1Bak(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProUrl1: aTargetModel.SqlSetProUrl1(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProUrl1Bak: aTargetModel.SqlSetProUrl1Bak(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProPicImg1: aTargetModel.SqlSetProPicImg1(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProPicImg1Bak: aTargetModel.SqlSetProPicImg1Bak(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProTitle2: aTargetModel.SqlSetProTitle2(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProTitle2Bak: aTargetModel.SqlSetProTitle2Bak(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProDesc2: aTargetModel.SqlSetProDesc2(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProDesc2Bak: aTargetModel.SqlSetProDesc2Bak(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProPrice2: aTargetModel.SqlSetProPrice2(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProPrice2Bak: aTargetModel.SqlSetProPrice2Bak(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProUrl2: aTargetModel.SqlSetProUrl2(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProUrl2Bak: aTargetModel.SqlSetProUrl2Bak(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProPicImg2: aTargetModel.SqlSetProPicImg2(value); break;
case JW_SeniorCard._ConstsSeniorCard.ProPicImg2Bak: aTargetModel.SqlSetProPicImg2Bak(value); break;
case JW_SeniorCard._ConstsSeniorCard.Pause: aTargetModel.SqlSetPause(value); break;
case JW_SeniorCard._ConstsSeniorCard.PauseBak: aTargetModel.SqlSetPauseBak(value); break;
case JW_SeniorCard._ConstsSeniorCard.Repeat: aTargetModel.SqlSetRepeat(value); break;
case JW_SeniorCard._ConstsSeniorCard.RepeatBak: aTargetModel.SqlSetRepeatBak(value); break;
case JW_SeniorCard._ConstsSeniorCard.Reason: aTargetModel.SqlSetReason(value); break;
case JW_SeniorCard._ConstsSeniorCard.PhoneLibRelationsBak: aTargetModel.SqlSetPhoneLibRelationsBak(value); break;
case JW_SeniorCard._ConstsSeniorCard.PhoneLibRelations: aTargetModel.SqlSetPhoneLibRelations(value); break;
case JW_SeniorCard._ConstsSeniorCard.AppLibRelationsBak: aTargetModel.SqlSetAppLibRelationsBak(value); break;
case JW_SeniorCard._ConstsSeniorCard.AppLibRelations: aTargetModel.SqlSetAppLibRelations(value); break;
case JW_SeniorCard._ConstsSeniorCard.ImageLibRelationsBak: aTargetModel.SqlSetImageLibRelationsBak(value); break;
case JW_SeniorCard._ConstsSeniorCard.ImageLibRelations: aTargetModel.SqlSetImageLibRelations(value); break;
// These cases list the same columns as the full-row branch, with one setter each and in the same
// order. A new column needs both a case here and a line there; otherwise it is filled in only one
// of the two modes.
case JW_SeniorCard._ConstsSeniorCard.LastUpdateTime: aTargetModel.SqlSetLastUpdateTime(value); break;
                        }
                        #endregion
                    }
                }
            }
            catch (System.Exception error)
            {
                // The error is written through the shared logger and not rethrown, so a caller
                // cannot tell a failed or partial copy from a complete one except through the log.
                // The NoInlining attribute keeps this method as its own frame in the logged stack
                // trace.
                App.Logging.LogContext.GetLogger().Print.Error(error);
            }
        }
    }
}
