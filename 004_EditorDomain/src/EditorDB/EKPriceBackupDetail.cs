/*
 * Defines an int enum of sixteen members whose values come only from their order.
 */
namespace Editor.Domain.EditorDB
{
    public enum EKPriceBackupDetail : int
    {
        /// <summary>
        /// Backupuuid is 0 and UpdateTime is 15, so inserting or reordering members shifts every
        /// later value.
        /// </summary>
        Backupuuid,
        KeywordID,
        AccountID,
        PlanID,
        GroupID,
        Keyword,
        PCPrice,
        MBPrice,
        PriceRatioType,
        PriceRatio,
        AccountName,
        PlanName,
        GroupName,
        Pinyin,
        CreateTime,
        UpdateTime
    }
}
