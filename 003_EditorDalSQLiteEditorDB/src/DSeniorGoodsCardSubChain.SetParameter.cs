/*
 * Copies selected fields of a JW_SeniorGoodsCardSubChain model onto a DbCommand as named
 * parameters, for the DSeniorGoodsCardSubChain data-access class. The caller passes the names of
 * the columns it wants. Each name is matched against the model's property names. On a match, the
 * model's corresponding SqlGet method supplies the value, which goes to a three-argument
 * SetParameter overload together with the command and that same name. Only the listed columns are
 * bound, so one method can serve statements that use different subsets of columns. No state is
 * kept between calls, and the only object changed is the command passed in.
 */
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using System.Data.Common;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorGoodsCardSubChain : DBasic, ISeniorGoodsCardSubChain
    {
        /// <summary>
        /// Binds one parameter per recognised entry of aColumns, in the order the caller lists them
        /// rather than the order of the cases below. For example, aColumns = {"LastUpdateTime",
        /// "Title"} makes two calls: first with the name "LastUpdateTime" and
        /// aModel.SqlGetLastUpdateTime(), then "Title" with aModel.SqlGetTitle(). With no columns
        /// given, the loop body never runs and the command is left as it was.
        /// </summary>
        public void SetParameter(DbCommand aComm, JW_SeniorGoodsCardSubChain aModel, params string[] aColumns)
        {
            // Because aColumns is a params array, a call with no column arguments gives an empty
            // array and binds nothing. An explicit null argument makes the foreach throw
            // NullReferenceException before any parameter is set. A name listed twice is handled
            // twice, so the overload receives the same parameter name twice.
            foreach (var item in aColumns)
            {
                // A string switch compares with ordinal, case-sensitive equality, so "title" or
                // "Title " matches no case. There is no default branch, so an unrecognised name is
                // skipped silently rather than raising an error. Each case passes the same
                // compile-time constant to the overload that it matched on, so the parameter name
                // always equals the property name.
                switch (item)
                {
                    // nameof yields the plain member name "UUID" at compile time without reading
                    // aModel, so the SQL text must use this exact spelling for its placeholder to
                    // line up with the bound value.
                    case nameof(aModel.UUID):
                        SetParameter(aComm, nameof(aModel.UUID), aModel.SqlGetUUID());
                        break;

                    // UUID and ID are separate cases, so listing one of them does not bind the
                    // other; a statement using both must name both in aColumns.
                    case nameof(aModel.ID):
                        SetParameter(aComm, nameof(aModel.ID), aModel.SqlGetID());
                        break;

                    // The plan and group identifiers follow the same pattern, with a UUID case and
                    // an ID case for each, bound only when listed by name.
                    case nameof(aModel.PlanUUID):
                        SetParameter(aComm, nameof(aModel.PlanUUID), aModel.SqlGetPlanUUID());
                        break;

                    case nameof(aModel.PlanID):
                        SetParameter(aComm, nameof(aModel.PlanID), aModel.SqlGetPlanID());
                        break;

                    case nameof(aModel.GroupUUID):
                        SetParameter(aComm, nameof(aModel.GroupUUID), aModel.SqlGetGroupUUID());
                        break;

                    case nameof(aModel.GroupID):
                        SetParameter(aComm, nameof(aModel.GroupID), aModel.SqlGetGroupID());
                        break;

                    // The four status fields (conflicts, repeat, online, local) are each taken
                    // through their own SqlGet method, and each is bound only when its name is
                    // listed.
                    case nameof(aModel.ConflictsStatus):
                        SetParameter(aComm, nameof(aModel.ConflictsStatus), aModel.SqlGetConflictsStatus());
                        break;

                    case nameof(aModel.RepeatStatus):
                        SetParameter(aComm, nameof(aModel.RepeatStatus), aModel.SqlGetRepeatStatus());
                        break;

                    case nameof(aModel.OnlineStatus):
                        SetParameter(aComm, nameof(aModel.OnlineStatus), aModel.SqlGetOnlineStatus());
                        break;

                    case nameof(aModel.LocalStatus):
                        SetParameter(aComm, nameof(aModel.LocalStatus), aModel.SqlGetLocalStatus());
                        break;

                    // From here most fields come in pairs, a plain name and a name ending in Bak.
                    // Each member of a pair has its own case, so binding Tag leaves TagBak unset
                    // unless "TagBak" is also in aColumns.
                    case nameof(aModel.Tag):
                        SetParameter(aComm, nameof(aModel.Tag), aModel.SqlGetTag());
                        break;

                    case nameof(aModel.TagBak):
                        SetParameter(aComm, nameof(aModel.TagBak), aModel.SqlGetTagBak());
                        break;

                    case nameof(aModel.Title):
                        SetParameter(aComm, nameof(aModel.Title), aModel.SqlGetTitle());
                        break;

                    case nameof(aModel.TitleBak):
                        SetParameter(aComm, nameof(aModel.TitleBak), aModel.SqlGetTitleBak());
                        break;

                    case nameof(aModel.ShowUrl):
                        SetParameter(aComm, nameof(aModel.ShowUrl), aModel.SqlGetShowUrl());
                        break;

                    case nameof(aModel.ShowUrlBak):
                        SetParameter(aComm, nameof(aModel.ShowUrlBak), aModel.SqlGetShowUrlBak());
                        break;

                    case nameof(aModel.TargetUrl):
                        SetParameter(aComm, nameof(aModel.TargetUrl), aModel.SqlGetTargetUrl());
                        break;

                    case nameof(aModel.TargetUrlBak):
                        SetParameter(aComm, nameof(aModel.TargetUrlBak), aModel.SqlGetTargetUrlBak());
                        break;

                    // Product fields carry a numeric suffix. In ProTitle1 and ProPrice1 the digit
                    // is the product; in ProH11 and ProText11 there are two digits, so ProH12 is
                    // the second of its kind for product 1, not product 12.
                    case nameof(aModel.ProTitle1):
                        SetParameter(aComm, nameof(aModel.ProTitle1), aModel.SqlGetProTitle1());
                        break;

                    case nameof(aModel.ProTitle1Bak):
                        SetParameter(aComm, nameof(aModel.ProTitle1Bak), aModel.SqlGetProTitle1Bak());
                        break;

                    case nameof(aModel.ProH11):
                        SetParameter(aComm, nameof(aModel.ProH11), aModel.SqlGetProH11());
                        break;

                    case nameof(aModel.ProH11Bak):
                        SetParameter(aComm, nameof(aModel.ProH11Bak), aModel.SqlGetProH11Bak());
                        break;

                    case nameof(aModel.ProText11):
                        SetParameter(aComm, nameof(aModel.ProText11), aModel.SqlGetProText11());
                        break;

                    case nameof(aModel.ProText11Bak):
                        SetParameter(aComm, nameof(aModel.ProText11Bak), aModel.SqlGetProText11Bak());
                        break;

                    case nameof(aModel.ProH12):
                        SetParameter(aComm, nameof(aModel.ProH12), aModel.SqlGetProH12());
                        break;

                    case nameof(aModel.ProH12Bak):
                        SetParameter(aComm, nameof(aModel.ProH12Bak), aModel.SqlGetProH12Bak());
                        break;

                    case nameof(aModel.ProText12):
                        SetParameter(aComm, nameof(aModel.ProText12), aModel.SqlGetProText12());
                        break;

                    case nameof(aModel.ProText12Bak):
                        SetParameter(aComm, nameof(aModel.ProText12Bak), aModel.SqlGetProText12Bak());
                        break;

                    // Price values go through SqlGetProPrice1 like every other field; this method
                    // does not convert or check them and passes on whatever that call returns.
                    case nameof(aModel.ProPrice1):
                        SetParameter(aComm, nameof(aModel.ProPrice1), aModel.SqlGetProPrice1());
                        break;

                    case nameof(aModel.ProPrice1Bak):
                        SetParameter(aComm, nameof(aModel.ProPrice1Bak), aModel.SqlGetProPrice1Bak());
                        break;

                    case nameof(aModel.ProUrl1):
                        SetParameter(aComm, nameof(aModel.ProUrl1), aModel.SqlGetProUrl1());
                        break;

                    case nameof(aModel.ProUrl1Bak):
                        SetParameter(aComm, nameof(aModel.ProUrl1Bak), aModel.SqlGetProUrl1Bak());
                        break;

                    case nameof(aModel.ProPicImg1):
                        SetParameter(aComm, nameof(aModel.ProPicImg1), aModel.SqlGetProPicImg1());
                        break;

                    case nameof(aModel.ProPicImg1Bak):
                        SetParameter(aComm, nameof(aModel.ProPicImg1Bak), aModel.SqlGetProPicImg1Bak());
                        break;

                    // The second product's cases mirror the first's one for one, with 2 in place
                    // of 1, so a column added for one product needs a matching case for the other,
                    // or that name will be skipped silently.
                    case nameof(aModel.ProTitle2):
                        SetParameter(aComm, nameof(aModel.ProTitle2), aModel.SqlGetProTitle2());
                        break;

                    case nameof(aModel.ProTitle2Bak):
                        SetParameter(aComm, nameof(aModel.ProTitle2Bak), aModel.SqlGetProTitle2Bak());
                        break;

                    case nameof(aModel.ProH21):
                        SetParameter(aComm, nameof(aModel.ProH21), aModel.SqlGetProH21());
                        break;

                    case nameof(aModel.ProH21Bak):
                        SetParameter(aComm, nameof(aModel.ProH21Bak), aModel.SqlGetProH21Bak());
                        break;

                    case nameof(aModel.ProText21):
                        SetParameter(aComm, nameof(aModel.ProText21), aModel.SqlGetProText21());
                        break;

                    case nameof(aModel.ProText21Bak):
                        SetParameter(aComm, nameof(aModel.ProText21Bak), aModel.SqlGetProText21Bak());
                        break;

                    case nameof(aModel.ProH22):
                        SetParameter(aComm, nameof(aModel.ProH22), aModel.SqlGetProH22());
                        break;

                    case nameof(aModel.ProH22Bak):
                        SetParameter(aComm, nameof(aModel.ProH22Bak), aModel.SqlGetProH22Bak());
                        break;

                    case nameof(aModel.ProText22):
                        SetParameter(aComm, nameof(aModel.ProText22), aModel.SqlGetProText22());
                        break;

                    case nameof(aModel.ProText22Bak):
                        SetParameter(aComm, nameof(aModel.ProText22Bak), aModel.SqlGetProText22Bak());
                        break;

                    case nameof(aModel.ProPrice2):
                        SetParameter(aComm, nameof(aModel.ProPrice2), aModel.SqlGetProPrice2());
                        break;

                    case nameof(aModel.ProPrice2Bak):
                        SetParameter(aComm, nameof(aModel.ProPrice2Bak), aModel.SqlGetProPrice2Bak());
                        break;

                    case nameof(aModel.ProUrl2):
                        SetParameter(aComm, nameof(aModel.ProUrl2), aModel.SqlGetProUrl2());
                        break;

                    case nameof(aModel.ProUrl2Bak):
                        SetParameter(aComm, nameof(aModel.ProUrl2Bak), aModel.SqlGetProUrl2Bak());
                        break;

                    case nameof(aModel.ProPicImg2):
                        SetParameter(aComm, nameof(aModel.ProPicImg2), aModel.SqlGetProPicImg2());
                        break;

                    case nameof(aModel.ProPicImg2Bak):
                        SetParameter(aComm, nameof(aModel.ProPicImg2Bak), aModel.SqlGetProPicImg2Bak());
                        break;

                    // Pause and Repeat also have Bak twins. Reason, added below, has no Bak case,
                    // so "ReasonBak" would match nothing and bind nothing.
                    case nameof(aModel.Pause):
                        SetParameter(aComm, nameof(aModel.Pause), aModel.SqlGetPause());
                        break;

                    case nameof(aModel.PauseBak):
                        SetParameter(aComm, nameof(aModel.PauseBak), aModel.SqlGetPauseBak());
                        break;

                    case nameof(aModel.Repeat):
                        SetParameter(aComm, nameof(aModel.Repeat), aModel.SqlGetRepeat());
                        break;

                    case nameof(aModel.RepeatBak):
                        SetParameter(aComm, nameof(aModel.RepeatBak), aModel.SqlGetRepeatBak());
                        break;

                    case nameof(aModel.Reason):
                        SetParameter(aComm, nameof(aModel.Reason), aModel.SqlGetReason());
                        break;

                    // In the three relation groups the Bak case comes before its plain twin. Case
                    // order has no effect on the result, because binding order comes only from
                    // aColumns.
                    case nameof(aModel.PhoneLibRelationsBak):
                        SetParameter(aComm, nameof(aModel.PhoneLibRelationsBak), aModel.SqlGetPhoneLibRelationsBak());
                        break;

                    case nameof(aModel.PhoneLibRelations):
                        SetParameter(aComm, nameof(aModel.PhoneLibRelations), aModel.SqlGetPhoneLibRelations());
                        break;

                    case nameof(aModel.AppLibRelationsBak):
                        SetParameter(aComm, nameof(aModel.AppLibRelationsBak), aModel.SqlGetAppLibRelationsBak());
                        break;

                    case nameof(aModel.AppLibRelations):
                        SetParameter(aComm, nameof(aModel.AppLibRelations), aModel.SqlGetAppLibRelations());
                        break;

                    case nameof(aModel.ImageLibRelationsBak):
                        SetParameter(aComm, nameof(aModel.ImageLibRelationsBak), aModel.SqlGetImageLibRelationsBak());
                        break;

                    case nameof(aModel.ImageLibRelations):
                        SetParameter(aComm, nameof(aModel.ImageLibRelations), aModel.SqlGetImageLibRelations());
                        break;

                    // LastUpdateTime is bound only when the caller lists it, like every other
                    // column. Nothing here fills in or refreshes the time; the value comes from
                    // aModel.SqlGetLastUpdateTime().
                    case nameof(aModel.LastUpdateTime):
                        SetParameter(aComm, nameof(aModel.LastUpdateTime), aModel.SqlGetLastUpdateTime());
                        break;

                }
            }
        }
    }
}
