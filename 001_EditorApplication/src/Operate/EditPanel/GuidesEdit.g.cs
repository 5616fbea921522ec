#pragma warning disable 1591

namespace Editor.Application.Operate.EditPanel {
    
    
    /// <summary>
    /// GuidesEdit
    /// </summary>
    public class GuidesEdit : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #line 18 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Pro.ExControls.UserControls.ErrorControl Record_Error;

        #line default
        #line hidden
        
        
        #line 24 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal System.Windows.Controls.TabControl FengWuTabControl;

        #line default
        #line hidden
        
        
        #line 31 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Title1;

        #line default
        #line hidden
        
        
        #line 32 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text11;

        #line default
        #line hidden
        
        
        #line 33 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url11;

        #line default
        #line hidden
        
        
        #line 34 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text12;

        #line default
        #line hidden
        
        
        #line 35 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url12;

        #line default
        #line hidden
        
        
        #line 36 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text13;

        #line default
        #line hidden
        
        
        #line 37 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url13;

        #line default
        #line hidden
        
        
        #line 38 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text14;

        #line default
        #line hidden
        
        
        #line 39 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url14;

        #line default
        #line hidden
        
        
        #line 40 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text15;

        #line default
        #line hidden
        
        
        #line 41 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url15;

        #line default
        #line hidden
        
        
        #line 42 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text16;

        #line default
        #line hidden
        
        
        #line 43 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url16;

        #line default
        #line hidden
        
        
        #line 44 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text17;

        #line default
        #line hidden
        
        
        #line 45 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url17;

        #line default
        #line hidden
        
        
        #line 46 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text18;

        #line default
        #line hidden
        
        
        #line 47 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url18;

        #line default
        #line hidden
        
        
        #line 48 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text19;

        #line default
        #line hidden
        
        
        #line 49 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url19;

        #line default
        #line hidden
        
        
        #line 50 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text110;

        #line default
        #line hidden
        
        
        #line 51 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url110;

        #line default
        #line hidden
        
        
        #line 57 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Title2;

        #line default
        #line hidden
        
        
        #line 58 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text21;

        #line default
        #line hidden
        
        
        #line 59 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url21;

        #line default
        #line hidden
        
        
        #line 60 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text22;

        #line default
        #line hidden
        
        
        #line 61 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url22;

        #line default
        #line hidden
        
        
        #line 62 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text23;

        #line default
        #line hidden
        
        
        #line 63 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url23;

        #line default
        #line hidden
        
        
        #line 64 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text24;

        #line default
        #line hidden
        
        
        #line 65 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url24;

        #line default
        #line hidden
        
        
        #line 66 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text25;

        #line default
        #line hidden
        
        
        #line 67 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url25;

        #line default
        #line hidden
        
        
        #line 68 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text26;

        #line default
        #line hidden
        
        
        #line 69 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url26;

        #line default
        #line hidden
        
        
        #line 70 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text27;

        #line default
        #line hidden
        
        
        #line 71 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url27;

        #line default
        #line hidden
        
        
        #line 72 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text28;

        #line default
        #line hidden
        
        
        #line 73 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url28;

        #line default
        #line hidden
        
        
        #line 74 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text29;

        #line default
        #line hidden
        
        
        #line 75 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url29;

        #line default
        #line hidden
        
        
        #line 76 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text210;

        #line default
        #line hidden
        
        
        #line 77 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url210;

        #line default
        #line hidden
        
        
        #line 83 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Title3;

        #line default
        #line hidden
        
        
        #line 84 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text31;

        #line default
        #line hidden
        
        
        #line 85 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url31;

        #line default
        #line hidden
        
        
        #line 86 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text32;

        #line default
        #line hidden
        
        
        #line 87 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url32;

        #line default
        #line hidden
        
        
        #line 88 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text33;

        #line default
        #line hidden
        
        
        #line 89 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url33;

        #line default
        #line hidden
        
        
        #line 90 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text34;

        #line default
        #line hidden
        
        
        #line 91 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url34;

        #line default
        #line hidden
        
        
        #line 92 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text35;

        #line default
        #line hidden
        
        
        #line 93 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url35;

        #line default
        #line hidden
        
        
        #line 94 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text36;

        #line default
        #line hidden
        
        
        #line 95 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url36;

        #line default
        #line hidden
        
        
        #line 96 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text37;

        #line default
        #line hidden
        
        
        #line 97 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url37;

        #line default
        #line hidden
        
        
        #line 98 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text38;

        #line default
        #line hidden
        
        
        #line 99 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url38;

        #line default
        #line hidden
        
        
        #line 100 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text39;

        #line default
        #line hidden
        
        
        #line 101 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url39;

        #line default
        #line hidden
        
        
        #line 102 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Text310;

        #line default
        #line hidden
        
        
        #line 103 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwTextBox.EditorTextBox TextBox_Url310;

        #line default
        #line hidden
        
        
        #line 116 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal System.Windows.Controls.Label Label_Status;

        #line default
        #line hidden
        
        
        #line 124 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal System.Windows.Controls.ComboBox ComboBox_Pause;

        #line default
        #line hidden
        
        
        #line 162 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal System.Windows.Controls.Button Button_ShowPicPreview;

        #line default
        #line hidden
        
        
        #line 164 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal System.Windows.Controls.Button Button_HidePicPreview;

        #line default
        #line hidden
        
        
        #line 167 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
        internal Editor.Application.CustomControls.JwPicTextBlock.PhoenixStrikeNavigationControl Psnc_Preview;

        #line default
        #line hidden
        
        private bool _contentLoaded;

        public GuidesEdit() {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Editor.Application;component/operate/editpanel/guidesedit.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\Operate\EditPanel\GuidesEdit.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate CreateEventDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.Record_Error = ((Pro.ExControls.UserControls.ErrorControl)(target));
            return;
            case 2:
            this.FengWuTabControl = ((System.Windows.Controls.TabControl)(target));
            return;
            case 3:
            this.TextBox_Title1 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 4:
            this.TextBox_Text11 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 5:
            this.TextBox_Url11 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 6:
            this.TextBox_Text12 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 7:
            this.TextBox_Url12 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 8:
            this.TextBox_Text13 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 9:
            this.TextBox_Url13 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 10:
            this.TextBox_Text14 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 11:
            this.TextBox_Url14 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 12:
            this.TextBox_Text15 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 13:
            this.TextBox_Url15 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 14:
            this.TextBox_Text16 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 15:
            this.TextBox_Url16 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 16:
            this.TextBox_Text17 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 17:
            this.TextBox_Url17 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 18:
            this.TextBox_Text18 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 19:
            this.TextBox_Url18 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 20:
            this.TextBox_Text19 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 21:
            this.TextBox_Url19 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 22:
            this.TextBox_Text110 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 23:
            this.TextBox_Url110 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 24:
            this.TextBox_Title2 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 25:
            this.TextBox_Text21 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 26:
            this.TextBox_Url21 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 27:
            this.TextBox_Text22 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 28:
            this.TextBox_Url22 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 29:
            this.TextBox_Text23 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 30:
            this.TextBox_Url23 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 31:
            this.TextBox_Text24 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 32:
            this.TextBox_Url24 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 33:
            this.TextBox_Text25 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 34:
            this.TextBox_Url25 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 35:
            this.TextBox_Text26 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 36:
            this.TextBox_Url26 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 37:
            this.TextBox_Text27 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 38:
            this.TextBox_Url27 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 39:
            this.TextBox_Text28 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 40:
            this.TextBox_Url28 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 41:
            this.TextBox_Text29 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 42:
            this.TextBox_Url29 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 43:
            this.TextBox_Text210 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 44:
            this.TextBox_Url210 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 45:
            this.TextBox_Title3 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 46:
            this.TextBox_Text31 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 47:
            this.TextBox_Url31 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 48:
            this.TextBox_Text32 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 49:
            this.TextBox_Url32 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 50:
            this.TextBox_Text33 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 51:
            this.TextBox_Url33 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 52:
            this.TextBox_Text34 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 53:
            this.TextBox_Url34 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 54:
            this.TextBox_Text35 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 55:
            this.TextBox_Url35 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 56:
            this.TextBox_Text36 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 57:
            this.TextBox_Url36 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 58:
            this.TextBox_Text37 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 59:
            this.TextBox_Url37 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 60:
            this.TextBox_Text38 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 61:
            this.TextBox_Url38 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 62:
            this.TextBox_Text39 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 63:
            this.TextBox_Url39 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 64:
            this.TextBox_Text310 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 65:
            this.TextBox_Url310 = ((Editor.Application.CustomControls.JwTextBox.EditorTextBox)(target));
            return;
            case 66:
            this.Label_Status = ((System.Windows.Controls.Label)(target));
            return;
            case 67:
            this.ComboBox_Pause = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 68:
            this.Button_ShowPicPreview = ((System.Windows.Controls.Button)(target));
            return;
            case 69:
            this.Button_HidePicPreview = ((System.Windows.Controls.Button)(target));
            return;
            case 70:
            this.Psnc_Preview = ((Editor.Application.CustomControls.JwPicTextBlock.PhoenixStrikeNavigationControl)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
