using System;
using App.Logging;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Pro.Common;

namespace SeniorTemplateSync
{
    internal partial class SeniorTemplateStatusImporter
    {
        /// <summary>
        /// 复制高级图片链接记录里的数据 (as the other components' Copy...Data): the IDs, the online
        /// status and the reason, matched by field name.
        /// </summary>
        private void CopySeniorImgLinkData(MSeniorImgLink target, SeniorTemplateSync.RecordSource source)
        {
            try
            {
                foreach (App.Content.ContentItem value in source.GetFields())
                {
                    switch (value.GetContent())
                    {
                        case SeniorTemplateSync.ModelParamName.PlanID: target.PlanID = MyConvert.ToLong(value.Data); break;
                        case SeniorTemplateSync.ModelParamName.GroupID: target.GroupID = MyConvert.ToLong(value.Data); break;
                        case SeniorTemplateSync.ModelParamName.ID: target.ID = MyConvert.ToLong(value.Data); break;
                        case SeniorTemplateSync.ModelParamName.OnlineStatus:
                            {
                                EOnlineStatus status;
                                if (!_statusParser.TryGetOnlineStatus(EDataType.SeniorImgLink, value.Data, out status)) continue;
                                target.OnlineStatus = status;
                                break;
                            }
                        case SeniorTemplateSync.ModelParamName.Reason: target.Reason = value.Data; break;
                    }
                }
            }
            catch (Exception e) { LogContext.GetLogger().Print.Error(e); }
        }
    }
}
