using System;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroid
    {
        /// <summary>
        /// 新增默认值: the first commit's SetAddDefaultBase (BSeniorAndroid.EditAndBackup), under the name the template import calls.
        /// </summary>
        public static void SetAddDefault(DBKey aKey, MSeniorAndroid aSource)
        {
            SetAddDefaultBase(aKey, aSource);
        }
    }
}
