/*
 * Turns caller requests into query pieces for the senior goods card sub-chain table, and copies a
 * JW_SeniorGoodsCardSubChain model onto a DbCommand. Every where, sort, group and column helper
 * forwards to a same-named DBasic builder and passes JW_SeniorGoodsCardSubChain.TableName as the
 * table. Callers supply only the column, the match kind and the value. Apart from that table name
 * and the command passed in, the class keeps no state between calls, so the helpers can be called
 * in any order. SetParameter is separate: it binds one parameter per model field on the given
 * command.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Pro.Common;
using Editor.DalSQLite.Basic;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;


namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 文件名：DSeniorGoodsCardSubChain
    /// 文件功能描述：高级商品卡附属表SQL执行语句
    /// </summary>
    public partial class DSeniorGoodsCardSubChain : DBasic, ISeniorGoodsCardSubChain
    {
        #region 根据条件查询SQL语句

        /// <summary>
        /// 获取根据指定字段进行intList匹配查询获取的SQL Where条件
        /// </summary>
        /// <param name="aConnectionSign">e多个Where条件间的连接符定义</param>
        /// <param name="aColumnName">待查询列名</param>
        /// <param name="aValue">待查询值</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int32> aValue)
        {
            // The int list becomes an int[] through List.ToArray before it reaches GetWhere, with
            // the search sign fixed to NotContain and the literal false and empty tag passed
            // unchanged. A null list throws NullReferenceException here, before GetWhere runs. An
            // empty list is still forwarded, as a zero-length array, so any handling of "no
            // values" is left to the base builder.
            return GetWhere(JW_SeniorGoodsCardSubChain.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// 获取根据指定字段进行longList匹配查询获取的SQL Where条件
        /// </summary>
        /// <param name="aConnectionSign">e多个Where条件间的连接符定义</param>
        /// <param name="aColumnName">待查询列名</param>
        /// <param name="aValue">待查询值</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int64> aValue)
        {
            // Same path as the int overload, but the values reach GetWhere as a long[]. For
            // example, a list of 3 and 7 becomes a two-element array in the same order. The C#
            // compiler picks this overload for List<Int64> arguments, so int and long lists never
            // mix.
            return GetWhere(JW_SeniorGoodsCardSubChain.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// 获取根据指定字段进行StringList匹配查询获取的SQL Where条件
        /// </summary>
        /// <param name="aConnectionSign">e多个Where条件间的连接符定义</param>
        /// <param name="aColumnName">待查询列名</param>
        /// <param name="aValue">待查询值</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            // Same path again with a string[]. The strings are forwarded as given: unlike
            // GetWhereLike, this method does not trim them or add wildcards. A null list throws
            // before GetWhere is called.
            return GetWhere(JW_SeniorGoodsCardSubChain.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// 获取根据指定字段进行string匹配查询获取的SQL Where条件
        /// </summary>
        /// <param name="aConnectionSign">e多个Where条件间的连接符定义</param>
        /// <param name="aColumnName">待查询列名</param>
        /// <param name="aTag">引用表名</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // No value array is built here: null goes in the value slot and the caller's aTag
            // fills the last argument instead. The search sign is still NotContain. This is what
            // separates it from the three list overloads.
            return GetWhere(JW_SeniorGoodsCardSubChain.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }

        /// <summary>
        /// 获取 自定义 类型获取的SQL Where条件
        /// </summary>
        /// <param name="aConnectionSign">e多个Where条件间的连接符定义</param>
        /// <param name="aTag">待查询值</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // Only a connection sign and the caller's text are supplied. The column argument is an
            // empty literal and the value is null, so aTag carries everything the Custom search
            // sign receives. aTag is passed through untouched.
            return GetWhere(JW_SeniorGoodsCardSubChain.TableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }

        /// <summary>
        /// 获取根据指定字段进行模糊匹配查询获取的SQL Where条件
        /// </summary>
        /// <param name="aConnectionSign">e多个Where条件间的连接符定义</param>
        /// <param name="aColumnName">待查询列名</param>
        /// <param name="aValue">待查询值</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // The value is trimmed and then wrapped in percent signs. For example, "  red "
            // becomes "%red%", so the match can sit anywhere in the column. Because Trim runs on
            // aValue directly, a null value throws NullReferenceException. A whitespace-only value
            // ends up as "%%".
            string NValue = "%" + aValue.Trim() + "%";
            // The wrapped string is the value passed with the Like sign. Callers therefore pass
            // the bare text, not their own wildcards; wildcards they do pass stay inside the outer
            // pair.
            return GetWhere(JW_SeniorGoodsCardSubChain.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, NValue, false, "");
        }

        /// <summary>
        /// 获取根据指定字段进行不存在查询获取的SQL Where条件
        /// </summary>
        /// <param name="aConnectionSign">e多个Where条件间的连接符定义</param>
        /// <param name="aColumnName">待查询列名</param>
        /// <param name="aTag">引用表名</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // Built like the string NotContain overload: the value is null and aTag holds the
            // caller's text. Only the search sign differs, NotExists. The column name is forwarded
            // as given.
            return GetWhere(JW_SeniorGoodsCardSubChain.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

        /// <summary>
        /// 获取根据指定字段进行不属于模糊匹配查询获取的SQL Where条件
        /// </summary>
        /// <param name="aConnectionSign">e多个Where条件间的连接符定义</param>
        /// <param name="aColumnName">待查询列名</param>
        /// <param name="aValue">待查询值</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // The value is wrapped exactly as in GetWhereLike, for example "abc " becomes "%abc%",
            // and a null value throws here too. Keeping both methods on the same wrapping means a
            // Like and a NotLike on the same input test the same pattern.
            string NValue = "%" + aValue.Trim() + "%";
            // Only the search sign differs from GetWhereLike. The wrapped value, the false flag
            // and the empty tag are all passed the same way.
            return GetWhere(JW_SeniorGoodsCardSubChain.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, NValue, false, "");
        }
        #endregion

        #region 排序以及分组:以及获取数据查询的列
        /// <summary>
        /// 获取列排序
        /// </summary>
        /// <param name="aColumnName">列名</param>
        /// <param name="aOrder">排序方式</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // This method only supplies JW_SeniorGoodsCardSubChain.TableName to the shared sort builder. The order direction
            // is passed through unchanged.
            return GetSort(JW_SeniorGoodsCardSubChain.TableName, aColumnName, aOrder);
        }

        /// <summary>
        /// 获取列分组
        /// </summary>
        /// <param name="aColumnName">列名</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlGroup GetGroup(string aColumnName)
        {
            // This method only supplies JW_SeniorGoodsCardSubChain.TableName to the shared group builder, the same way
            // GetSort does.
            return GetGroup(JW_SeniorGoodsCardSubChain.TableName, aColumnName);
        }

        /// <summary>
        /// 获取列，如果不需要获取指定列可调用此方法
        /// </summary>
        /// <param name="aColumnName">需要获取的列,如果为空则获取全部列</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // A null array and a zero-length array give the same result: null, not an empty
            // SqlColumn array. Callers that test the result must check for null. Calling
            // GetColumns() with no arguments takes this branch.
            if (aColumnName == null || aColumnName.Length == 0)
                return null;
            else
            {
                // The list grows by one entry per name. The array returned later has exactly as
                // many items as aColumnName.
                List<SqlColumn> NData = new List<SqlColumn>();
                // The names are walked in the order given, and duplicates are not removed. For
                // example, ("f_ID", "f_Title", "f_ID") yields three columns in that order.
                foreach (var Item in aColumnName)
                {
                    // Every column is resolved against JW_SeniorGoodsCardSubChain.TableName, the same value that every
                    // where, sort and group builder in this class passes.
                    var NColumn = GetColumn(JW_SeniorGoodsCardSubChain.TableName, Item);
                    // Each result from GetColumn is added as returned, with no null check. If
                    // GetColumn returned null, that null would appear in the output array.
                    NData.Add(NColumn);
                }
                // The list is copied into a new array, so later changes to NData cannot affect
                // what the caller holds.
                return NData.ToArray();
            }
        }
        #endregion

        #region SQL参数赋值
        /// <summary>
        /// 设置SQL执行参数
        /// </summary>
        /// <param name="aComm">执行命令</param>
        /// <param name="aData">待赋值的数据模型集合</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_SeniorGoodsCardSubChain aData)
        {
            // Each line passes the base-class SetParameter a fixed parameter name and the value
            // from the model's matching SqlGet accessor, so this method fills one command with a
            // whole row. The names all start with "f_" and must stay in step with the parameter
            // names in the command text aComm carries; renaming one here alone would leave that
            // placeholder unbound. A null aData throws NullReferenceException at this first call,
            // before any parameter is set.
            SetParameter(aComm, "f_UUID", aData.SqlGetUUID());                                                                     // 主键                                     
            SetParameter(aComm, "f_ID", aData.SqlGetID());                                                                       // 重复ID                                   
            SetParameter(aComm, "f_PlanUUID", aData.SqlGetPlanUUID());                                                                 // 计划主键                                 
            SetParameter(aComm, "f_PlanID", aData.SqlGetPlanID());                                                                   // 计划ID                                   
            SetParameter(aComm, "f_GroupUUID", aData.SqlGetGroupUUID());                                                                // 组主键                                   
            SetParameter(aComm, "f_GroupID", aData.SqlGetGroupID());                                                                  // 组ID                                     
            SetParameter(aComm, "f_ConflictsStatus", aData.SqlGetConflictsStatus());                                                         // 冲突状态                                   
            SetParameter(aComm, "f_RepeatStatus", aData.SqlGetRepeatStatus());                                                            // 重复状态                                   
            SetParameter(aComm, "f_OnlineStatus", aData.SqlGetOnlineStatus());                                                            // 在线状态                                   
            SetParameter(aComm, "f_LocalStatus", aData.SqlGetLocalStatus());                                                             // 本地状态                                   
            // From here on most fields come in pairs: the current value, then a Bak value read
            // through its own accessor. Both are bound on every call, so a change to one does not
            // carry over to the other unless the model's accessors make it so.
            SetParameter(aComm, "f_Tag", aData.SqlGetTag());                                                                       // 标签                                     
            SetParameter(aComm, "f_TagBak", aData.SqlGetTagBak());                                                                    // 标签备份                                   
            SetParameter(aComm, "f_Title", aData.SqlGetTitle());                                                                     // 标题                                     
            SetParameter(aComm, "f_TitleBak", aData.SqlGetTitleBak());                                                                  // 标题备份                                   
            SetParameter(aComm, "f_ShowUrl", aData.SqlGetShowUrl());                                                                   // 展示链接                                   
            SetParameter(aComm, "f_ShowUrlBak", aData.SqlGetShowUrlBak());                                                                // 展示链接备份                                 
            SetParameter(aComm, "f_TargetUrl", aData.SqlGetTargetUrl());                                                                 // 目标链接                                   
            SetParameter(aComm, "f_TargetUrlBak", aData.SqlGetTargetUrlBak());                                                              // 目标链接备份                                 
            SetParameter(aComm, "f_ProTitle1", aData.SqlGetProTitle1());                                                                 // 选项1标题                                  
            SetParameter(aComm, "f_ProTitle1Bak", aData.SqlGetProTitle1Bak());                                                              // 选项1标题备份                                
            SetParameter(aComm, "f_ProH11", aData.SqlGetProH11());                                                                    // 选项1副标题1                                
            SetParameter(aComm, "f_ProH11Bak", aData.SqlGetProH11Bak());                                                                 // 选项1副标题1备份                              
            SetParameter(aComm, "f_ProText11", aData.SqlGetProText11());                                                                // 选项1副标题2                                
            SetParameter(aComm, "f_ProText11Bak", aData.SqlGetProText11Bak());                                                             // 选项1副标题2备份                              
            SetParameter(aComm, "f_ProH12", aData.SqlGetProH12());                                                                    // 选项1副标题3                                
            SetParameter(aComm, "f_ProH12Bak", aData.SqlGetProH12Bak());                                                                 // 选项1副标题3备份                              
            SetParameter(aComm, "f_ProText12", aData.SqlGetProText12());                                                                // 选项1副标题4                                
            SetParameter(aComm, "f_ProText12Bak", aData.SqlGetProText12Bak());                                                             // 选项1副标题4备份                              
            SetParameter(aComm, "f_ProPrice1", aData.SqlGetProPrice1());                                                                 // 选项1卖点词                                 
            SetParameter(aComm, "f_ProPrice1Bak", aData.SqlGetProPrice1Bak());                                                              // 选项1卖点词备份                               
            SetParameter(aComm, "f_ProUrl1", aData.SqlGetProUrl1());                                                                   // 选项1图片链接                               
            SetParameter(aComm, "f_ProUrl1Bak", aData.SqlGetProUrl1Bak());                                                                // 选项1图片链接备份                             
            SetParameter(aComm, "f_ProPicImg1", aData.SqlGetProPicImg1());                                                               // 选项1图片1                                 
            SetParameter(aComm, "f_ProPicImg1Bak", aData.SqlGetProPicImg1Bak());                                                            // 选项1图片1备份                               
            SetParameter(aComm, "f_ProTitle2", aData.SqlGetProTitle2());                                                                 // 选项2标题                                  
            SetParameter(aComm, "f_ProTitle2Bak", aData.SqlGetProTitle2Bak());                                                              // 选项2标题备份                                
            SetParameter(aComm, "f_ProH21", aData.SqlGetProH21());                                                                    // 选项2副标题1                                
            SetParameter(aComm, "f_ProH21Bak", aData.SqlGetProH21Bak());                                                                 // 选项2副标题1备份                              
            SetParameter(aComm, "f_ProText21", aData.SqlGetProText21());                                                                // 选项2副标题2                                
            SetParameter(aComm, "f_ProText21Bak", aData.SqlGetProText21Bak());                                                             // 选项2副标题2备份                              
            SetParameter(aComm, "f_ProH22", aData.SqlGetProH22());                                                                    // 选项2副标题3                                
            SetParameter(aComm, "f_ProH22Bak", aData.SqlGetProH22Bak());                                                                 // 选项2副标题3备份                              
            SetParameter(aComm, "f_ProText22", aData.SqlGetProText22());                                                                // 选项2副标题4                                
            SetParameter(aComm, "f_ProText22Bak", aData.SqlGetProText22Bak());                                                             // 选项2副标题4备份                              
            SetParameter(aComm, "f_ProPrice2", aData.SqlGetProPrice2());                                                                 // 选项2卖点词                                 
            SetParameter(aComm, "f_ProPrice2Bak", aData.SqlGetProPrice2Bak());                                                              // 选项2卖点词备份                               
            SetParameter(aComm, "f_ProUrl2", aData.SqlGetProUrl2());                                                                   // 选项2图片链接                               
            SetParameter(aComm, "f_ProUrl2Bak", aData.SqlGetProUrl2Bak());                                                                // 选项2图片链接备份                             
            SetParameter(aComm, "f_ProPicImg2", aData.SqlGetProPicImg2());                                                               // 选项2图片2                                 
            SetParameter(aComm, "f_ProPicImg2Bak", aData.SqlGetProPicImg2Bak());                                                            // 选项2图片2备份                               
            // The Pause and Repeat pairs follow the same pattern. Each value is whatever its
            // SqlGet accessor returns, with no conversion in this method.
            SetParameter(aComm, "f_Pause", aData.SqlGetPause());                                                                      // 是否停用                                   
            SetParameter(aComm, "f_PauseBak", aData.SqlGetPauseBak());                                                                   // 是否停用备份                                 
            SetParameter(aComm, "f_Repeat", aData.SqlGetRepeat());                                                                     // 是否重复                                   
            SetParameter(aComm, "f_RepeatBak", aData.SqlGetRepeatBak());                                                                  // 是否重复备份                                 
            // Reason is bound on its own, with no Bak partner, unlike the fields before it.
            SetParameter(aComm, "f_Reason", aData.SqlGetReason());                                                                     // 原因                                     
            // For the three library relation fields the Bak parameter is set before the current
            // one, the reverse of the earlier pairs. The names, not the call order, tie each value
            // to its placeholder, so either order binds the same values.
            SetParameter(aComm, "f_PhoneLibRelationsBak", aData.SqlGetPhoneLibRelationsBak());                                                          // 原始手机名库关联                              
            SetParameter(aComm, "f_PhoneLibRelations", aData.SqlGetPhoneLibRelations());                                                            // 手机名库关联                                
            SetParameter(aComm, "f_AppLibRelationsBak", aData.SqlGetAppLibRelationsBak());                                                            // 原始APP库关联                               
            SetParameter(aComm, "f_AppLibRelations", aData.SqlGetAppLibRelations());                                                              // APP库关联                                 
            SetParameter(aComm, "f_ImageLibRelationsBak", aData.SqlGetImageLibRelationsBak());                                                          // 原始图片库关联                              
            SetParameter(aComm, "f_ImageLibRelations", aData.SqlGetImageLibRelations());                                                            // 图片库关联                                
            // LastUpdateTime is the final parameter and has no Bak partner. Its value is whatever
            // SqlGetLastUpdateTime returns, so this method never sets the time itself.
            SetParameter(aComm, "f_LastUpdateTime", aData.SqlGetLastUpdateTime());                                                             // 最后数据变化时间                              
        }
        #endregion
    }
}
