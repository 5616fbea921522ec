// Stand-ins for Privonex.MainSDK.V2.MyEnums.EModuleCode and EModuleCodeV2 (modules that the maker's
// usage tracking names): the members that the callers name.
namespace Privonex.MainSDK.V2.MyEnums
{
    public enum EModuleCode
    {
        None = 0,
        API = 1,
        ClientDownloadPayment = 2,
        Function = 3,
        PC版QhEditor = 4,
        PublicClient = 5,
        RankQuery = 6,
        券账户明细 = 7,
        打开弹框广告 = 8,
        推广管理 = 9,
        编辑器 = 10,
        账户管理 = 11,
    }

    public enum EModuleCodeV2
    {
        None = 0,
        Editor = 1,
        Editor_AppStore = 2,
        KnobKeyworker = 3,
        ModuleCodeV2_AccountList = 4,
        ModuleCodeV2_LoginManager = 5,
        OtherFun = 6,
        QHEditorPluginInAutoCAD = 7,
        UserBuyClient = 8,
        backup_current_db_in = 9,
        推广管理 = 10,
        本地备份 = 11,
    }
}
