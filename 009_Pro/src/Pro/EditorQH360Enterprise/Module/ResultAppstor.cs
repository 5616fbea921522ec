using System.Collections.Generic;

namespace Pro.EditorQH360Enterprise.Module
{
    /// <summary>
    /// 应用商店数据: the app store's products by platform key, and whether their loading is
    /// complete (the store waits for it; see AppStoreMain.InitStore).
    /// </summary>
    public class ResultAppstor
    {
        public bool IsComplete { get; set; }

        public Dictionary<int, List<MProduct>> AppDic { get; set; } = new Dictionary<int, List<MProduct>>();
    }
}
