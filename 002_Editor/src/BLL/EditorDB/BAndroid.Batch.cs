using System;
using System.Collections.Generic;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Android: the shared state of BAndroid.BatchWorkers's batch workers (copy, address and picture-path edits), declared once as
    /// they read it, and the two row edits they call that no piece holds (as BIos.CopyMoveEdit's, on the Android columns).
    /// </summary>
    public partial class BAndroid
    {
        /// <summary>the key column the workers filter and bind on</summary>
        private const string NameKeyUUID = Editor.Domain.EditorDB.TableColumn.CAndroid.UUID;
        /// <summary>an empty app-library relation (as BIos.CopyMoveEdit reads it): such rows are edited</summary>
        private const string NameValueNo = "[]";

        private TaskCommand aComm;
        private DBKey aKey;
        private URLEditModel aData;
        private DBHelper _DBHelper;
        private DBHelper _SourceDBHelper;
        private DBHelper _TargetDBHelper;
        private MGroup _ParentGroup;
        private GridIndexFactory _GridAgent;
        private TreeEditStatusFactory _TreeStatus;
        private AdvEditResult _EditResult;
        private List<string> _UpdateColumns;
        private DateTime _UpdateTime;
        private bool _TaskResult;
        private int _TaskCurrentCount;
        private int _TaskTotalCount;

        /// <summary>
        /// 地址编辑: each asked address column (AndroiddownloadUrl, AndroiddetailUrl) by aModel. True when one changed.
        /// </summary>
        public static bool URLEditFun(MAndroid aSource, URLEditModel aModel)
        {
            return EditPaths(aSource, aModel, UrlColumns, v => URLEditHelper.URLEditHttp(v, aModel));
        }

        /// <summary>
        /// 图片路径编辑: the picture (PicImg) by aModel, as a plain address. True when it changed.
        /// </summary>
        public static bool ImageEditFun(MAndroid aSource, URLEditModel aModel)
        {
            return EditPaths(aSource, aModel, new[] { nameof(MAndroid.PicImg) }, v => URLEditHelper.URLEdit(v, aModel));
        }

        private static bool EditPaths(MAndroid aSource, URLEditModel aModel, string[] aColumns, Func<string, URLEditResult> aEdit)
        {
            bool _Refresh = false;
            try
            {
                foreach (string _Column in aModel.Coloums)
                {
                    if (Array.IndexOf(aColumns, _Column) < 0) { continue; }
                    var property = typeof(MAndroid).GetProperty(_Column);
                    string _DBValue = (string)property.GetValue(aSource);
                    if (aModel.IsSkipNull && String.IsNullOrEmpty(_DBValue)) { continue; }
                    URLEditResult _Can = aEdit(_DBValue);
                    if (_Can.Result == false) { continue; }
                    property.SetValue(aSource, _Can.NewValue);
                    _Refresh = true;
                }
            }
            catch (Exception Er)
            {
                LogContext.GetLogger().Print.Error(Er);
            }
            return _Refresh;
        }
    }
}
