using Pro.Common;

namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 完成状态
    /// </summary>
    public enum ECompleteStatus
    {
        /// <summary>
        /// None is 0 so a field that has never been set reads as None, and its caption "-" is what
        /// shows for it. The regions below group the values by numeric range: general results below
        /// 100, account results from 200, plan results from 220, ad group results from 300 and
        /// keyword results from 400. Keep any new value inside the range of its level. Numbers are
        /// given explicitly and some are skipped, such as 205, 305 and 400 to 401. Adding a member
        /// therefore never shifts an existing number.
        /// </summary>
        [AttachBinderData("-")]
        None = 0,
        #region 通用小于100

        /// <summary>
        /// 运行中
        /// </summary>
        [AttachBinderData("运行中")]
        Active = 1,

        /// <summary>
        /// 成功
        /// </summary>
        [AttachBinderData("成功")]
        Succeed = 2,

        /// <summary>
        /// 失败
        /// </summary>
        [AttachBinderData("失败")]
        Fail = 3,

        /// <summary>
        /// 服务器无响应
        /// </summary>
        [AttachBinderData("网络错误")]
        NetworkFail = 4,

        /// <summary>
        /// 解析广告位失败
        /// </summary>
        [AttachBinderData("解析广告位失败")]
        AdResultFail = 5,

        /// <summary>
        /// 推广组下无创意
        /// </summary>
        [AttachBinderData("推广组下无创意")]
        ShowUrlIsNull = 6,

        /// <summary>
        /// 服务器操作返回失败状态
        /// </summary>
        [AttachBinderData("服务端错误")]
        OptServiceStatusFail = 7,
        /// <summary>
        /// 完成-超越集团主域
        /// </summary>
        [AttachBinderData("完成-超越集团主域")]
        CmpGroupURLBeyond = 8,
        /// <summary>
        /// 完成-追随集团主域
        /// </summary>
        [AttachBinderData("完成-追随集团主域")]
        CmpGroupURLFllow = 9,
        /// <summary>
        /// 完成-避让集团主域
        /// </summary>
        [AttachBinderData("完成-避让集团主域")]
        CmpGroupURLAvoid = 10,

        #endregion

        #region 账户类200-299

        /// <summary>
        /// 账户系统错误
        /// </summary>
        [AttachBinderData("账户系统错误")]
        AccountFail = 200,

        /// <summary>
        /// 账户预算不足
        /// </summary>
        [AttachBinderData("账户预算不足")]
        AccountBudgetShortfalls = 201,

        /// <summary>
        /// 账户余额不足
        /// </summary>
        [AttachBinderData("账户余额不足")]
        AccountBalanceFail = 202,

        /// <summary>
        /// 服务器无响应
        /// </summary>
        [AttachBinderData("服务器无响应")]
        AccountApiFail = 203,
        /// <summary>
        /// 账户状态错误
        /// </summary>
        [AttachBinderData("账户状态错误")]
        AccountStatusFail = 204,
        /// <summary>
        /// 授权过期,请重新登录
        /// </summary>
        [AttachBinderData("授权过期,请重新登录")]
        AccountTokenFail = 206,

        #endregion

        #region 计划类220-229

        /// <summary>
        /// 计划服务器无响应
        /// </summary>
        [AttachBinderData("推广计划服务无响应")]
        PlanApiFail = 220,

        /// <summary>
        /// 计划状态错误
        /// </summary>
        [AttachBinderData("推广计划状态错误")]
        PlanStatusFail = 221,

        /// <summary>
        /// 计划暂停 推广
        /// </summary>
        [AttachBinderData("推广计划暂停推广")]
        PlanPause23 = 222,

        /// <summary>
        /// 计划时段暂停
        /// </summary>
        [AttachBinderData("推广计划时段暂停")]
        PlanTimePause22 = 223,

        /// <summary>
        /// 计划预算不足
        /// </summary>
        [AttachBinderData("推广计划预算不足")]
        PlanBudgetShortfalls = 224,

        /// <summary>
        /// 计划被搜索引擎删除
        /// </summary>
        [AttachBinderData("计划在服务端已被删除")]
        PlanDeleted = 225,

        #endregion

        #region 推广组类300-399

        /// <summary>
        /// 推广组服务无响应
        /// </summary>
        [AttachBinderData("推广组服务无响应")]
        GroupApiFail = 300,

        /// <summary>
        /// 推广组状态错误
        /// </summary>
        [AttachBinderData("推广组状态错误")]
        GroupStatusFail = 301,

        /// <summary>
        /// 推广组暂停推广 状态错误返回
        /// </summary>
        [AttachBinderData("推广组暂停推广")]
        GroupPause32 = 302,

        /// <summary>
        /// 推广计划暂停推广
        /// </summary>
        [AttachBinderData("推广计划暂停推广")]
        GroupPlanPause33 = 303,

        /// <summary>
        /// 推广组被搜索引擎删除
        /// </summary>
        [AttachBinderData("推广组在服务端已删除")]
        GroupDeleted34 = 304,
        #endregion

        #region 关键词类400-499

        /// <summary>
        /// 关键词被搜索引擎删除
        /// </summary>
        [AttachBinderData("关键词在服务端已删除")]
        KeywordDeleted = 402,

        /// <summary>
        /// 关键词暂停推广
        /// </summary>
        [AttachBinderData("关键词暂停推广")]
        KeywordPause = 403,

        #endregion
    }
}
