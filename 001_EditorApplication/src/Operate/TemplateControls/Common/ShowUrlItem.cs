using System.Windows;
using System.Windows.Controls;
using Editor.Application.CustomControls.JwTextBox;
using Editor.Domain.Common;

namespace Editor.Application.Operate.TemplateControls.Common
{
    /// <summary>
    /// 显示网址: one URL box of an advanced component's template.
    /// </summary>
    public class ShowUrlItem : UserControl
    {
        private readonly EditorTextBox mUrlBox = new EditorTextBox();
        private DBKey mKey = new DBKey();
        private Window mOwner;

        public ShowUrlItem()
        {
            Content = mUrlBox;
            mUrlBox.GetDBKey = () => { return mKey; };
            mUrlBox.GetOwner = () => { return mOwner; };
        }

        /// <summary>
        /// 初始化: the record and the owner window the box reads through its callbacks.
        /// </summary>
        public void InitControl(DBKey aKey, Window aOwner)
        {
            mKey = aKey;
            mOwner = aOwner;
        }

        /// <summary>
        /// 网址 (trimmed)
        /// </summary>
        public string GetUrl()
        {
            return mUrlBox.GetTextTrim();
        }
    }
}
