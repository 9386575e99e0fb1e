namespace ImporterInstaller {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    
    
    /// <summary>
    /// Importer
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public partial class Importer : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        private ComponentInfo m_ImporterInfo;
        private string m_installParams = string.Empty;
        private ImpInstaller m_mainWindowPointer;
        private bool m_uncheckonUserEvent = true;
        #pragma warning disable 1591
        
        internal System.Windows.Controls.RowDefinition m_infoRowDef;
        
        internal System.Windows.Controls.CheckBox m_importerControlCheckBox;
        
        internal System.Windows.Controls.TextBlock m_importerNameControl;
        
        internal System.Windows.Controls.ComboBox m_versionSelectorComboBox;
        
        internal System.Windows.Controls.ComboBoxItem VersionInfo;
        
        internal System.Windows.Controls.Expander m_infoViewer;
        
        internal System.Windows.Controls.Border border;
        
        internal System.Windows.Controls.TextBlock m_importerInfoText;
        
        #pragma warning restore 1591

        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        #pragma warning disable 1591
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/ImporterInstaller;component/importer.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\importer.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.m_infoRowDef = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 2:
            this.m_importerControlCheckBox = ((System.Windows.Controls.CheckBox)(target));
            
            #line 41 "..\..\importer.xaml"
            this.m_importerControlCheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.m_importerControlCheckBox_Unchecked);
            
            #line default
            #line hidden
            
            #line 42 "..\..\importer.xaml"
            this.m_importerControlCheckBox.Checked += new System.Windows.RoutedEventHandler(this.m_importerControlCheckBox_Checked);
            
            #line default
            #line hidden
            return;
            case 3:
            this.m_importerNameControl = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 4:
            this.m_versionSelectorComboBox = ((System.Windows.Controls.ComboBox)(target));
            
            #line 103 "..\..\importer.xaml"
            this.m_versionSelectorComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.m_versionSelectorComboBox_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 5:
            this.VersionInfo = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 6:
            this.m_infoViewer = ((System.Windows.Controls.Expander)(target));
            
            #line 149 "..\..\importer.xaml"
            this.m_infoViewer.Expanded += new System.Windows.RoutedEventHandler(this.m_infoViewer_Expanded);
            
            #line default
            #line hidden
            
            #line 150 "..\..\importer.xaml"
            this.m_infoViewer.Collapsed += new System.Windows.RoutedEventHandler(this.m_infoViewer_Collapsed);
            
            #line default
            #line hidden
            return;
            case 7:
            this.border = ((System.Windows.Controls.Border)(target));
            return;
            case 8:
            this.m_importerInfoText = ((System.Windows.Controls.TextBlock)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
