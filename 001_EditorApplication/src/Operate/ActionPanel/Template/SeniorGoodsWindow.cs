#pragma warning disable CS1591
namespace Editor.Application.Operate.ActionPanel.Template {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    
    
    /// <summary>
    /// SeniorGoodsWindow
    /// </summary>
    public class SeniorGoodsWindow : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        internal Editor.Application.CustomControls.JwButton.ListBoxButton MyListBox;
        
        internal System.Windows.Controls.Button Button_Upload;
        
        internal System.Windows.Controls.Button Button_Export;
        
        internal System.Windows.Controls.Button Button_Add;
        
        internal System.Windows.Controls.Button Button_BatchAdd;
        
        internal System.Windows.Controls.Button Button_Delete;
        
        internal System.Windows.Controls.Button Button_DeleteReAdd;
        
        internal System.Windows.Controls.Button Button_Restore;
        
        internal System.Windows.Controls.Button Button_Copy;
        
        internal System.Windows.Controls.Button Button_Cut;
        
        internal System.Windows.Controls.Button Button_Paste;
        
        internal System.Windows.Controls.Button Button_BatchPaste;
        
        internal System.Windows.Controls.Button Button_WordEdit;
        
        internal System.Windows.Controls.Button Button_URL;
        
        internal System.Windows.Controls.Button Button_Image;
        
        internal System.Windows.Controls.Button Button_SetTrackUrl;
        
        internal System.Windows.Controls.Button Button_AddPara;
        
        internal System.Windows.Controls.Button Button_DelPara;
        
        private bool _contentLoaded;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SeniorGoodsWindow() {
			this.InitializeComponent();
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent() {
			if (_contentLoaded) {
				return;
			}
			_contentLoaded = true;
			System.Uri resourceLocater = new System.Uri("/Editor.Application;component/business/operate/actionpanel/template/seniorgoodswindow.xaml", System.UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
			return System.Delegate.CreateDelegate(delegateType, this, handler);
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
			switch (connectionId)
			{
			case 1:
			this.MyListBox = ((Editor.Application.CustomControls.JwButton.ListBoxButton)(target));
			return;
			case 2:
			this.Button_Upload = ((System.Windows.Controls.Button)(target));
			return;
			case 3:
			this.Button_Export = ((System.Windows.Controls.Button)(target));
			return;
			case 4:
			this.Button_Add = ((System.Windows.Controls.Button)(target));
			return;
			case 5:
			this.Button_BatchAdd = ((System.Windows.Controls.Button)(target));
			return;
			case 6:
			this.Button_Delete = ((System.Windows.Controls.Button)(target));
			return;
			case 7:
			this.Button_DeleteReAdd = ((System.Windows.Controls.Button)(target));
			return;
			case 8:
			this.Button_Restore = ((System.Windows.Controls.Button)(target));
			return;
			case 9:
			this.Button_Copy = ((System.Windows.Controls.Button)(target));
			return;
			case 10:
			this.Button_Cut = ((System.Windows.Controls.Button)(target));
			return;
			case 11:
			this.Button_Paste = ((System.Windows.Controls.Button)(target));
			return;
			case 12:
			this.Button_BatchPaste = ((System.Windows.Controls.Button)(target));
			return;
			case 13:
			this.Button_WordEdit = ((System.Windows.Controls.Button)(target));
			return;
			case 14:
			this.Button_URL = ((System.Windows.Controls.Button)(target));
			return;
			case 15:
			this.Button_Image = ((System.Windows.Controls.Button)(target));
			return;
			case 16:
			this.Button_SetTrackUrl = ((System.Windows.Controls.Button)(target));
			return;
			case 17:
			this.Button_AddPara = ((System.Windows.Controls.Button)(target));
			return;
			case 18:
			this.Button_DelPara = ((System.Windows.Controls.Button)(target));
			return;
			}
			this._contentLoaded = true;
		}
	}
}

#pragma warning restore CS1591
