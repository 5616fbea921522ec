/*
 * Lists the kinds of promotion object, from plans and groups through negative words, creatives,
 * keywords, sub-links and phone calls, and attaches a Chinese text to each through
 * Pro.Common.AttachBinderDataAttribute.
 */
namespace App.PromotionTypes {
    
    
    /// <summary>
    /// Values are explicit and run from 0 to 9 without gaps, so reordering members leaves each
    /// number unchanged.
    /// </summary>
    internal enum PromotionObjectType
    {
        
        [Pro.Common.AttachBinderDataAttribute("推广计划")]
        PromotionPlan = 0,
        
        [Pro.Common.AttachBinderDataAttribute("推广组")]
        AdGroup = 1,
        
        [Pro.Common.AttachBinderDataAttribute("推广组否定词")]
        AdGroupNegativeWord = 2,
        
        [Pro.Common.AttachBinderDataAttribute("推广计划否定词")]
        PromotionPlanNegativeWord = 3,
        
        [Pro.Common.AttachBinderDataAttribute("创意")]
        Creative = 4,
        
        [Pro.Common.AttachBinderDataAttribute("关键词")]
        Keyword = 5,
        
        [Pro.Common.AttachBinderDataAttribute("计算机子链")]
        ComputerSubLink = 6,
        
        [Pro.Common.AttachBinderDataAttribute("移动子链")]
        MobileSubLink = 7,
        
        [Pro.Common.AttachBinderDataAttribute("电话直呼")]
        PhoneDirectCall = 8,
        
        /// <summary>
        /// default(PromotionObjectType) is 0, which is PromotionPlan, so an unset value never reads
        /// as UnknownType.
        /// </summary>
        [Pro.Common.AttachBinderDataAttribute("未知类型")]
        UnknownType = 9,

	}
}
