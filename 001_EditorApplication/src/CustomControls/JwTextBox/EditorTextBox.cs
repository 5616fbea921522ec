using System;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.Common;

namespace Editor.Application.CustomControls.JwTextBox
{
    /// <summary>
    /// 编辑器文本框: the panels hand it the record's key and the owner window through callbacks,
    /// read when the box needs them.
    /// </summary>
    public class EditorTextBox : TextBox
    {
        /// <summary>
        /// 获取当前记录的DBKey
        /// </summary>
        public Func<DBKey> GetDBKey;

        /// <summary>
        /// 获取所属窗口
        /// </summary>
        public Func<Window> GetOwner;

        /// <summary>
        /// 去掉首尾空白的文本; null text gives an empty string.
        /// </summary>
        public string GetTextTrim()
        {
            return Text == null ? string.Empty : Text.Trim();
        }
    }
}
