using System;
using System.Reflection;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.Soft;
using Pro.EditorQH360Enterprise.Manager;

namespace Pro.EditorQH360Enterprise.Update
{
    /// <summary>
    /// 软件升级: asks the update service for this product's configuration; when it names a newer
    /// version than the running one, its download address is opened.
    /// </summary>
    public class UpdateManager
    {
        public static void StartUpdate()
        {
            var config = new SoftService().Config(new ReqConfig() { t = Privonex.MainSDK.URLConfigs.EditorQH360_UpdateConfigName });
            if (config.status != ResutStatus.OK || config.body == null)
            {
                return;
            }
            Version newest;
            Version current = Assembly.GetExecutingAssembly().GetName().Version;
            if (Version.TryParse(config.body.vc, out newest) && newest > current && !string.IsNullOrEmpty(config.body.uu))
            {
                FileManager.OpenFilePath(config.body.uu);
            }
        }
    }
}
