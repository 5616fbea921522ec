/*
 * Keeps one process-wide set of data permission rules in static fields and answers whether a scope
 * of platform, account and plan may be read, written or added to. InitStatement or DenyAll rebuild
 * the allow and deny item lists and the default action, and InitStatementAddPlan then records plan
 * triples. Reset also empties the plan list, so the plan call has to come after InitStatement.
 * GetCombinedItem merges the default action, matching allow items, recorded plans and matching
 * deny items into one item per scope and caches it under a string key. CanRead, CanWrite and
 * CanAdd read one flag of that item, while AccCanRead and AccCanWrite also work out which plan ids
 * of one account are reachable and cache those lists under decimal keys.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using App.Logging;
using Editor.Domain.Common.Statement;
using Editor.Domain.Config;
using Jw.Common;
using Privonex.MainSDK.V2.MyModels.Per;
using Privonex.MainSDK.V2.MyModels.Permissions.V2;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 对接新版权限功能
    /// </summary>
    public class DataStatementManager
    {
        /// <summary>
        /// Allow items built by UpdateAllowItems. Once this list is non-empty, InitStatement
        /// switches the default action to deny, so access then comes only from matching entries
        /// here.
        /// </summary>
        private static List<MStatementItem> _allowItems;

        /// <summary>
        /// Deny items built by UpdateDenyItems. GetCombinedItem applies them last, so a matching
        /// deny flag beats every allow.
        /// </summary>
        private static List<MStatementItem> _denyItems;

        /// <summary>
        /// Merged results of GetCombinedItem keyed by the GetScopeKey string. Returned instances
        /// are shared between callers.
        /// </summary>
        private static ConcurrentDictionary<string, MStatementItem> _statementCache;

        /// <summary>
        /// Starting action for every merged item and the fallback when no rule decides. It stays
        /// allow until DenyAll, or an InitStatement that produces allow items, replaces it.
        /// </summary>
        private static MStatementAction _defaultAction;

        /// <summary>
        /// Deduplicated platform, account and plan triples from InitStatementAddPlan. They lift
        /// read and write for scopes they fall under whenever add is allowed.
        /// </summary>
        private static List<MStatementAddPlan> _addPlans;

        /// <summary>
        /// Per-account lists of readable plan ids built by AccCanRead and keyed by GetAccountKey.
        /// An empty list here stands for all plans.
        /// </summary>
        private static ConcurrentDictionary<decimal, List<long>> _readPlanCache;

        /// <summary>
        /// Same layout as the read cache, filled by AccCanWrite with writable plan ids.
        /// </summary>
        private static ConcurrentDictionary<decimal, List<long>> _writePlanCache;

        /// <summary>
        /// Before any initialisation every list is empty and the default action is allow, so each
        /// query is answered with allow.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] static DataStatementManager()
        {
          _allowItems = new List<MStatementItem>();
          _denyItems = new List<MStatementItem>();
          _statementCache = new ConcurrentDictionary<string, MStatementItem>();
          _defaultAction = new MStatementAction(DataPermission_Effect.Effect_Allow);
          _addPlans = new List<MStatementAddPlan>();
          _readPlanCache = new ConcurrentDictionary<decimal, List<long>>();
          _writePlanCache = new ConcurrentDictionary<decimal, List<long>>();
        }

        /// <summary>
        /// Returns every field to the state left by the static constructor. A failure part way
        /// through is logged rather than thrown and leaves the later fields untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Reset()
        {
            try
            {
                _writePlanCache.Clear();
                _readPlanCache.Clear();
                _addPlans.Clear();
                _statementCache.Clear();
                _allowItems.Clear();
                _denyItems.Clear();
                _defaultAction = new MStatementAction(permissionEffect: DataPermission_Effect.Effect_Allow);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(94402), ex);
            }
        }

        /// <summary>
        /// 设置禁止所有操作
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public static void DenyAll()
        {
            try
            {
                // Reset runs first so that no earlier rule, plan or cached answer outlives the
                // deny-all state.
                Reset();
                // The default action becomes deny and each list gets one deny-effect item, so both
                // FindAllowItems and FindDenyItems see a non-empty list afterwards.
                _defaultAction = new MStatementAction(DataPermission_Effect.Effect_Deny);
                _allowItems.Add(item: new MStatementItem(effect: DataPermission_Effect.Effect_Deny));
                _denyItems.Add(item: new MStatementItem(effect: DataPermission_Effect.Effect_Deny));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(94426), ex);
            }
        }

        /// <summary>
        /// 初始化权限声明
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public static void InitStatement(Permission_DataPermission aDataPermission)
        {
            try
            {
                // Reset also empties _addPlans and all caches, so plans recorded before this call
                // are lost and InitStatementAddPlan has to run again afterwards.
                Reset();

                // The statements arrive as a JSON string. A null or empty list leaves the reset
                // state, where everything is allowed.
                List<DataPermission_Statement> arrStatements = MyJson.Deserialize<List<DataPermission_Statement>>(aDataPermission.Statements);
                if (arrStatements == null || arrStatements.Count == 0) return;

                foreach (var item in arrStatements)
                {
                    // A statement with a product list applies only when that list holds the
                    // configured product type, and a null list applies to every product. A
                    // statement without actions adds nothing.
                    if (item.Products != null && item.Products.Contains(EditorConfig.ProductType) == false) continue;
                    if (item.Actions == null || item.Actions.Count == 0) continue;

                    // Effects other than deny and allow are ignored. Statements are handled in
                    // order, and items from all of them are appended to the same two lists.
                    switch (item.Effect)
                    {
                        case DataPermission_Effect.Effect_Deny:
                            UpdateDenyItems(item.Actions);
                            break;
                        case DataPermission_Effect.Effect_Allow:
                            UpdateAllowItems(item.Actions);
                            break;
                    }
                }

                // With at least one allow item the model becomes a whitelist: the default is
                // rebuilt with deny, and only its Add flag is raised back to allow when some allow
                // item grants add. For example, allow items that grant only read leave the default
                // Add at deny.
                if (_allowItems != null && _allowItems.Count > 0)
                {
                    _defaultAction = new MStatementAction(permissionEffect: DataPermission_Effect.Effect_Deny);

                    foreach (var item in _allowItems)
                    {
                        if (item.Action.Add == DataPermission_Effect.Effect_Allow)
                        {
                            _defaultAction.Add = DataPermission_Effect.Effect_Allow;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(94444), ex);
            }
        }

        /// <summary>
        /// 初始化添加方案权限声明
        /// </summary>
        /// <param name="aPlanList">准备添加的方案列表</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public static void InitStatementAddPlan(List<PlanPerItemRsp> aPlanList)
        {
            try
            {
                // Only the plans and the three caches are cleared, and the allow and deny items
                // from InitStatement stay. Cached answers are dropped because they may have used
                // the old plans.
                _addPlans.Clear();
                _statementCache.Clear();
                _readPlanCache.Clear();
                _writePlanCache.Clear();

                if (aPlanList != null && aPlanList.Count > 0)
                {
                    // Tracks keys already seen in this call, so a triple repeated in the same or a
                    // later entry is skipped. For example, platform 1, account 5, plan 9 listed
                    // twice is stored once.
                    var oKeys = new Dictionary<decimal, int>();

                    foreach (var item in aPlanList)
                    {
                        // Entries with no plan ids add nothing.
                        if (item.PlanIds == null || item.PlanIds.Count == 0) continue;

                        foreach (var id in item.PlanIds)
                        {
                            var pKey = GetPlanKey(item.Platform, item.AccId, id);
                            if (oKeys.ContainsKey(pKey)) continue;

                            oKeys[pKey] = 1;
                            // Each stored entry keeps the entry's platform and account together
                            // with one of its plan ids.
                            _addPlans.Add(new MStatementAddPlan()
                            {
                                Platform = item.Platform,
                                AccId = item.AccId,
                                PlanId = id
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(94474), ex);
            }
        }

        //
        //以下是内部函数

        /// <summary>
        /// 更新拒绝权限实体属性
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private static void UpdateDenyItems(List<DataPermission_Action> oItems)
        {
            try
            {
                // Scope有可能重复，需要过滤，
                // 否则会重复添加
                var arrItemFilter = new Dictionary<string, bool>();

                // Each action is expanded by ParseScope into fresh items: one per plan id, or a
                // single item for a whole account or platform. Each item's flags are then set from
                // the action.
                foreach (var item in oItems)
                {
                    var arrItems = ParseScope(item.Scope);
                    if (arrItems == null || arrItems.Count == 0) continue;

                    foreach (var itemScope in arrItems)
                    {
                        // On a deny action a true flag means deny. A false flag sets allow, which
                        // merging never uses, because only deny flags are taken from deny items.
                        if (item.Write)
                            itemScope.Action.Write = DataPermission_Effect.Effect_Deny;
                        else
                            itemScope.Action.Write = DataPermission_Effect.Effect_Allow;

                        // Denying read also denies write. For example, Read true with Write false
                        // gives Read deny and Write deny.
                        if (item.Read)
                        {
                            itemScope.Action.Read = DataPermission_Effect.Effect_Deny;
                            itemScope.Action.Write = DataPermission_Effect.Effect_Deny;
                        }
                        else
                            itemScope.Action.Read = DataPermission_Effect.Effect_Allow;

                        if (item.Add)
                            itemScope.Action.Add = DataPermission_Effect.Effect_Deny;
                        else
                            itemScope.Action.Add = DataPermission_Effect.Effect_Allow;

                        // The filter is local to one call, so within one statement the first item
                        // for a scope description wins and later ones with the same description
                        // are dropped. Equal scopes from different statements are both kept.
                        if (arrItemFilter.ContainsKey(itemScope.Scope.Desc) == false)
                        {
                            arrItemFilter[itemScope.Scope.Desc] = true;
                            _denyItems.Add(itemScope);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(94518), ex);
            }
        }

        /// <summary>
        /// 更新允许权限实体属性
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private static void UpdateAllowItems(List<DataPermission_Action> oItems)
        {
            try
            {
                // Same expansion and per-call deduplication as UpdateDenyItems, with the meaning
                // flipped: a true flag grants allow.
                var arrItemFilter = new Dictionary<string, bool>();

                foreach (var item in oItems)
                {

                    var arrItems = ParseScope(item.Scope);
                    if (arrItems == null || arrItems.Count == 0) continue;

                    foreach (var itemScope in arrItems)
                    {
                        if (item.Read)
                            itemScope.Action.Read = DataPermission_Effect.Effect_Allow;
                        else
                            itemScope.Action.Read = DataPermission_Effect.Effect_Deny;

                        //写权限必须要有读权限
                        if (item.Write)
                        {
                            // Granting write also grants read. For example, Read false with Write
                            // true gives Read allow and Write allow.
                            itemScope.Action.Read = DataPermission_Effect.Effect_Allow;
                            itemScope.Action.Write = DataPermission_Effect.Effect_Allow;
                        }
                        else
                            itemScope.Action.Write = DataPermission_Effect.Effect_Deny;

                        // Add is set on its own and implies neither read nor write here.
                        // GetCombinedItem later ties recorded plans to read and write through it.
                        if (item.Add)
                            itemScope.Action.Add = DataPermission_Effect.Effect_Allow;
                        else
                            itemScope.Action.Add = DataPermission_Effect.Effect_Deny;

                        if (arrItemFilter.ContainsKey(itemScope.Scope.Desc) == false)
                        {
                            arrItemFilter[itemScope.Scope.Desc] = true;
                            _allowItems.Add(itemScope);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(94556), ex);
            }
        }

        /// <summary>
        /// 查询允许范围对应的权限声明
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private static List<MStatementItem> FindAllowItems(EPlatform? aPlatform = null, long? aAccId = null, long? aPlanId = null)
        {
            try
            {
                var oItems = new List<MStatementItem>();
                // Returns null, not an empty list, when there are no allow items, and callers test
                // for both.
                if (_allowItems == null || _allowItems.Count == 0) return null;

                if (aPlatform == null)
                {
                    // The stored list itself is returned, holding every allow item whatever its
                    // scope.
                    return _allowItems;
                }

                // Platform-level query: platform-wide items plus every item of the same platform,
                // including ones limited to one account or plan. For example, an allow on platform
                // 1, account 5, plan 9 counts when asking about platform 1 alone.
                if (aAccId == null)
                {
                    foreach (var item in _allowItems)
                    {
                        if (item.Scope.Platform == null)
                        {
                            oItems.Add(item);
                        }
                        else
                        {
                            if (item.Scope.Platform == aPlatform)
                            {
                                oItems.Add(item);
                            }
                        }
                    }

                    return oItems;
                }

                // Account-level query: platform-wide items, items for the whole platform, and
                // every item of the same account, including plan-level ones. AccId null and AccId
                // equal to a non-null value cannot both hold, so no item is added twice.
                if (aPlanId == null)
                {
                    foreach (var item in _allowItems)
                    {
                        if (item.Scope.Platform == null)
                        {
                            oItems.Add(item);
                        }
                        else
                        {
                            if (item.Scope.Platform == aPlatform && item.Scope.AccId == null)
                            {
                                oItems.Add(item);
                            }

                            if (item.Scope.Platform == aPlatform && item.Scope.AccId == aAccId)
                            {
                                oItems.Add(item);
                            }
                        }
                    }

                    return oItems;
                }

                // Plan-level query: platform-wide items, whole-platform items, whole-account items
                // and the exact plan. Plan items for other plans of the same account are left out.
                foreach (var item in _allowItems)
                {
                    if (item.Scope.Platform == null)
                    {
                        oItems.Add(item);
                    }
                    else
                    {
                        if (item.Scope.Platform == aPlatform && item.Scope.AccId == null)
                        {
                            oItems.Add(item);
                        }

                        if (item.Scope.Platform == aPlatform && item.Scope.AccId == aAccId)
                        {
                            if (item.Scope.PlanId == null)
                            {
                                oItems.Add(item);
                            }
                        }

                        if (item.Scope.Platform == aPlatform && item.Scope.AccId == aAccId && item.Scope.PlanId == aPlanId)
                        {
                            oItems.Add(item);
                        }
                    }
                }

                return oItems;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(94596), ex);
                return null;
            }
        }

        /// <summary>
        /// 查询拒绝范围对应的权限声明
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private static List<MStatementItem> FindDenyItems(EPlatform? aPlatform = null, long? aAccId = null, long? aPlanId = null)
        {
            try
            {
                var oItems = new List<MStatementItem>();
                // Gives the same null result as FindAllowItems when the list is empty.
                if (_denyItems == null || _denyItems.Count == 0) return null;

                if (aPlatform == null)
                {
                    return _denyItems;
                }

                // Unlike FindAllowItems, only scopes at least as broad as the query match. At
                // platform level, items tied to an account are left out, so a deny on one plan
                // does not deny the platform.
                if (aAccId == null)
                {
                    foreach (var item in _denyItems)
                    {
                        if (item.Scope.Platform == null)
                        {
                            oItems.Add(item);
                        }
                        else
                        {
                            if (item.Scope.Platform == aPlatform && item.Scope.AccId == null)
                            {
                                oItems.Add(item);
                            }
                        }
                    }

                    return oItems;
                }

                // At account level plan-level denies are left out. An account is denied only by a
                // deny on the account, on its platform or on every platform.
                if (aPlanId == null)
                {
                    foreach (var item in _denyItems)
                    {
                        if (item.Scope.Platform == null)
                        {
                            oItems.Add(item);
                        }
                        else
                        {
                            if (item.Scope.Platform == aPlatform && item.Scope.AccId == null)
                            {
                                oItems.Add(item);
                            }

                            if (item.Scope.Platform == aPlatform && item.Scope.AccId == aAccId && item.Scope.PlanId == null)
                            {
                                oItems.Add(item);
                            }
                        }
                    }

                    return oItems;
                }

                // Plan level matches every broader deny plus the exact plan.
                foreach (var item in _denyItems)
                {
                    if (item.Scope.Platform == null)
                    {
                        oItems.Add(item);
                    }
                    else
                    {
                        if (item.Scope.Platform == aPlatform && item.Scope.AccId == null)
                        {
                            oItems.Add(item);
                        }

                        if (item.Scope.Platform == aPlatform && item.Scope.AccId == aAccId && item.Scope.PlanId == null)
                        {
                            oItems.Add(item);
                        }

                        if (item.Scope.Platform == aPlatform && item.Scope.AccId == aAccId && item.Scope.PlanId == aPlanId)
                        {
                            oItems.Add(item);
                        }
                    }
                }

                return oItems;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(94648), ex);
                return null;
            }
        }

        /// <summary>
        /// 筛选出范围之内的添加方案列表
        /// </summary>
        /// <param name="oItems">准备添加的方案列表</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private static List<MStatementAddPlan> FilterAddPlans(List<MStatementAddPlan> oItems, EPlatform? aPlatform = null, long? aAccId = null, long? aPlanId = null)
        {
            try
            {
                // Narrows the list to entries matching each given scope part in turn. A null or
                // empty list returns null, and a null platform returns the input list itself.
                var arrItems = new List<MStatementAddPlan>();
                if (oItems == null || oItems.Count == 0) return null;
                if (aPlatform == null) return oItems;

                if (aAccId == null)
                {
                    foreach (var item in oItems)
                    {
                        if (item.Platform == aPlatform)
                        {
                            arrItems.Add(item);
                        }
                    }

                    return arrItems;
                }

                if (aPlanId == null)
                {
                    foreach (var item in oItems)
                    {
                        if (item.Platform == aPlatform)
                        {
                            if (item.AccId == aAccId)
                            {
                                arrItems.Add(item);
                            }
                        }
                    }

                    return arrItems;
                }

                foreach (var item in oItems)
                {
                    if (item.Platform == aPlatform)
                    {
                        if (item.AccId == aAccId)
                        {
                            if (item.PlanId == aPlanId)
                            {
                                arrItems.Add(item);
                            }
                        }
                    }
                }

                return arrItems;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(94698), ex);
                return null;
            }
        }

        /// <summary>
        /// 查询是否可以添加方案权限
        /// </summary>
        /// <param name="oItems">准备添加的方案列表</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private static bool ExistsAddPlan(List<MStatementAddPlan> oItems, EPlatform? aPlatform = null, long? aAccId = null, long? aPlanId = null)
        {
            try
            {
                // Works as a prefix match: with a null platform any recorded plan counts, and each
                // further non-null part narrows the test. For example, with plan 1, 5, 9 recorded,
                // the account query 1, 5 returns true.
                if (oItems == null || oItems.Count == 0) return false;
                if (aPlatform == null) return true;
                if (aAccId == null) return oItems.Exists(item => item.Platform == aPlatform);
                if (aPlanId == null) return oItems.Exists(item => (item.Platform == aPlatform) && (item.AccId == aAccId));
                return oItems.Exists(item => (item.Platform == aPlatform) && (item.AccId == aAccId) && (item.PlanId == aPlanId));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(94744), ex);
                return false;
            }
        }

        /// <summary>
        /// 根据范围条件，从全局权限集合和临时权限集合中，
        /// 找出能满足该范围的权限对象
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] internal static MStatementItem GetCombinedItem(EPlatform? aPlatform = null, long? aAccId = null, long? aPlanId = null)
        {
            try
            {
                // A null platform and any unknown platform value produce the same key, so those
                // queries share one cached item.
                var pKey = GetScopeKey(aPlatform, aAccId, aPlanId);
                // A cache hit returns the shared instance, so changing its flags would change
                // later answers for that scope.
                if (string.IsNullOrEmpty(pKey) == false && _statementCache.TryGetValue(pKey, out var oItem))
                {
                    return oItem;
                }

                // The merge starts from the default action, so after InitStatement with allow
                // items it starts from deny, with Add raised only as described there.
                var statement = new MStatementItem(_defaultAction);

                #region 根据Scope筛选出所有能满足当前访问范围的许可声明列表

                // Allow items can only raise a flag to allow, so their order does not matter.
                var arrItems = FindAllowItems(aPlatform, aAccId, aPlanId);
                if (arrItems != null && arrItems.Count > 0)
                {
                    foreach (var item in arrItems)
                    {
                        if (item.Action.Read == DataPermission_Effect.Effect_Allow) statement.Action.Read = DataPermission_Effect.Effect_Allow;
                        if (item.Action.Write == DataPermission_Effect.Effect_Allow) statement.Action.Write = DataPermission_Effect.Effect_Allow;
                        if (item.Action.Add == DataPermission_Effect.Effect_Allow) statement.Action.Add = DataPermission_Effect.Effect_Allow;
                    }
                }
                #endregion

                #region Add方案检验

                //如果有添加权限的声明，而且有方案权限的临时声明，
                //则判断这个范围是否在临时声明之内，如果在范围之内，则这个范围同时获得读取和修改权限
                if (statement.Action.Add == DataPermission_Effect.Effect_Allow)
                {
                    // Recorded plans lift read and write only when add is already allowed for this
                    // scope, and the deny pass that follows can still remove them. For example,
                    // with plan 1, 5, 9 recorded and add allowed, CanRead for platform 1, account
                    // 5 becomes true.
                    if (_addPlans != null && _addPlans.Count > 0)
                    {
                        if (ExistsAddPlan(_addPlans, aPlatform, aAccId, aPlanId))
                        {
                            statement.Action.Read = DataPermission_Effect.Effect_Allow;
                            statement.Action.Write = DataPermission_Effect.Effect_Allow;
                        }
                    }
                }

                #endregion

                #region 根据Scope筛选出所有能满足当前访问范围的拒绝声明列表

                // Denies run after every allow and plan grant, so a matching deny flag always
                // wins.
                var arrDenyItems = FindDenyItems(aPlatform, aAccId, aPlanId);
                if (arrDenyItems != null && arrDenyItems.Count > 0)
                {
                    foreach (var item in arrDenyItems)
                    {
                        if (item.Action.Read == DataPermission_Effect.Effect_Deny) statement.Action.Read = DataPermission_Effect.Effect_Deny;
                        if (item.Action.Write == DataPermission_Effect.Effect_Deny) statement.Action.Write = DataPermission_Effect.Effect_Deny;
                        if (item.Action.Add == DataPermission_Effect.Effect_Deny) statement.Action.Add = DataPermission_Effect.Effect_Deny;
                    }
                }
                #endregion

                // The result is cached per scope key. Reset, DenyAll and InitStatementAddPlan are
                // the only shown methods that clear this cache.
                _statementCache[pKey] = statement;
                return statement;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(94790), ex);
                // On failure a fresh item built from the default action is returned and is not
                // cached.
                return new MStatementItem(_defaultAction);
            }
        }

        /// <summary>
        /// 查询是否能读取
        /// </summary>
        /// <param name="aPlatform">平台类型</param>
        /// <param name="aAccId">账户Id</param>
        /// <param name="aPlanId">方案Id</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public static bool CanRead(EPlatform? aPlatform = null, long? aAccId = null, long? aPlanId = null)
        {
            try
            {
                // CanRead, CanWrite and CanAdd each read one flag of the merged item, so repeated
                // calls with the same scope are served from the statement cache.
                var oItem = GetCombinedItem(aPlatform, aAccId, aPlanId);
                return oItem.Action.Read == DataPermission_Effect.Effect_Allow;
            }
            catch (Exception ex)
            {
                // A failure answers false whatever the default action says.
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(94822), ex);
                return false;
            }
        }

        /// <summary>
        /// 查询是否能修改
        /// </summary>
        /// <param name="aPlatform">平台类型</param>
        /// <param name="aAccId">账户Id</param>
        /// <param name="aPlanId">方案Id</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public static bool CanWrite(EPlatform? aPlatform = null, long? aAccId = null, long? aPlanId = null)
        {
            try
            {
                var oItem = GetCombinedItem(aPlatform, aAccId, aPlanId);
                return oItem.Action.Write == DataPermission_Effect.Effect_Allow;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(94840), ex);
                return false;
            }
        }

        /// <summary>
        /// 查询是否能添加
        /// </summary>
        /// <param name="aPlatform">平台类型</param>
        /// <param name="aAccId">账户Id</param>
        /// <param name="aPlanId">方案Id</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public static bool CanAdd(EPlatform? aPlatform = null, long? aAccId = null, long? aPlanId = null)
        {
            try
            {
                var oItem = GetCombinedItem(aPlatform, aAccId, aPlanId);
                return oItem.Action.Add == DataPermission_Effect.Effect_Allow;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(94860), ex);
                return false;
            }
        }


        /// <summary>
        /// 查询账户可读的方案列表
        /// </summary>
        /// <param name="aPlatform">平台类型</param>
        /// <param name="aAccId">账户Id</param>
        /// <param name="oPlanIds">账户可读的方案列表</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public static bool AccCanRead(EPlatform aPlatform, long aAccId, out List<long> oPlanIds)
        {
            oPlanIds = null;
            try
            {
                // The account-level merge runs first. Because it includes plan-level allows of
                // this account, one readable plan is enough to pass, while a read deny returns
                // false without touching the plan-list cache.
                var oAccRead = GetCombinedItem(aPlatform, aAccId);
                if (oAccRead.Action.Read == DataPermission_Effect.Effect_Deny)
                {
                    //如果当前账户的读权限被设置成拒绝，
                    //那么就禁止刷新当前账户的方案权限
                    return false;
                }

                var pKey = GetAccountKey(aPlatform, aAccId);
                // A cached list answers at once. It is the shared list stored by an earlier call
                // that returned true.
                if (_readPlanCache.TryGetValue(pKey, out oPlanIds))
                {
                    //读过一次以后，就缓存，以避免重复的判断
                    return true;
                }

                // permissionEffect stays null while no rule decides. isAllPlan is set in both
                // branches below, and true means no plan restriction.
                DataPermission_Effect? permissionEffect = null;
                bool? isAllPlan = null;

                var oPlanIdCache = new ConcurrentDictionary<long, long>();

                // With no allow items at all, the account is left unrestricted.
                var arrItems = FindAllowItems(aPlatform, aAccId);
                if (arrItems != null && arrItems.Count > 0)
                {
                    isAllPlan = false;

                    foreach (var item in arrItems)
                    {
                        // Items that do not allow read are skipped. The first read-allowing item
                        // already marks the account readable.
                        if (item.Action.Read != DataPermission_Effect.Effect_Allow) continue;

                        //执行到权限范围声明上来，说明能读取指定的账户，
                        //所以把读取权限设置成允许
                        permissionEffect = DataPermission_Effect.Effect_Allow;

                        {
                            //全平台可读，意味着能读取全量方案，所以可以直接跳出 
                            if (item.Scope.Platform == null)
                            {
                                // Any scope broader than one plan gives access to all plans, and
                                // collecting stops.
                                isAllPlan = true;
                                break;
                            }

                            //如果账户为空，则表示该平台下，允许读取当前平台所有账户下的方案
                            if (item.Scope.AccId == null)
                            {
                                isAllPlan = true;
                                break;
                            }

                            //如果能查看账户下的所有方案，直接跳出
                            if (item.Scope.PlanId == null)
                            {
                                isAllPlan = true;
                                break;
                            }

                            //走到这里，说明是方案维度，在这里累计可读方案
                            if (item.Scope.PlanId != null)
                            {
                                // Plan-level allows collect ids, keyed by themselves so duplicates
                                // collapse.
                                var oPlanId = item.Scope.PlanId.Value;
                                oPlanIdCache[oPlanId] = oPlanId;
                            }
                        }
                    }
                }
                else
                {
                    isAllPlan = true;
                }

                #region 处理添加权限

                // Recorded plans join the list only when it is restricted and add is allowed for
                // the account. For example, an allow on plan 9 plus recorded plan 12 gives ids 9
                // and 12.
                if (oAccRead.Action.Add == DataPermission_Effect.Effect_Allow && isAllPlan == false)
                {
                    var arrAdd = _addPlans.FindAll(c => c.Platform == aPlatform && c.AccId == aAccId);
                    if (arrAdd != null && arrAdd.Count > 0)
                    {
                        permissionEffect = DataPermission_Effect.Effect_Allow;

                        foreach (var item in arrAdd)
                        {
                            oPlanIdCache[item.PlanId] = item.PlanId;
                        }
                    }
                }

                #endregion

                #region 处理拒绝权限

                // Only read-deny items count here. One whose scope reaches the whole account, its
                // platform or every platform sets deny and stops the loop.
                var arrDenyItems = FindDenyItems(aPlatform, aAccId);
                if (arrDenyItems != null && arrDenyItems.Count > 0)
                {
                    foreach (var item in arrDenyItems)
                    {
                        if (item.Action.Read != DataPermission_Effect.Effect_Deny) continue;

                        {
                            //全平台禁止读取，直接跳出
                            if (item.Scope.Platform == null)
                            {
                                permissionEffect = DataPermission_Effect.Effect_Deny;
                                break;
                            }

                            //如果账户为空，说明这是该平台下禁止访问的账户
                            if (item.Scope.AccId == null)
                            {
                                permissionEffect = DataPermission_Effect.Effect_Deny;
                                break;
                            }

                            //账户下的所有方案都是禁止读取的，直接跳出
                            if (item.Scope.PlanId == null)
                            {
                                permissionEffect = DataPermission_Effect.Effect_Deny;
                                break;
                            }

                            //走到这里，说明至少是方案维度
                            //1.先将已经声明的方案Id从待验证列表中剔除
                            //2.如果此时待验证列表中的方案已经为空了，说明所有方案的查看权限都被拒绝了
                            if (item.Scope.PlanId != null)
                            {
                                var id = item.Scope.PlanId.Value;
                                oPlanIdCache.TryRemove(id, out _);
                                if (isAllPlan == false && oPlanIdCache.Count == 0)
                                {
                                    permissionEffect = DataPermission_Effect.Effect_Deny;
                                }
                            }
                        }
                    }
                }

                #endregion

                // When no rule decided, the default action's read flag does.
                if (permissionEffect == null)
                {
                    permissionEffect = _defaultAction.Read;
                }

                if (permissionEffect == DataPermission_Effect.Effect_Deny) return false;

                // Starts from a list another call may have cached meanwhile, or else from an empty
                // one.
                if (_readPlanCache.TryGetValue(pKey, out oPlanIds) == false)
                {
                    oPlanIds = new List<long>();
                }

                // All plans are reported as an empty list, and a restricted list reports the
                // collected ids. For example, allows on plans 9 and 10 only give true with ids 9
                // and 10; if neither branch applies, the list from the step above is kept.
                if (isAllPlan == true)
                {
                    oPlanIds = new List<long>();
                }
                else if (oPlanIdCache.Count > 0)
                {
                    oPlanIds = oPlanIdCache.Values.ToList();
                }

                // The list is stored even when empty, so later calls skip the whole computation
                // until a cache clear.
                _readPlanCache[pKey] = oPlanIds;

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(94876), ex);
                // On failure the answer follows the default read flag while oPlanIds stays null,
                // so a caller can get true with a null list.
                if (_defaultAction.Read == DataPermission_Effect.Effect_Allow) return true;
                return false;
            }
        }

        /// <summary>
        /// 查询账户可修改的方案列表
        /// </summary>
        /// <param name="aPlatform">平台类型</param>
        /// <param name="aAccId">账户Id</param>
        /// <param name="oPlanIds">账户可修改的方案列表</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public static bool AccCanWrite(EPlatform aPlatform, long aAccId, out List<long> oPlanIds)
        {
            oPlanIds = null;
            try
            {
                // Same flow as AccCanRead but with write flags. The account-level write flag is
                // checked first, and a deny returns false without touching the cache.
                var oAccRead = GetCombinedItem(aPlatform, aAccId);
                if (oAccRead.Action.Write == DataPermission_Effect.Effect_Deny)
                {
                    //如果当前账户的写权限被设置成拒绝，那么就禁止刷新当前账户的方案权限
                    return false;
                }

                var pKey = GetAccountKey(aPlatform, aAccId);
                // A cached list answers at once, where an empty list means all plans.
                if (_writePlanCache.TryGetValue(pKey, out oPlanIds))
                {
                    return true;
                }

                DataPermission_Effect? permissionEffect = null;
                bool? isAllPlan = null;
                var oPlanIdCache = new ConcurrentDictionary<long, long>();

                // With no allow items the account is unrestricted. Otherwise only write-allowing
                // items below count toward the result.
                var arrItems = FindAllowItems(aPlatform, aAccId);
                if (arrItems != null && arrItems.Count > 0)
                {
                    isAllPlan = false;

                    foreach (var item in arrItems)
                    {
                        if (item.Action.Write != DataPermission_Effect.Effect_Allow) continue;

                        permissionEffect = DataPermission_Effect.Effect_Allow;

                        // Any scope broader than one plan gives all plans and stops collecting.
                        if (item.Scope.Platform == null)
                        {
                            //全平台可写，意味着能修改全量方案，直接跳出
                            isAllPlan = true;
                            break;
                        }

                        if (item.Scope.AccId == null)
                        {
                            //如果账户为空，则表示该平台下，允许修改当前平台所有账户下的方案
                            isAllPlan = true;
                            break;
                        }

                        if (item.Scope.PlanId == null)
                        {
                            //如果能修改账户下的所有方案，直接跳出
                            isAllPlan = true;
                            break;
                        }


                        if (item.Scope.PlanId != null)          //走到这里，说明是方案维度，在这里累计可修改方案
                        {
                            var oPlanId = item.Scope.PlanId.Value;
                            oPlanIdCache[oPlanId] = oPlanId;
                        }
                    }
                }
                else
                {
                    isAllPlan = true;
                }


                #region 处理添加权限

                // Recorded plans join only a restricted list, and only when the account-level Add
                // flag is allow.
                if (oAccRead.Action.Add == DataPermission_Effect.Effect_Allow && isAllPlan == false)
                {
                    var arrAdd = _addPlans.FindAll(c => c.Platform == aPlatform && c.AccId == aAccId);
                    if (arrAdd != null && arrAdd.Count > 0)
                    {
                        permissionEffect = DataPermission_Effect.Effect_Allow;

                        foreach (var item in arrAdd)
                        {
                            oPlanIdCache[item.PlanId] = item.PlanId;
                        }
                    }
                }

                #endregion


                #region 处理拒绝权限

                var arrDenyItems = FindDenyItems(aPlatform, aAccId);
                if (arrDenyItems != null && arrDenyItems.Count > 0)
                {
                    foreach (var item in arrDenyItems)
                    {
                        // Only write-deny items count. A scope reaching the account, its platform
                        // or every platform denies and stops.
                        if (item.Action.Write != DataPermission_Effect.Effect_Deny) continue;

                        {
                            if (item.Scope.Platform == null)
                            {
                                //全平台禁止修改，直接跳出
                                permissionEffect = DataPermission_Effect.Effect_Deny;
                                break;
                            }

                            if (item.Scope.AccId == null)
                            {
                                //如果账户为空，说明这是该平台下禁止访问的账户
                                permissionEffect = DataPermission_Effect.Effect_Deny;
                                break;
                            }

                            if (item.Scope.PlanId == null)
                            {
                                //账户下的所有方案都是禁止修改的，直接跳出
                                permissionEffect = DataPermission_Effect.Effect_Deny;
                                break;
                            }

                            if (item.Scope.PlanId != null)          //走到这里，说明至少是【ACC|Plan】维度
                            {
                                var id = item.Scope.PlanId.Value;

                                oPlanIdCache.TryRemove(id, out var _);
                                if (isAllPlan == false && oPlanIdCache.Count == 0)
                                {
                                    permissionEffect = DataPermission_Effect.Effect_Deny;
                                }
                            }
                        }
                    }
                }
                #endregion


                // When no rule decided, the default action's write flag does.
                if (permissionEffect == null)
                {
                    permissionEffect = _defaultAction.Write;
                }

                if (permissionEffect == DataPermission_Effect.Effect_Deny) return false;

                if (_writePlanCache.TryGetValue(pKey, out oPlanIds) == false)
                {
                    oPlanIds = new List<long>();
                }

                // Output rules match AccCanRead: an empty list means all plans, and otherwise the
                // collected ids are returned.
                if (isAllPlan == true)
                {
                    oPlanIds = new List<long>();
                }
                else if (oPlanIdCache.Count > 0)
                {
                    oPlanIds = oPlanIdCache.Values.ToList();
                }

                _writePlanCache[pKey] = oPlanIds;

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(94900), ex);
                // On failure the answer follows the default write flag and oPlanIds stays null.
                if (_defaultAction.Write == DataPermission_Effect.Effect_Allow) return true;
                return false;
            }
        }

        /// <summary>
        /// 获取权限范围的key
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private static string GetScopeKey(EPlatform? platform, long? accId = null, long? planId = null)
        {
            try
            {
                var sb = new StringBuilder();
                // A null platform and values outside 0 to 3 map to one fixed key.
                if (platform == null) return StringTable.StringTable.Get(94926);

                var platformValue = (int)platform.Value;
                if (platformValue < 0 || platformValue > 3)
                {
                    return StringTable.StringTable.Get(94926);
                }
                sb.Append(platformValue);

                // The key joins the platform value, account and plan with the same table separator
                // and ends with a fixed suffix at the first missing part. This is the layout
                // ParseScope uses for scope descriptions.
                sb.Append(StringTable.StringTable.Get(1086));

                // Account 0 counts as no account, so platform 1 with account 0 and platform 1 with
                // a null account share a key. Plan 0 is handled the same way below.
                if (accId == null || accId.Value == 0)
                {
                    sb.Append(StringTable.StringTable.Get(94940)); return sb.ToString();
                }
                else
                {
                    sb.Append(accId.Value.ToString());
                }

                sb.Append(StringTable.StringTable.Get(1086));
                if (planId == null || planId.Value == 0)
                {
                    sb.Append(StringTable.StringTable.Get(94950)); return sb.ToString();
                }
                else
                {
                    sb.Append(planId.Value.ToString());
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(94956), ex);
                // A failure yields a null key.
                return null;
            }
        }
        /// <summary>
        /// 获取声明范围用于匹配的权限范围实体
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private static List<MStatementItem> ParseScope(DataPermission_Scope scope)
        {
            try
            {
                var sb = new StringBuilder();
                // A null scope or an unknown platform gives one item built only from the default
                // action, with no scope values.
                if (scope == null) { return new List<MStatementItem>() { new MStatementItem(_defaultAction) }; }

                var platformValue = (int)scope.Platform;
                if (platformValue < 0 || platformValue > 3)
                {
                    return new List<MStatementItem>() { new MStatementItem(_defaultAction) };
                }
                sb.Append(platformValue);

                sb.Append(StringTable.StringTable.Get(1086));

                // Account null or 0 gives a single item covering the whole platform.
                if (scope.AccId == null || scope.AccId == 0)
                {
                    sb.Append(StringTable.StringTable.Get(94940));
                    return new List<MStatementItem>() { new MStatementItem(_defaultAction, sb.ToString(), scope.Platform, null, null) };
                }
                else
                {
                    sb.Append(scope.AccId.Value);
                }

                sb.Append(StringTable.StringTable.Get(1086));

                // No plan ids gives one item covering the whole account.
                if (scope.PlanIds == null || scope.PlanIds.Count == 0)
                {
                    sb.Append(StringTable.StringTable.Get(94950));
                    return new List<MStatementItem>() { new MStatementItem(_defaultAction, sb.ToString(), scope.Platform, scope.AccId.Value, null) };
                }

                var oItems = new List<MStatementItem>();
                var sScope = sb.ToString();
                // Otherwise there is one item per plan id, each description being the account
                // prefix plus the id. Repeated ids therefore yield equal descriptions, and
                // UpdateAllowItems and UpdateDenyItems drop the duplicates.
                foreach (var item in scope.PlanIds)
                {
                    var scopeDesc = sScope + item;
                    var itemOne = new MStatementItem(_defaultAction, scopeDesc, scope.Platform, scope.AccId.Value, item);
                    oItems.Add(itemOne);
                }

                return oItems;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(94976), ex);
                // Returns null on failure, and both update methods skip such a result.
                return null;
            }
        }

        /// <summary>
        /// 获取方案的缓存key
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private static decimal GetPlanKey(EPlatform platform, long accId, long planId)
        {
            // The account id is formatted as is, and a string that fails to convert
            // becomes key 0.
            return MyConvert.ToDecimal(string.Format(StringTable.StringTable.Get(95004), accId, (int)platform, planId), 0);
        }

        /// <summary>
        /// 获取账户的缓存key
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private static decimal GetAccountKey(EPlatform platform, long accId)
        {
            // The key is formatted from the account id and platform value. A string that fails to
            // convert gives key 0, which is then shared by every such account.
            return MyConvert.ToDecimal(string.Format(StringTable.StringTable.Get(95028), accId, (int)platform), 0);
        }
    }
}
