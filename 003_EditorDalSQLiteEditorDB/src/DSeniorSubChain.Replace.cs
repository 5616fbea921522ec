using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using System.Linq;
using Editor.DalInterface.EditorDB;
using System.Runtime.CompilerServices;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
	public partial class DSeniorSubChain : DBasic, ISeniorSubChain
	{
#if SUBCHAIN_OTHER_TABLE_COLUMNS
        // Written for a drilling table's columns (ReceiverWellID, WaistPipe …) that no part holds; the replace
        // command stands in DSeniorSubChain.Table.cs.
	/// <summary>
	/// Builds, but does not run, the replace statement for one subsidiary chain row on the given
	/// connection. The command has no parameters attached. The caller must add one value for every
	/// @ name below before executing it, and disposes the command when done.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetReplaceCommand(DbConnection aConn)
		{
		StringBuilder lS = new StringBuilder();
		// In SQLite, replace into deletes any existing row that clashes on a primary or unique key
		// and then inserts the new one. Saving a record this way therefore rewrites the whole row,
		// so every column must be listed here, not only the ones that changed.
		lS.Append("replace into " + JW_SeniorSubChain.TableName +" (ID,PublicVariables,ProjectNO,Name,Code,Code2,Code3,ReceiverWellID,UserDefineSubChainID,SenderWellID,BranchWell,ReceiverWorkingBarrel,SenderWorkingBarrel,JointAngle,StrataName,StrataCode,CaseDivision,HoleBeginPoint,HoleBeginPointGroup,HoleBeginPointGroupPageNumber,HoleBeginPointGroupRowNumber,HoleBeginPointPageNumber,HoleBeginPointRowNumber,HoleEndPoint,HoleEndPointGroup,HoleEndPointGroupPageNumber,HoleEndPointGroupRowNumber,HoleEndPointPageNumber,HoleEndPointRowNumber,ReceivingPoint,ReceivingPointGroup,ReceivingPointGroupPageNumber,ReceivingPointGroupRowNumber,ReceivingPointPageNumber,ReceivingPointRowNumber,InsideOutsideProperties,IOStrataCharacter,Lithology,LC_UCS,Gamma,ChainType,JW_Layer,Formation,EnclutchControlProperty,EnclutchType,TransjointControlProperty,RodjointPropertiesTransjointType,RodjointlTransjointState,CableUp,CableUpLength,CableUpType,WaistPipeBasicProperties,WaistPipeMaterial,WaistPipeMaterialDesig,WaistPipeDiameter,WaistPipeWallThicknessType,WaistPipeWallThickness,WaistPipeSType,WaistPipeLength,WaistPipeLengthType,WaistPipeWeight,PawlBreaker,PawlBreakerLength,PawlBreakerType,LowerServiceLife,LowerServiceLifeType,FastenerType,FastenerShape,FastenerEnd,FastenerAngle,FastenerAngleDirection,FastenerOffsetDirection,FastenerOffset,FastenerArmLength,OrifLocalName ");
// This leading comma, together with the space after OrifLocalName above, joins the two halves of
// the column list. Removing either would merge two names or drop the separator.
lS.Append(",OrifLocalSName,OrifLocalEName,OrifTotalLength,OrifDirection,OrifLegSpacing,OrifApertureAngle,OrifTurnAngle,OrifPositionType,OrifAngleType,SupportStatus,SupportCurrentMaterial,SupportLegType,SupportStatusForPrediction,SupportForPredictionWidth,SupportCurrentMaterialForPrediction,EndPresentMode,EndOwnPosition,EndOwnForwardAnge,EndAnotherPosition,EndAnotherBackAnge,EndGroundThickness,EndGroundThicknessType,EndCloseOmitEnd,EndLegthType,EndOwnMaterial,EndOwnSmaterial,EndLenth,EndNeedWeaveBar,EndNeedWeaveBarIfc,EndNeedWeaveBarLenth,EndNeedWeaveBarLenthType,EndSubWeaveBarGroup,EndSubWeaveBarGroupIfc,EndPresentModeForPrediction,EndOwnPositionForPrediction,EndOwnForwardAngeForPrediction,EndAnotherPositionForPrediction,EndAnotherBackAngeForPrediction,EndGroundThicknessForPrediction,EndGroundThicknessTypeForPrediction,EndCloseOmitEndForPrediction,EndLegthTypeForPrediction,EndOwnMaterialForPrediction,EndOwnSmaterialForPrediction,EndLenthForPrediction,EndNeedWeaveBarForPrediction,EndNeedWeaveBarIfcForPrediction,EndNeedWeaveBarLenthForPrediction,EndNeedWeaveBarLenthTypeForPrediction,EndSubWeaveBarGroupForPrediction,EndSubWeaveBarGroupIfcForPrediction,BoundOffDirection,BoundOffAngle,BoundOffDiameter,BoundOffArmLength,WorkingBarrelLenthSum,WorkingBarrelLenth,IsStMate,StProductType,StMarkedLength,StPipeDiameterIFCForSingle,StQuantityForSingle,StPackageForSingle,StgIdForSingle,StgSegIdForSingle,StProductTypeForSingle,StWhetherToAdjust,StWhetherDirectBins,StDistance,StDistanes,LMark,LMarkIFC,Remark,Remark1,Remark2,SortId,ObjectStatus,IsDumped,DrawObjectID,DrawObjectName,StubPipe,BuildOver,HoleRangeGuid");
lS.Append(") values");
// The placeholders must match the column list one for one, in the same order and count. A column
// added, removed or moved above needs the same change here, or SQLite rejects the statement or
// stores values in the wrong columns.
lS.Append("(@ID,@PublicVariables,@ProjectNO,@Name,@Code,@Code2,@Code3,@ReceiverWellID,@UserDefineSubChainID,@SenderWellID,@BranchWell,@ReceiverWorkingBarrel,@SenderWorkingBarrel,@JointAngle,@StrataName,@StrataCode,@CaseDivision,@HoleBeginPoint,@HoleBeginPointGroup,@HoleBeginPointGroupPageNumber,@HoleBeginPointGroupRowNumber,@HoleBeginPointPageNumber,@HoleBeginPointRowNumber,@HoleEndPoint,@HoleEndPointGroup,@HoleEndPointGroupPageNumber,@HoleEndPointGroupRowNumber,@HoleEndPointPageNumber,@HoleEndPointRowNumber,@ReceivingPoint,@ReceivingPointGroup,@ReceivingPointGroupPageNumber,@ReceivingPointGroupRowNumber,@ReceivingPointPageNumber,@ReceivingPointRowNumber,@InsideOutsideProperties,@IOStrataCharacter,@Lithology,@LC_UCS,@Gamma,@ChainType,@JW_Layer,@Formation,@EnclutchControlProperty,@EnclutchType,@TransjointControlProperty,@RodjointPropertiesTransjointType,@RodjointlTransjointState,@CableUp,@CableUpLength,@CableUpType,@WaistPipeBasicProperties,@WaistPipeMaterial,@WaistPipeMaterialDesig,@WaistPipeDiameter,@WaistPipeWallThicknessType,@WaistPipeWallThickness,@WaistPipeSType,@WaistPipeLength,@WaistPipeLengthType,@WaistPipeWeight,@PawlBreaker,@PawlBreakerLength,@PawlBreakerType,@LowerServiceLife,@LowerServiceLifeType,@FastenerType,@FastenerShape,@FastenerEnd,@FastenerAngle,@FastenerAngleDirection,@FastenerOffsetDirection,@FastenerOffset,@FastenerArmLength,@OrifLocalName ");
// This comma joins to @OrifLocalName above, just as in the column list.
lS.Append(",@OrifLocalSName,@OrifLocalEName,@OrifTotalLength,@OrifDirection,@OrifLegSpacing,@OrifApertureAngle,@OrifTurnAngle,@OrifPositionType,@OrifAngleType,@SupportStatus,@SupportCurrentMaterial,@SupportLegType,@SupportStatusForPrediction,@SupportForPredictionWidth,@SupportCurrentMaterialForPrediction,@EndPresentMode,@EndOwnPosition,@EndOwnForwardAnge,@EndAnotherPosition,@EndAnotherBackAnge,@EndGroundThickness,@EndGroundThicknessType,@EndCloseOmitEnd,@EndLegthType,@EndOwnMaterial,@EndOwnSmaterial,@EndLenth,@EndNeedWeaveBar,@EndNeedWeaveBarIfc,@EndNeedWeaveBarLenth,@EndNeedWeaveBarLenthType,@EndSubWeaveBarGroup,@EndSubWeaveBarGroupIfc,@EndPresentModeForPrediction,@EndOwnPositionForPrediction,@EndOwnForwardAngeForPrediction,@EndAnotherPositionForPrediction,@EndAnotherBackAngeForPrediction,@EndGroundThicknessForPrediction,@EndGroundThicknessTypeForPrediction,@EndCloseOmitEndForPrediction,@EndLegthTypeForPrediction,@EndOwnMaterialForPrediction,@EndOwnSmaterialForPrediction,@EndLenthForPrediction,@EndNeedWeaveBarForPrediction,@EndNeedWeaveBarIfcForPrediction,@EndNeedWeaveBarLenthForPrediction,@EndNeedWeaveBarLenthTypeForPrediction,@EndSubWeaveBarGroupForPrediction,@EndSubWeaveBarGroupIfcForPrediction,@BoundOffDirection,@BoundOffAngle,@BoundOffDiameter,@BoundOffArmLength,@WorkingBarrelLenthSum,@WorkingBarrelLenth,@IsStMate,@StProductType,@StMarkedLength,@StPipeDiameterIFCForSingle,@StQuantityForSingle,@StPackageForSingle,@StgIdForSingle,@StgSegIdForSingle,@StProductTypeForSingle,@StWhetherToAdjust,@StWhetherDirectBins,@StDistance,@StDistanes,@LMark,@LMarkIFC,@Remark,@Remark1,@Remark2,@SortId,@ObjectStatus,@IsDumped,@DrawObjectID,@DrawObjectName,@StubPipe,@BuildOver,@HoleRangeGuid");
lS.Append(")");
// A SQLite command is created whatever DbConnection type is passed in, so the connection is
// expected to be a SQLiteConnection. It is not opened here.
DbCommand lCmd = new SQLiteCommand();
lCmd.Connection = aConn;
lCmd.CommandText = lS.ToString();
return lCmd;}
#endif
	}
}
