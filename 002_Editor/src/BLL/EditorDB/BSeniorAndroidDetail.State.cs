using System;
using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.Domain.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidDetail
    {
        /// <summary>
        /// 批量替换图片的任务状态, which .EditUploadWorkers's worker (ImageEditWorker) reads through State.
        /// </summary>
        private sealed class ImageEditState
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public ImageEditModel aData;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
        }

        private sealed partial class ImageEditWorker
        {
            public ImageEditState State;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
        }
    }
}
