using System;
using System.Collections.Generic;
using System.Linq;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosDetail
    {
        /// <summary>The lock that BSeniorIosDetail.AddRestoreDelete's restore and delete batches take around their shared progress count.</summary>
        private static readonly object _LockInstance = new object();

        /// <summary>
        /// The task state that UpdateTaskState.Run (piece .TaskRuns) reads: declared once, as its uses read it
        /// (the task, the database, the columns it reads, rewrites and checks, the tree agent, the progress).
        /// </summary>
        private sealed partial class UpdateTaskState
        {
            public TaskCommand aCommand;
            public DBKey aKey;
            public DBHelper _DBHelper;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumn;
            public string[] _UpdateColumn;
            public List<string> _ValidColumns;
            public DateTime _UpdateTime;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// A row needs the check (piece .TaskRuns) when it is not deleted and at least one of the columns named is
        /// one that ToValid checks (all, when none are named), as BSeniorAndroidDetail.IsNeedValid.
        /// </summary>
        private static bool IsValid(MSeniorIosDetail aItem, List<string> aColumns)
        {
            return aItem != null && aItem.Tag != ETagType.Delete && (aColumns == null || aColumns.Count == 0 || aColumns.Any(ValidColumns.Contains));
        }

        /// <summary>The columns SeniorIosDetailValidate checks, in the model's names (ToValid's default list).</summary>
        private static readonly List<string> ValidColumns = new List<string> { "Title", "ShowUrl", "TargetUrl", "AppnameH1", "AppdescText", "AppTag1", "AppTag2", "AppLongDescText", "PicImg", "Pic1Img", "Pic2Img", "Pic3Img", "Pic4Img", "Pic5Img", "Pic6Img", "IosdownloadUrl" };

        /// <summary>
        /// The timing that Conflict (piece .ValidateAndPause) returns: runs the action and gives the milliseconds it took.
        /// </summary>
        private static class Toll
        {
            public static int Time(Action aAction)
            {
                System.Diagnostics.Stopwatch aWatch = System.Diagnostics.Stopwatch.StartNew();
                aAction();
                return (int)aWatch.ElapsedMilliseconds;
            }
        }
    }
}
