/*
 * Builds query fragments for the JW_SeniorAndroidDetail table and binds its rows to database
 * commands. The condition, sort, group and column builders each pin the table name from
 * JW_SeniorAndroidDetail.TableName and pass the caller's column, connection sign and value on to
 * the matching shared GetWhere, GetSort, GetGroup or GetColumn helper, so callers name only
 * columns. SetParameter is the write side: it copies every field of one entity onto a DbCommand as
 * named parameters. The pieces share no state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    //高级Android详细-
    public partial class DSeniorAndroidDetail : DBasic, ISeniorAndroidDetail
    {
    #region 查询条件

        //不包含
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // The list is copied to a long array as the match set, and the tag is left empty. A
            // null list throws on ToArray, so callers must pass at least an empty list; for
            // example, [3, 7] becomes long[] { 3, 7 }.
            return GetWhere(JW_SeniorAndroidDetail.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }
        
        //不包含
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            // Same shape as the long overload, but the match set is a string array, and a null
            // list likewise throws on ToArray.
            return GetWhere(JW_SeniorAndroidDetail.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        //不包含
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // No value array is sent. The exclusion is carried entirely by aTag, so GetWhere gets
            // null for the value and the tag text instead.
            return GetWhere(JW_SeniorAndroidDetail.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }
        
        //自定义
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // The column name is empty because a Custom condition takes its whole text from aTag
            // and is tied to no single column.
            return GetWhere(JW_SeniorAndroidDetail.TableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }

        //模糊
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // The trimmed value is wrapped in % wildcards so it matches anywhere in the column: "
            // abc " becomes "%abc%", and an empty value gives "%%". A % or _ already inside aValue
            // is passed on unchanged. A null aValue throws on Trim.
            string wValue = "%" + aValue.Trim() + "%";
            return GetWhere(JW_SeniorAndroidDetail.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, wValue, false, "");
        }

        //不存在列
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // As with the tag form of NotContain, the value is null and the condition comes from
            // aTag.
            return GetWhere(JW_SeniorAndroidDetail.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }
        
        //不模糊
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Uses the same wrapping as GetWhereLike, so " x" becomes "%x%", but with the NotLike
            // sign to exclude matches.
            string wValue = "%" + aValue.Trim() + "%";
            return GetWhere(JW_SeniorAndroidDetail.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, wValue, false, "");
        }

    #endregion

        //获取排序
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // Qualifies the column with this table's name before the shared GetSort builds the
            // sort entry.
            return GetSort(JW_SeniorAndroidDetail.TableName, aColumnName, aOrder);
        }

        //获取分组
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlGroup GetGroup(string aColumnName)
        {
            // Qualifies the column with this table's name before the shared GetGroup builds the
            // group entry.
            return GetGroup(JW_SeniorAndroidDetail.TableName, aColumnName);
        }

        //获取列
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // Returns null rather than an empty array when no names are given, so callers must
            // check for null before using the result.
            if (aColumnName == null || aColumnName.Length == 0)
            {
                return null;
            }

            // Names are resolved in the order given, and duplicates are kept. The result therefore
            // has exactly one column per argument; for example, ("id", "title") yields two columns
            // in that order.
            List<SqlColumn> wSqlColumnList = new List<SqlColumn>();
            foreach (string wString in aColumnName)
            {
                // Each name is resolved against this table through the shared GetColumn.
                SqlColumn wSqlColumn = GetColumn(JW_SeniorAndroidDetail.TableName, wString);
                wSqlColumnList.Add(wSqlColumn);
            }
            return wSqlColumnList.ToArray();
        }

        //参数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_SeniorAndroidDetail aData)
        {
            // Each parameter name matches a column name, and its value comes from the entity's
            // matching SqlGet accessor. aData must not be null, because the first accessor call is
            // made on it.
            base.SetParameter(aComm, "uuid", aData.SqlGetUUID());
            base.SetParameter(aComm, "id", aData.SqlGetID());
            // Most fields travel as a current value paired with a _bak value, each bound under its
            // own parameter name.
            base.SetParameter(aComm, "plan_uuid", aData.SqlGetPlanUUID());
            base.SetParameter(aComm, "plan_id", aData.SqlGetPlanID());
            base.SetParameter(aComm, "group_uuid", aData.SqlGetGroupUUID());
            base.SetParameter(aComm, "group_id", aData.SqlGetGroupID());
            base.SetParameter(aComm, "conflicts_status", aData.SqlGetConflictsStatus());
            base.SetParameter(aComm, "repeat_status", aData.SqlGetRepeatStatus());
            base.SetParameter(aComm, "online_status", aData.SqlGetOnlineStatus());
            base.SetParameter(aComm, "local_status", aData.SqlGetLocalStatus());
            base.SetParameter(aComm, "tag", aData.SqlGetTag());
            base.SetParameter(aComm, "tag_bak", aData.SqlGetTagBak());
            base.SetParameter(aComm, "title", aData.SqlGetTitle());
            base.SetParameter(aComm, "title_bak", aData.SqlGetTitleBak());
            base.SetParameter(aComm, "show_url", aData.SqlGetShowUrl());
            base.SetParameter(aComm, "show_url_bak", aData.SqlGetShowUrlBak());
            base.SetParameter(aComm, "target_url", aData.SqlGetTargetUrl());
            base.SetParameter(aComm, "target_url_bak", aData.SqlGetTargetUrlBak());
            base.SetParameter(aComm, "appname_h1", aData.SqlGetAppnameH1());
            base.SetParameter(aComm, "appname_h1_bak", aData.SqlGetAppnameH1Bak());
            base.SetParameter(aComm, "appdesc_text", aData.SqlGetAppdescText());
            base.SetParameter(aComm, "appdesc_text_bak", aData.SqlGetAppdescTextBak());
            base.SetParameter(aComm, "app_tag1", aData.SqlGetAppTag1());
            base.SetParameter(aComm, "app_tag1_bak", aData.SqlGetAppTag1Bak());
            base.SetParameter(aComm, "app_tag2", aData.SqlGetAppTag2());
            base.SetParameter(aComm, "app_tag2_bak", aData.SqlGetAppTag2Bak());
            base.SetParameter(aComm, "app_longdesc_text", aData.SqlGetAppLongDescText());
            base.SetParameter(aComm, "app_longdesc_text_bak", aData.SqlGetAppLongDescTextBak());
            base.SetParameter(aComm, "pic_img", aData.SqlGetPicImg());
            base.SetParameter(aComm, "pic_img_bak", aData.SqlGetPicImgBak());
            base.SetParameter(aComm, "pic1_img", aData.SqlGetPic1Img());
            base.SetParameter(aComm, "pic1_img_bak", aData.SqlGetPic1ImgBak());
            base.SetParameter(aComm, "pic2_img", aData.SqlGetPic2Img());
            base.SetParameter(aComm, "pic2_img_bak", aData.SqlGetPic2ImgBak());
            base.SetParameter(aComm, "pic3_img", aData.SqlGetPic3Img());
            base.SetParameter(aComm, "pic3_img_bak", aData.SqlGetPic3ImgBak());
            base.SetParameter(aComm, "pic4_img", aData.SqlGetPic4Img());
            base.SetParameter(aComm, "pic4_img_bak", aData.SqlGetPic4ImgBak());
            base.SetParameter(aComm, "pic5_img", aData.SqlGetPic5Img());
            base.SetParameter(aComm, "pic5_img_bak", aData.SqlGetPic5ImgBak());
            base.SetParameter(aComm, "pic6_img", aData.SqlGetPic6Img());
            base.SetParameter(aComm, "pic6_img_bak", aData.SqlGetPic6ImgBak());
            base.SetParameter(aComm, "android_download_url", aData.SqlGetAndroiddownloadUrl());
            base.SetParameter(aComm, "android_download_url_bak", aData.SqlGetAndroiddownloadUrlBak());
            base.SetParameter(aComm, "package_name_h1", aData.SqlGetPackageNameH1());
            base.SetParameter(aComm, "package_name_h1_bak", aData.SqlGetPackageNameH1Bak());
            base.SetParameter(aComm, "package_version_h1", aData.SqlGetPackageVersionH1());
            base.SetParameter(aComm, "package_version_h1_bak", aData.SqlGetPackageVersionH1Bak());
            base.SetParameter(aComm, "pause", aData.SqlGetPause());
            base.SetParameter(aComm, "pause_bak", aData.SqlGetPauseBak());
            base.SetParameter(aComm, "repeat", aData.SqlGetRepeat());
            base.SetParameter(aComm, "repeat_bak", aData.SqlGetRepeatBak());
            // reason has no _bak counterpart, so only one parameter is bound for it.
            base.SetParameter(aComm, "reason", aData.SqlGetReason());
            // For the three relation fields, the _bak parameter is added before the current one,
            // which is the reverse of the pairs above. Each is still bound by its own name.
            base.SetParameter(aComm, "phone_lib_relations_bak", aData.SqlGetPhoneLibRelationsBak());
            base.SetParameter(aComm, "phone_lib_relations", aData.SqlGetPhoneLibRelations());
            base.SetParameter(aComm, "app_lib_relations_bak", aData.SqlGetAppLibRelationsBak());
            base.SetParameter(aComm, "app_lib_relations", aData.SqlGetAppLibRelations());
            base.SetParameter(aComm, "image_lib_relations_bak", aData.SqlGetImageLibRelationsBak());
            base.SetParameter(aComm, "image_lib_relations", aData.SqlGetImageLibRelations());
            // last_update_time is the final parameter and, like reason, has no _bak counterpart.
            base.SetParameter(aComm, "last_update_time", aData.SqlGetLastUpdateTime());
        }
    }
}
