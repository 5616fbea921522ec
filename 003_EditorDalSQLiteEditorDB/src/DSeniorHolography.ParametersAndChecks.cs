/*
 * Binds the fields of a JW_SeniorHolography model to named parameters on a DbCommand, and provides
 * two command getters for repeat and conflict checks that return null. SetParameter goes through
 * the caller's column list. Each name that equals one of the keys fetched through
 * Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV has the matching SqlGet value from the model
 * passed to the inherited Basic.DBasic.SetParameter under that same name. The caller picks which
 * columns get bound, so the command text must already name a parameter for each name passed in.
 */
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.Domain.EditorDB;
using Pro.Common;
using Editor.DalInterface.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
public partial class DSeniorHolography : Basic.DBasic, ISeniorHolography
{
	/// <summary>
	/// Binds only the columns named in aColumns, in the order given, taking each value from the
	/// model's matching SqlGet method. For example, passing the UUID key and the last-update key
	/// adds just those two parameters and leaves every other field untouched. NoInlining keeps this
	/// method as its own frame, so it is not merged into its callers by the JIT.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetParameter(DbCommand aComm, JW_SeniorHolography aModel, params string[] aColumns)
	{
		// An empty aColumns binds nothing. A null array throws NullReferenceException when foreach
		// starts.
		foreach (string text in aColumns)
		{
			// Null entries are skipped so that one missing name does not stop the names after it
			// from being bound.
			if (text == null)
			{
				continue;
			}
			// Comparison uses string ==, which is ordinal and case-sensitive. A name that differs
			// only in case, or that matches no key, falls through every branch and is ignored
			// without an error.
			if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(6110))
			{
				// Each branch passes the same key used in its test as the parameter name, so the
				// parameter is always named exactly as the caller's column string. What
				// base.SetParameter does when a name is bound twice, for example a duplicate in
				// aColumns, depends on that method.
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(6110), aModel.SqlGetUUID());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(3106))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(3106), aModel.SqlGetID());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11408))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11408), aModel.SqlGetPlanUUID());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(3936))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(3936), aModel.SqlGetPlanID());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11428))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11428), aModel.SqlGetGroupUUID());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(3952))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(3952), aModel.SqlGetGroupID());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11450))
			{
				// The status branches (conflicts, repeat, online, local) each carry a single value
				// from the model, with no backup partner.
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11450), aModel.SqlGetConflictsStatus());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11484))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11484), aModel.SqlGetRepeatStatus());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(6772))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(6772), aModel.SqlGetOnlineStatus());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(6746))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(6746), aModel.SqlGetLocalStatus());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(6218))
			{
				// From here on, most fields come in pairs: a current value and a Bak value, each
				// under its own key. Binding one member of a pair does not bind the other, so a
				// caller that needs both must list both keys.
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(6218), aModel.SqlGetTag());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(6826))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(6826), aModel.SqlGetTagBak());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11512))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11512), aModel.SqlGetTitle());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11526))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11526), aModel.SqlGetTitleBak());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11746))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11746), aModel.SqlGetPicImg());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11762))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11762), aModel.SqlGetPicImgBak());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(24374))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(24374), aModel.SqlGetDescText());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(24394))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(24394), aModel.SqlGetDescTextBak());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11654))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11654), aModel.SqlGetShowUrl());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11672))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11672), aModel.SqlGetShowUrlBak());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11696))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11696), aModel.SqlGetTargetUrl());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11718))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(11718), aModel.SqlGetTargetUrlBak());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46632))
			{
				// Price, Attribute2/Text2 and Attribute3/Text3 follow the same current-and-Bak
				// pairing. Each key is looked up separately, so adding a field means adding both a
				// test and a bind that use the same key.
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46632), aModel.SqlGetPrice());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46646))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46646), aModel.SqlGetPriceBak());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46666))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46666), aModel.SqlGetAttribute2());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46690))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46690), aModel.SqlGetAttribute2Bak());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46108))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46108), aModel.SqlGetText2());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46122))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46122), aModel.SqlGetText2Bak());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46720))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46720), aModel.SqlGetAttribute3());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46744))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46744), aModel.SqlGetAttribute3Bak());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46142))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46142), aModel.SqlGetText3());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46156))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46156), aModel.SqlGetText3Bak());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46774))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46774), aModel.SqlGetProUrl());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46790))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(46790), aModel.SqlGetProUrlBak());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12014))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12014), aModel.SqlGetPause());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12028))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12028), aModel.SqlGetPauseBak());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12048))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12048), aModel.SqlGetRepeat());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12064))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12064), aModel.SqlGetRepeatBak());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12086))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12086), aModel.SqlGetReason());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12102))
			{
				// In the relation pairs the Bak branch is tested before the current one. Since
				// each test is an exact match, this order does not change which value a name
				// receives.
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12102), aModel.SqlGetPhoneLibRelationsBak());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12146))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12146), aModel.SqlGetPhoneLibRelations());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12184))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12184), aModel.SqlGetAppLibRelationsBak());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12224))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12224), aModel.SqlGetAppLibRelations());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12258))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12258), aModel.SqlGetImageLibRelationsBak());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12302))
			{
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(12302), aModel.SqlGetImageLibRelations());
			}
			else if (text == Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(2782))
			{
				// The last-update key is the final test. A name is matched by the first branch
				// whose key equals it, so a new branch placed after this one is reached only for
				// names no earlier key matches.
				base.SetParameter(aComm, Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO.HSXmGZ4nyV(2782), aModel.SqlGetLastUpdateTime());
			}
		}
	}

	/// <summary>
	/// Returns null for every connection and parent UUID; neither argument is read. A caller that
	/// uses the result must handle a null command.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID)
	{
		return null;
	}

	/// <summary>
	/// Like GetRepeatValidCommand, returns null whatever aConn and aParentUUID are, so no conflict
	/// check command is produced here.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
	{
		return null;
	}
}
}
