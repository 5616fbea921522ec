namespace Editor.Domain
{
    /// <summary>
    /// 公共字段名 (BSeniorHotspotGuide.CopyBatchUpdate): the key and update-time columns that every entity table holds.
    /// </summary>
    public static class FieldConst
    {
        public const string UUIDField = "UUID";

        public const string LastUpdateTimeField = "LastUpdateTime";
    }
}
