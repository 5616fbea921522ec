/*
 * Lists the report metric kinds, 0 to 4, and tags each with its Chinese display text through
 * AttachBinderData.
 */
using Pro.Common;

namespace Report.Model.CommonEnum
{
    //种类
    //1，消耗
    //2，点击
    //3，展现
    //4，点击率
    //5，平均点击价格
    public enum ERDateTypeEnum
    {
        [AttachBinderData("消耗")]
        Cost = 0,

        [AttachBinderData("点击")]
        Click = 1,

        [AttachBinderData("展示")]
        Impression = 2,
        [AttachBinderData("点击率")]
        Ctr = 3,

        [AttachBinderData("平均点击价格")]
        Cpc = 4
    }
}
