// Stand-in for the editor's message tables (GlobalConfig.BuildMsg over the Translation* keys), read
// by the keyword task pieces (part 002, BKeyword.CopyTransferTasks): the language table is not in the first commit,
// so each message is a placeholder made from its key and arguments alone; nothing is decoded.
namespace Editor.Domain.Config
{
    public static class GlobalConfig
    {
        public static string BuildMsg(string aKey, params object[] aArgs)
        {
            return "{msg:" + aKey + (aArgs == null || aArgs.Length == 0 ? "" : ":" + string.Join(",", aArgs)) + "}";
        }

        public static string BuildMsgFail(string aKey, params object[] aArgs)
        {
            return "{fail:" + aKey + (aArgs == null || aArgs.Length == 0 ? "" : ":" + string.Join(",", aArgs)) + "}";
        }
    }

    /// <summary>message keys (names only: the texts are in the missing language table)</summary>
    public static class TranslationDB
    {
        public const string BuildForm_LoadProgramStatus_BuildList = nameof(BuildForm_LoadProgramStatus_BuildList);
        public const string CopyOK_SuccessRow = nameof(CopyOK_SuccessRow);
        public const string Copy_NoDataNeedChange = nameof(Copy_NoDataNeedChange);
        public const string ExceptionError = nameof(ExceptionError);
        public const string FixedCountSomeEntity = nameof(FixedCountSomeEntity);
        public const string GenerateOK_ExistsProblemRow = nameof(GenerateOK_ExistsProblemRow);
        public const string GenerateOK_SuccessRow = nameof(GenerateOK_SuccessRow);
        public const string UpdateValid_NoDataNeedChange = nameof(UpdateValid_NoDataNeedChange);
        public const string UpdateValid_SelectTotal = nameof(UpdateValid_SelectTotal);
        public const string UpdateValidas_NoDataNeedChange = nameof(UpdateValidas_NoDataNeedChange);
        public const string UpdateValidas_SelectTotalDes = nameof(UpdateValidas_SelectTotalDes);
        public const string Valid_SuccessRowMsg = nameof(Valid_SuccessRowMsg);
    }

    public static class TranslationMerge
    {
        public const string CopyToPlan_SelectTotalDes = nameof(CopyToPlan_SelectTotalDes);
        public const string Copy_SelectTotalDes = nameof(Copy_SelectTotalDes);
        public const string Copy_SuccessRow = nameof(Copy_SuccessRow);
    }

    public static class TranslationBLL
    {
        public const string DBProblem = nameof(DBProblem);
    }

    public static class TranslationPara
    {
        public const string MKeywordGroupID = nameof(MKeywordGroupID);
        public const string MKeywordGroupUUID = nameof(MKeywordGroupUUID);
    }
}
