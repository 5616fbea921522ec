/*
 * Builds, without running it, the SQL INSERT command that writes one row into the table named by
 * JW_SeniorIosMultiSupremacy.TableName through the given connection. GetInsertCommand joins a
 * fixed column list and a matching list of named placeholders into one statement, then wraps it in
 * a SQLiteCommand bound to the caller's connection. The command comes back with text and
 * connection only, so the caller must add a parameter for each placeholder name and then execute
 * and dispose the command.
 */
using Pro;
using System.Data.Common;
using System.Data.SQLite;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB {
	public partial class DSeniorIosMultiSupremacy : DBasic, ISeniorIosMultiSupremacy {
		/// <summary>
		/// 生成插入新对象的sql命令
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DbCommand GetInsertCommand(DbConnection aConn) {
			// The statement is assembled from many short fragments, and a StringBuilder joins them
			// without creating an intermediate string for each append.
			System.Text.StringBuilder t_sb=new System.Text.StringBuilder();
			// The table name is concatenated into the text because SQL parameters can only carry
			// values, not identifiers. This first fragment opens the column list with no leading
			// comma, and each later fragment starts with one, so the pieces join cleanly:
			// "…HandNodeId" followed by ",IndicatorId…" gives "HandNodeId,IndicatorId".
			t_sb.Append("INSERT INTO "+Editor.Domain.EditorDB.JW_SeniorIosMultiSupremacy.TableName+"(ReplyId,ReplyUserId,ReplyUserName,HandNodeId");
			// Column order here must match placeholder order in the VALUES part, since SQL pairs
			// them by position. Adding a column means adding its placeholder at the same position
			// below, or values land in the wrong columns.
			t_sb.Append(",IndicatorId,IndicatorBroadsId,IndicatorSmallId,IndicatorClassId,IndicatorBroadsClassId,IndicatorClassABBId");
			t_sb.Append(",IndicatorClassABBName,IndicatorClassBroadsABBId,IndicatorClassBroadsABBName,IndicatorClassSmallABBId,IndicatorClassSmallABBName");
			t_sb.Append(",JobDesignId,JobDesignName,JobDesignClassId,PlacementDesignId,PlacementDesignName,PlacementDesignNumber");
			t_sb.Append(",PlacementDesignClassId,ProductId,ProductName,QualityStandardId,QualityStandardName,JobStandardId,JobStandardName");
			t_sb.Append(",ExecuteStandardId,ExecuteStandardName,SafetyStandardId,SafetyStandardName,HygieneStandardId,HygieneStandardName");
			t_sb.Append(",CraftLineDesignId,CraftLineDesignName,CraftLineDesignNumber,WorkProcedureId,WorkProcedureName,WorkProcedureClassId");
			t_sb.Append(",OperationId,OperationName,OperationClassId,ProcessParameterId,ProcessParameterName,ProcessParameterClassId,ProcessParameterUnitId");
			t_sb.Append(",ProcessParameterUnitName,ProcessParameterSymbol,ProcessExecuteId,ProcessExecuteName,ProcessExecuteClassId,BasicFormId");
			t_sb.Append(",BasicFormName,BasicFormClassId,PublicFormId,PublicFormName,PublicFormClassId,UnitLimit,LowerLimit,UpperLimit");
			// Several columns in this list are Is… flags placed among id and name columns, so keep
			// each one in its exact position when editing either list.
			t_sb.Append(",ReferenceValue,IsCount,ProcessHaltEffectId,MaterialRejectEffectId,QualityRejectEffectId,SafetyRejectEffectId");
			t_sb.Append(",HygieneRejectEffectId,IsSinglePerson,IsRequried,UnallocatedStrategyId,HaltUnallocatedStrategyId,MaterialRejectUnallocatedStrategyId");
			t_sb.Append(",QualityRejectUnallocatedStrategyId,SafetyRejectUnallocatedStrategyId,HygieneRejectUnallocatedStrategyId,ResourceAppointedStrategyId");
			t_sb.Append(",IsFault,FaultEffectId,ProcessWarningForecastId,ProcessWarningForecastName,IsProcessWarningAttentioner");
			t_sb.Append(",ProcessWarningAttentionerId,ProcessWarningAttentionerName,IsProduceInspect,ProduceInspectId,ProduceInspectName,IsProcessExecuteErrorDeal");
			t_sb.Append(",ProcessExecuteErrorDealId,ProcessExecuteErrorDealName,ProcessExecuteErrorDealClassId,IsFirstArticle,IsTrialProduct,IsTest");
			t_sb.Append(",ProcessInspectStatusId,ProcessInspectStatusName,IsConcessionResource,IsFcByOneSelf,IsFcByCountercheck,IsFcByInspector");
			t_sb.Append(",IsFcByQualityStaff,IsInspectModel,FirstArticleId,InspectContentId,StartAutoRecordData,RecordDataPeriodId");
			t_sb.Append(",RecordDataPeriodName,EndAutoRecordData,WarningHintCondition,IsNotDataUsed,ProcessStop,IsMaterialSystem,MaterialSystemId");
			t_sb.Append(",MaterialSystemName,IsMaterialRejectEffectTransfer,IsMaterialRejectEffectTransferTail,ProgramContent,ItemContent,StandardMatch");
			t_sb.Append(",SampleRequirements,IsControlPrincipal,IsAppendantDeal,ControlledPrincipalName,ControlledPrincipalSymbol,IsModel");
			t_sb.Append(",ModelId,PlanCount,IsCompleteByOper,IsShowSampleModel,FmustPicId,FmustPicName,FmustPicUrl,ProcessId");
			t_sb.Append(",ModelItemId,ModelItemName,CommissionerItemid,CommissionerItemName,SourceBefore,SourceAfter,SourceChanged,Source");
			// The closing parenthesis ends the column list; the VALUES fragment that follows must
			// begin with a space so the two fragments do not run together.
			t_sb.Append(",ProcessControlStrategyId,LabIntervalId,IsVerify,PDA)");
			// Each placeholder is the column name prefixed with @. The parameters the caller adds
			// must use these exact names, because SQLite binds named parameters by name, not by
			// position.
			t_sb.Append(" VALUES (@ReplyId,@ReplyUserId,@ReplyUserName,@HandNodeId,@IndicatorId");
			t_sb.Append(",@IndicatorBroadsId,@IndicatorSmallId,@IndicatorClassId,@IndicatorBroadsClassId,@IndicatorClassABBId");
			t_sb.Append(",@IndicatorClassABBName,@IndicatorClassBroadsABBId,@IndicatorClassBroadsABBName,@IndicatorClassSmallABBId,@IndicatorClassSmallABBName");
			t_sb.Append(",@JobDesignId,@JobDesignName,@JobDesignClassId,@PlacementDesignId,@PlacementDesignName,@PlacementDesignNumber,@PlacementDesignClassId");
			t_sb.Append(",@ProductId,@ProductName,@QualityStandardId,@QualityStandardName,@JobStandardId,@JobStandardName,@ExecuteStandardId");
			t_sb.Append(",@ExecuteStandardName,@SafetyStandardId,@SafetyStandardName,@HygieneStandardId,@HygieneStandardName,@CraftLineDesignId,@CraftLineDesignName");
			t_sb.Append(",@CraftLineDesignNumber,@WorkProcedureId,@WorkProcedureName,@WorkProcedureClassId,@OperationId,@OperationName,@OperationClassId,@ProcessParameterId");
			t_sb.Append(",@ProcessParameterName,@ProcessParameterClassId,@ProcessParameterUnitId,@ProcessParameterUnitName,@ProcessParameterSymbol,@ProcessExecuteId,@ProcessExecuteName");
			t_sb.Append(",@ProcessExecuteClassId,@BasicFormId,@BasicFormName,@BasicFormClassId,@PublicFormId,@PublicFormName,@PublicFormClassId,@UnitLimit,@LowerLimit");
			// Placeholders here continue in the same order as the columns, for example @UpperLimit
			// and @ReferenceValue follow @LowerLimit just as UpperLimit and ReferenceValue follow
			// LowerLimit above.
			t_sb.Append(",@UpperLimit,@ReferenceValue,@IsCount,@ProcessHaltEffectId,@MaterialRejectEffectId,@QualityRejectEffectId,@SafetyRejectEffectId,@HygieneRejectEffectId");
			t_sb.Append(",@IsSinglePerson,@IsRequried,@UnallocatedStrategyId,@HaltUnallocatedStrategyId,@MaterialRejectUnallocatedStrategyId,@QualityRejectUnallocatedStrategyId");
			t_sb.Append(",@SafetyRejectUnallocatedStrategyId,@HygieneRejectUnallocatedStrategyId,@ResourceAppointedStrategyId,@IsFault,@FaultEffectId,@ProcessWarningForecastId");
			t_sb.Append(",@ProcessWarningForecastName,@IsProcessWarningAttentioner,@ProcessWarningAttentionerId,@ProcessWarningAttentionerName,@IsProduceInspect");
			t_sb.Append(",@ProduceInspectId,@ProduceInspectName,@IsProcessExecuteErrorDeal,@ProcessExecuteErrorDealId,@ProcessExecuteErrorDealName,@ProcessExecuteErrorDealClassId");
			t_sb.Append(",@IsFirstArticle,@IsTrialProduct,@IsTest,@ProcessInspectStatusId,@ProcessInspectStatusName,@IsConcessionResource,@IsFcByOneSelf,@IsFcByCountercheck,@IsFcByInspector");
			t_sb.Append(",@IsFcByQualityStaff,@IsInspectModel,@FirstArticleId,@InspectContentId,@StartAutoRecordData,@RecordDataPeriodId,@RecordDataPeriodName,@EndAutoRecordData,@WarningHintCondition,@IsNotDataUsed,@ProcessStop");
			t_sb.Append(",@IsMaterialSystem,@MaterialSystemId,@MaterialSystemName,@IsMaterialRejectEffectTransfer,@IsMaterialRejectEffectTransferTail,@ProgramContent,@ItemContent,@StandardMatch,@SampleRequirements,@IsControlPrincipal,@IsAppendantDeal,@ControlledPrincipalName,@ControlledPrincipalSymbol,@IsModel,@ModelId,@PlanCount,@IsCompleteByOper,@IsShowSampleModel");
			// This fragment ends with @PDA and the closing parenthesis, matching the last column
			// PDA, so both lists end on the same field.
			t_sb.Append(",@FmustPicId,@FmustPicName,@FmustPicUrl,@ProcessId,@ModelItemId,@ModelItemName,@CommissionerItemid,@CommissionerItemName,@SourceBefore,@SourceAfter,@SourceChanged,@Source,@ProcessControlStrategyId,@LabIntervalId,@IsVerify,@PDA)");
			// The object is created as a SQLiteCommand but returned as the provider-neutral
			// DbCommand, so callers can add parameters through DbCommand members.
			DbCommand t_cmd= new SQLiteCommand();
			// The connection is only assigned, not opened or checked. The caller must have it open
			// before the command runs, and any transaction has to be set on the command
			// separately.
			t_cmd.Connection=aConn;
			// ToString runs once, after all fragments are appended, so the command text is the
			// complete INSERT statement.
			t_cmd.CommandText = t_sb.ToString();
			// The caller owns the returned command and is responsible for disposing it after
			// execution.
			return t_cmd;
		}
	}
}
