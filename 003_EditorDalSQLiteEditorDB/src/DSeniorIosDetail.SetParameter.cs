/*
 * Copies values from a JW_SeniorIosDetail model onto a DbCommand's parameters, but only for the
 * column names the caller passes. Each recognised name is bound to a parameter with that same
 * name, and its value comes from the model's matching SqlGet accessor. Storing the value on the
 * command is left to DBasic.SetParameter. Because the parameter names are the column names, the
 * SQL the command runs must refer to its parameters under those names. One call can bind anything
 * from no columns to all of them.
 */
using System.Data.Common;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// ios版
	/// 高级模板
    /// </summary>
    public partial class DSeniorIosDetail : DBasic, ISeniorIosDetail
    {
		/// <summary>
		/// Parameters are bound in the order the names appear in aColumns. For example,
		/// SetParameter(comm, model, "Title", "LastUpdateTime") makes two base calls: Title first,
		/// then LastUpdateTime. An empty aColumns array leaves the command untouched.
		/// </summary>
		public void SetParameter(DbCommand aComm, JW_SeniorIosDetail aModel, params string[] aColumns)
		{
			// A name listed twice is passed to the base method twice. What happens then depends on
			// DBasic.SetParameter.
			foreach(string column in aColumns)
			{
				// A C# switch on a string matches case-sensitively, so "title" matches no case.
				// Names that match no case are skipped without any error, so a misspelt column
				// simply gets no parameter from this method.
				switch (column)
				{
					// The base. qualifier sends the call to the DBasic overload that takes a name
					// and a value, not back into this method, whose second argument is the model.
					case "UUID":
						base.SetParameter(aComm, "UUID", aModel.SqlGetUUID());
						break;
					case "ID":
						base.SetParameter(aComm, "ID", aModel.SqlGetID());
						break;
					case "PlanUUID":
						base.SetParameter(aComm, "PlanUUID", aModel.SqlGetPlanUUID());
						break;
					case "PlanID":
						base.SetParameter(aComm, "PlanID", aModel.SqlGetPlanID());
						break;
					case "GroupUUID":
						base.SetParameter(aComm, "GroupUUID", aModel.SqlGetGroupUUID());
						break;
					case "GroupID":
						base.SetParameter(aComm, "GroupID", aModel.SqlGetGroupID());
						break;
					// The four status columns follow the same pattern as the key columns, with no
					// conversion here. Any shaping of the value for SQL happens inside the model's
					// SqlGet accessors.
					case "ConflictsStatus":
						base.SetParameter(aComm, "ConflictsStatus", aModel.SqlGetConflictsStatus());
						break;
					case "RepeatStatus":
						base.SetParameter(aComm, "RepeatStatus", aModel.SqlGetRepeatStatus());
						break;
					case "OnlineStatus":
						base.SetParameter(aComm, "OnlineStatus", aModel.SqlGetOnlineStatus());
						break;
					case "LocalStatus":
						base.SetParameter(aComm, "LocalStatus", aModel.SqlGetLocalStatus());
						break;
					// From here on, most content columns come in pairs: a value column and a
					// column with the Bak suffix. Each column in a pair has its own case and its
					// own accessor, so binding one does not bind the other. Both names must be
					// passed if both are needed.
					case "Tag":
						base.SetParameter(aComm, "Tag", aModel.SqlGetTag());
						break;
					case "TagBak":
						base.SetParameter(aComm, "TagBak", aModel.SqlGetTagBak());
						break;
					case "Title":
						base.SetParameter(aComm, "Title", aModel.SqlGetTitle());
						break;
					case "TitleBak":
						base.SetParameter(aComm, "TitleBak", aModel.SqlGetTitleBak());
						break;
					case "ShowUrl":
						base.SetParameter(aComm, "ShowUrl", aModel.SqlGetShowUrl());
						break;
					case "ShowUrlBak":
						base.SetParameter(aComm, "ShowUrlBak", aModel.SqlGetShowUrlBak());
						break;
					case "TargetUrl":
						base.SetParameter(aComm, "TargetUrl", aModel.SqlGetTargetUrl());
						break;
					case "TargetUrlBak":
						base.SetParameter(aComm, "TargetUrlBak", aModel.SqlGetTargetUrlBak());
						break;
					case "AppnameH1":
						base.SetParameter(aComm, "AppnameH1", aModel.SqlGetAppnameH1());
						break;
					case "AppnameH1Bak":
						base.SetParameter(aComm, "AppnameH1Bak", aModel.SqlGetAppnameH1Bak());
						break;
					case "AppdescText":
						base.SetParameter(aComm, "AppdescText", aModel.SqlGetAppdescText());
						break;
					case "AppdescTextBak":
						base.SetParameter(aComm, "AppdescTextBak", aModel.SqlGetAppdescTextBak());
						break;
					case "AppTag1":
						base.SetParameter(aComm, "AppTag1", aModel.SqlGetAppTag1());
						break;
					case "AppTag1Bak":
						base.SetParameter(aComm, "AppTag1Bak", aModel.SqlGetAppTag1Bak());
						break;
					case "AppTag2":
						base.SetParameter(aComm, "AppTag2", aModel.SqlGetAppTag2());
						break;
					case "AppTag2Bak":
						base.SetParameter(aComm, "AppTag2Bak", aModel.SqlGetAppTag2Bak());
						break;
					case "AppLongDescText":
						base.SetParameter(aComm, "AppLongDescText", aModel.SqlGetAppLongDescText());
						break;
					case "AppLongDescTextBak":
						base.SetParameter(aComm, "AppLongDescTextBak", aModel.SqlGetAppLongDescTextBak());
						break;
					// PicImg and Pic1Img through Pic6Img are seven separate image columns. Each
					// one and its Bak partner need their own entries in aColumns.
					case "PicImg":
						base.SetParameter(aComm, "PicImg", aModel.SqlGetPicImg());
						break;
					case "PicImgBak":
						base.SetParameter(aComm, "PicImgBak", aModel.SqlGetPicImgBak());
						break;
					case "Pic1Img":
						base.SetParameter(aComm, "Pic1Img", aModel.SqlGetPic1Img());
						break;
					case "Pic1ImgBak":
						base.SetParameter(aComm, "Pic1ImgBak", aModel.SqlGetPic1ImgBak());
						break;
					case "Pic2Img":
						base.SetParameter(aComm, "Pic2Img", aModel.SqlGetPic2Img());
						break;
					case "Pic2ImgBak":
						base.SetParameter(aComm, "Pic2ImgBak", aModel.SqlGetPic2ImgBak());
						break;
					case "Pic3Img":
						base.SetParameter(aComm, "Pic3Img", aModel.SqlGetPic3Img());
						break;
					case "Pic3ImgBak":
						base.SetParameter(aComm, "Pic3ImgBak", aModel.SqlGetPic3ImgBak());
						break;
					case "Pic4Img":
						base.SetParameter(aComm, "Pic4Img", aModel.SqlGetPic4Img());
						break;
					case "Pic4ImgBak":
						base.SetParameter(aComm, "Pic4ImgBak", aModel.SqlGetPic4ImgBak());
						break;
					case "Pic5Img":
						base.SetParameter(aComm, "Pic5Img", aModel.SqlGetPic5Img());
						break;
					case "Pic5ImgBak":
						base.SetParameter(aComm, "Pic5ImgBak", aModel.SqlGetPic5ImgBak());
						break;
					case "Pic6Img":
						base.SetParameter(aComm, "Pic6Img", aModel.SqlGetPic6Img());
						break;
					case "Pic6ImgBak":
						base.SetParameter(aComm, "Pic6ImgBak", aModel.SqlGetPic6ImgBak());
						break;
					// Download URL and package name and version columns follow the same pair
					// pattern as the columns above.
					case "IosdownloadUrl":
						base.SetParameter(aComm, "IosdownloadUrl", aModel.SqlGetIosdownloadUrl());
						break;
					case "IosdownloadUrlBak":
						base.SetParameter(aComm, "IosdownloadUrlBak", aModel.SqlGetIosdownloadUrlBak());
						break;
					case "PackageNameH1":
						base.SetParameter(aComm, "PackageNameH1", aModel.SqlGetPackageNameH1());
						break;
					case "PackageNameH1Bak":
						base.SetParameter(aComm, "PackageNameH1Bak", aModel.SqlGetPackageNameH1Bak());
						break;
					case "PackageVersionH1":
						base.SetParameter(aComm, "PackageVersionH1", aModel.SqlGetPackageVersionH1());
						break;
					case "PackageVersionH1Bak":
						base.SetParameter(aComm, "PackageVersionH1Bak", aModel.SqlGetPackageVersionH1Bak());
						break;
					case "Pause":
						base.SetParameter(aComm, "Pause", aModel.SqlGetPause());
						break;
					case "PauseBak":
						base.SetParameter(aComm, "PauseBak", aModel.SqlGetPauseBak());
						break;
					case "Repeat":
						base.SetParameter(aComm, "Repeat", aModel.SqlGetRepeat());
						break;
					case "RepeatBak":
						base.SetParameter(aComm, "RepeatBak", aModel.SqlGetRepeatBak());
						break;
					// Reason is the only content column here with no Bak partner.
					case "Reason":
						base.SetParameter(aComm, "Reason", aModel.SqlGetReason());
						break;
					// In this group of three, the Bak case comes before its partner. Switch cases
					// are tested by value, not by position, so this order changes nothing about
					// matching.
					case "PhoneLibRelationsBak":
						base.SetParameter(aComm, "PhoneLibRelationsBak", aModel.SqlGetPhoneLibRelationsBak());
						break;
					case "PhoneLibRelations":
						base.SetParameter(aComm, "PhoneLibRelations", aModel.SqlGetPhoneLibRelations());
						break;
					case "AppLibRelationsBak":
						base.SetParameter(aComm, "AppLibRelationsBak", aModel.SqlGetAppLibRelationsBak());
						break;
					case "AppLibRelations":
						base.SetParameter(aComm, "AppLibRelations", aModel.SqlGetAppLibRelations());
						break;
					case "ImageLibRelationsBak":
						base.SetParameter(aComm, "ImageLibRelationsBak", aModel.SqlGetImageLibRelationsBak());
						break;
					case "ImageLibRelations":
						base.SetParameter(aComm, "ImageLibRelations", aModel.SqlGetImageLibRelations());
						break;
					// LastUpdateTime has no Bak partner. Its value is whatever the model's
					// accessor returns; this method does not fill in the current time.
					case "LastUpdateTime":
						base.SetParameter(aComm, "LastUpdateTime", aModel.SqlGetLastUpdateTime());
						break;
				}
			}
		}
    }
}
