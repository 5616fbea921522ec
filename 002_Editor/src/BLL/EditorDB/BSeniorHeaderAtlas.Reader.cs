/*
 * Copies the current row of a DbDataReader into an MSeniorHeaderAtlas model by passing each
 * column's raw value to the model's matching SqlSet setter. With no column list it reads a fixed
 * set of 44 columns in order; with a list it reads only the listed columns and routes each to its
 * setter through a name switch. Column names come from oqqFtsfPOW0 calls, and both paths pass the
 * same argument for the same setter, so each field is read from the same column on either path.
 * The reader must already be on a row, and any failure is logged and swallowed rather than
 * rethrown.
 */
using System;
using Editor.Domain.EditorDB;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.Domain.SQL.Model;
using Editor.DalInterface;
using System.Linq.Expressions;
using System.ComponentModel;
namespace Editor.BLL.EditorDB
{
	public partial class BSeniorHeaderAtlas
	{
		/// <summary>
		/// NoInlining keeps the JIT from folding this method into its caller, so it keeps its own
		/// frame in stack traces. The reader is only indexed, never advanced or closed, so the
		/// caller owns positioning (Read must have returned true) and disposal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ReaderToModel(System.Data.Common.DbDataReader aReader, MSeniorHeaderAtlas aTargetModel, params SqlColumn[] aColumns)
		{
		
			// A single try wraps both paths, so the first failing read stops all further copying.
			// Setters already called keep their values, and the caller gets no signal that the
			// model is incomplete.
			try
			{
				// A null model is a silent no-op: the method returns before touching the reader,
				// so no exception is raised and nothing is logged.
				if (null == aTargetModel)
				{
					return;
				}
				// Both null and an empty array mean "read every column", so callers that pass no
				// columns get a full load.
				if (null == aColumns || aColumns.Length == 0)
				{
					// Full load: every column is looked up by name, so the query must select all
					// 44 of them. A missing name makes the DbDataReader indexer throw, and the
					// catch below ends the load partway. Values are passed as object, including
					// DBNull.Value for SQL NULLs, so each setter receives the value exactly as the
					// reader returns it.
					aTargetModel.SqlSetUUID(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344)]);
					aTargetModel.SqlSetID(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902)]);
					aTargetModel.SqlSetPlanUUID(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122762)]);
					aTargetModel.SqlSetPlanID(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928)]);
					aTargetModel.SqlSetGroupUUID(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782)]);
					aTargetModel.SqlSetGroupID(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910)]);
					aTargetModel.SqlSetConflictsStatus(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168470)]);
					aTargetModel.SqlSetRepeatStatus(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168442)]);
					aTargetModel.SqlSetOnlineStatus(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808)]);
					aTargetModel.SqlSetLocalStatus(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736)]);
					aTargetModel.SqlSetTag(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804)]);
					aTargetModel.SqlSetTagBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168530)]);
					// Each field here is followed by a Bak counterpart read from its own column.
					// The two are set independently, so a row can carry different values in each.
					aTargetModel.SqlSetTitle(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(178)]);
					aTargetModel.SqlSetTitleBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168884)]);
					aTargetModel.SqlSetDescText(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(426)]);
					aTargetModel.SqlSetDescTextBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(191148)]);
					aTargetModel.SqlSetShowUrl(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(240)]);
					aTargetModel.SqlSetShowUrlBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168924)]);
					aTargetModel.SqlSetTargetUrl(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258)]);
					aTargetModel.SqlSetTargetUrlBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190224)]);
					aTargetModel.SqlSetText1(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7772)]);
					aTargetModel.SqlSetText1Bak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(192564)]);
					aTargetModel.SqlSetText2(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1184)]);
					aTargetModel.SqlSetText2Bak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(192584)]);
					aTargetModel.SqlSetText3(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1222)]);
					aTargetModel.SqlSetText3Bak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(192604)]);
					aTargetModel.SqlSetPicImg1(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7186)]);
					aTargetModel.SqlSetPicImg1Bak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(191632)]);
					aTargetModel.SqlSetPicImg2(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7204)]);
					aTargetModel.SqlSetPicImg2Bak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(191656)]);
					aTargetModel.SqlSetPicImg3(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7222)]);
					aTargetModel.SqlSetPicImg3Bak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(191680)]);
					aTargetModel.SqlSetPause(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(141328)]);
					aTargetModel.SqlSetPauseBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168680)]);
					aTargetModel.SqlSetRepeat(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168402)]);
					aTargetModel.SqlSetRepeatBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168658)]);
					aTargetModel.SqlSetReason(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948)]);
					// In the three Relations pairs the Bak setter is called before the plain one,
					// unlike the earlier pairs. The two read separate columns, so the order only
					// decides how far the load gets if a read throws.
					aTargetModel.SqlSetPhoneLibRelationsBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190690)]);
					aTargetModel.SqlSetPhoneLibRelations(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(141934)]);
					aTargetModel.SqlSetAppLibRelationsBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190734)]);
					aTargetModel.SqlSetAppLibRelations(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(141862)]);
					aTargetModel.SqlSetImageLibRelationsBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190774)]);
					aTargetModel.SqlSetImageLibRelations(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(141790)]);
					// This is the last field of the full load; if every read succeeds, all 44
					// setters have been called once.
					aTargetModel.SqlSetLastUpdateTime(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762)]);

									}
				else
				{
					foreach (SqlColumn lColumn in aColumns)//遍历读出数值
					{
						// lValue is reset on each pass, so a value from an earlier column cannot
						// leak into the next setter.
						object lValue = null;
						#region convert data format

						// The value is read before the name is matched, so even a column the
						// switch does not recognise must exist in the result set. If it does not,
						// the indexer throws and the loop stops at that column. A null entry in
						// aColumns throws here as well.
						lValue = aReader[lColumn.ColumnName];
										
						#endregion

						// Each case guard compares the name with string ==, which is ordinal and
						// case-sensitive. A column whose name differs only in case from the lookup
						// value therefore falls to default. The guards are tested top to bottom
						// and the first match wins.
						switch (lColumn.ColumnName)
						{
							// Every case mirrors one line of the full-load branch, using the same
							// oqqFtsfPOW0 argument and setter. A field added to one branch needs
							// the same argument and setter in the other, or the two paths will
							// fill the model differently.
							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344):
								aTargetModel.SqlSetUUID(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902):
								aTargetModel.SqlSetID(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122762):
								aTargetModel.SqlSetPlanUUID(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928):
								aTargetModel.SqlSetPlanID(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782):
								aTargetModel.SqlSetGroupUUID(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910):
								aTargetModel.SqlSetGroupID(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168470):
								aTargetModel.SqlSetConflictsStatus(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168442):
								aTargetModel.SqlSetRepeatStatus(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808):
								aTargetModel.SqlSetOnlineStatus(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736):
								aTargetModel.SqlSetLocalStatus(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804):
								aTargetModel.SqlSetTag(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168530):
								aTargetModel.SqlSetTagBak(lValue);
								break;

							// For example, a list holding just the column returned by
							// oqqFtsfPOW0(178) reaches this case and calls only SqlSetTitle,
							// leaving every other field of the model as it was.
							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(178):
								aTargetModel.SqlSetTitle(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168884):
								aTargetModel.SqlSetTitleBak(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(426):
								aTargetModel.SqlSetDescText(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(191148):
								aTargetModel.SqlSetDescTextBak(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(240):
								aTargetModel.SqlSetShowUrl(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168924):
								aTargetModel.SqlSetShowUrlBak(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258):
								aTargetModel.SqlSetTargetUrl(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190224):
								aTargetModel.SqlSetTargetUrlBak(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7772):
								aTargetModel.SqlSetText1(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(192564):
								aTargetModel.SqlSetText1Bak(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1184):
								aTargetModel.SqlSetText2(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(192584):
								aTargetModel.SqlSetText2Bak(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1222):
								aTargetModel.SqlSetText3(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(192604):
								aTargetModel.SqlSetText3Bak(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7186):
								aTargetModel.SqlSetPicImg1(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(191632):
								aTargetModel.SqlSetPicImg1Bak(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7204):
								aTargetModel.SqlSetPicImg2(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(191656):
								aTargetModel.SqlSetPicImg2Bak(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(7222):
								aTargetModel.SqlSetPicImg3(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(191680):
								aTargetModel.SqlSetPicImg3Bak(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(141328):
								aTargetModel.SqlSetPause(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168680):
								aTargetModel.SqlSetPauseBak(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168402):
								aTargetModel.SqlSetRepeat(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168658):
								aTargetModel.SqlSetRepeatBak(lValue);
								break;

							// SqlSetReason has no Bak counterpart, unlike the fields around it, so
							// there is one case for it here and one line in the full load.
							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948):
								aTargetModel.SqlSetReason(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190690):
								aTargetModel.SqlSetPhoneLibRelationsBak(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(141934):
								aTargetModel.SqlSetPhoneLibRelations(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190734):
								aTargetModel.SqlSetAppLibRelationsBak(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(141862):
								aTargetModel.SqlSetAppLibRelations(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190774):
								aTargetModel.SqlSetImageLibRelationsBak(lValue);
								break;

							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(141790):
								aTargetModel.SqlSetImageLibRelations(lValue);
								break;

							// If the same column appears twice in aColumns, its setter runs twice
							// with the same row value, so the model ends up the same as with one
							// entry.
							case string lName when lName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762):
								aTargetModel.SqlSetLastUpdateTime(lValue);
								break;

							// Names that match no case are read but dropped, so extra columns in
							// the list cost one reader lookup and change nothing on the model.
							default:
								break;
						}
					}
				}

			}
			catch (Exception ex)
			{
				// Any exception from a reader lookup or a setter ends up here and is logged, not
				// rethrown. Callers that need to know whether the copy finished must check the
				// model themselves.
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
		}
	}
}
