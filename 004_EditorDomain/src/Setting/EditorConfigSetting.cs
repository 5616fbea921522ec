/*
 * Holds two groups of user options as public int fields, mostly 0/1 flags plus small numeric
 * choices. Each starts at its initializer's default, and nothing here loads, saves or checks them.
 */
using Pro.Common;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Configuration;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace Editor.Domain.Setting
{
    public class EditorConfigSetting
    {
        public int IgnoreValidate = 0; //是否忽略创意校验，0：校验，1：忽略
        public int ChosedAccount = 3;  //1,2,3   //上次使用哪个浏览器（标题1标题2标题3）

    }

    public class EditorSets
    {
        public int IgnoreLog = 0;  //是否发送日志到狂飙
        public int IsNotDownloadReport = 0; //不下载上传任务报告到本地
        public int ChangeAccountMode = 1; //是否开启快速账户切换模式
        public int ChangeAccountTips = 1; //之前是否提示过不开启快速账户切换模式
        public int AutoAddParam = 1; //是否添加追踪参数
        public int AutoTrackCheck = 1; //是否开启上传前追踪参数校验
        public int ChangeTrackCheck = 1; //之前是否提示过追踪参数不符合风雾的，是否上传
        /// <summary>
        /// Only 1 and 2 have a stated meaning, but as a plain int the field accepts any value.
        /// </summary>
        public int ParaPosition = 1;  //添加追踪参数的位置, 1:拼接链接后  2：插入域名后
        public int ParaEncode = 0;  //是否对中文参数编码
    }

}
