/*
 * Shows one component as a row with a checkbox, its display name, a one-entry build selector and
 * an expandable description. Selection changes go to the owning ImpInstaller through
 * ImporterSelected and ImporterUnselected. The version, name and download getters return null for
 * an unchecked row. Programmatic unchecking through SetCheckBoxStatus is kept from reaching the
 * window by a flag that the Unchecked handler reads.
 */
namespace ImporterInstaller
{
    using System.Diagnostics;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media.Animation;
    using System.Windows.Navigation;

    /// <summary>
    /// Interaction logic for Importer.xaml
    /// </summary>
    public partial class Importer : UserControl
    {
        public Importer(ComponentInfo importerInfo, ImpInstaller parent)
        {
            // Must run first, because it assigns the named elements used by the lines below.
            InitializeComponent();
            m_ImporterInfo = importerInfo;
            m_importerNameControl.Text = m_ImporterInfo.NiceName;
            m_importerNameControl.ToolTip = m_ImporterInfo.NiceName + " " + parent.InstallType;
            m_installParams = m_ImporterInfo.InstallParameters;
            InitImporterComboBox();
            // Runs before m_mainWindowPointer is set, so a Checked event raised here finds the
            // pointer null and notifies no window.
            SetCheckBoxStatus(m_ImporterInfo.InstallCheck);
            SetImporterDescription(0);
            m_importerInfoText.Visibility = Visibility.Collapsed;
            m_mainWindowPointer = parent;
        }

        public ComponentInfo Info
        {
            get
            {
                return m_ImporterInfo;
            }
        }

        public string InsallParams
        {
            get
            {
                return m_installParams;
            }
        }

        public bool IsValid { get; set; }

        /// <summary>
        /// The index is not read; the text always shows the single parsed description and build,
        /// formatted with the current culture, e.g. "Viewer - Build 12.5".
        /// </summary>
        private void SetImporterDescription(int index)
        {
            string description = string.Format("{0} - Build {1}", m_ImporterInfo.Description, m_ImporterInfo.Build);
            InlineCollection inlines = m_importerInfoText.Inlines;
            inlines.Clear();
            inlines.Add(new Run { Text = description });
        }

        private void InitImporterComboBox()
        {
            m_versionSelectorComboBox.Items.Clear();
            // Only one build exists per component, so the selector has one item and selecting
            // index 0 raises SelectionChanged, which refreshes the description.
            m_versionSelectorComboBox.Items.Add(new ComboBoxItem { Content = string.Format("Build {0}", m_ImporterInfo.Build) });
            m_versionSelectorComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Clearing the flag during the assignment stops an Unchecked event from calling the
        /// window; a Checked event still notifies it. Always returns true.
        /// </summary>
        public bool SetCheckBoxStatus(bool valueDesired)
        {
            m_uncheckonUserEvent = false;
            m_importerControlCheckBox.IsChecked = valueDesired;
            m_uncheckonUserEvent = true;
            return true;
        }

        /// <summary>
        /// Unlike SetCheckBoxStatus, this leaves the flag set, so unchecking here does notify the
        /// window.
        /// </summary>
        internal void SetCheckBoxDefault()
        {
            m_importerControlCheckBox.IsChecked = m_ImporterInfo.InstallCheck;
        }

        public bool GetCheckBoxStatus()
        {
            return m_importerControlCheckBox.IsChecked.Value;
        }

        public string GetSelectedVersion()
        {
            if (!m_importerControlCheckBox.IsChecked.Value)
            {
                return null;
            }

            // Invariant culture gives "12.5" on every machine, never "12,5".
            return m_ImporterInfo.Build.ToString(CultureInfo.InvariantCulture);
        }

        public string GetSelectedInstallName()
        {
            if (!m_importerControlCheckBox.IsChecked.Value)
            {
                return null;
            }

            return m_ImporterInfo.Name;
        }

        public string GetImporterName()
        {
            return m_ImporterInfo.Name;
        }

        public string GetImporterDownloadURL()
        {
            if (!m_importerControlCheckBox.IsChecked.Value)
            {
                return null;
            }

            return m_ImporterInfo.InstallDownloadUrl.ToString();
        }

        private void m_infoViewer_Expanded(object sender, RoutedEventArgs e)
        {
            m_importerInfoText.Visibility = Visibility.Visible;
            // Looks up the storyboard from the resources by key; marking the event handled stops
            // it from bubbling to an outer Expander.
            Storyboard gridOut = FindResource("m_gridout") as Storyboard;
            gridOut.Begin(this);
            e.Handled = true;
        }

        private void m_infoViewer_Collapsed(object sender, RoutedEventArgs e)
        {
            m_importerInfoText.Visibility = Visibility.Collapsed;
            Storyboard gridIn = FindResource("m_gridin") as Storyboard;
            gridIn.Begin(this);
            e.Handled = true;
        }

        private void m_importerControlCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // False only while SetCheckBoxStatus is assigning; the flag is restored afterwards
            // either way.
            if (m_uncheckonUserEvent)
            {
                m_mainWindowPointer.ImporterUnselected(sender, e);
            }

            m_uncheckonUserEvent = true;
            e.Handled = true;
        }

        private void m_importerControlCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (m_mainWindowPointer != null)
            {
                m_mainWindowPointer.ImporterSelected();
            }

            e.Handled = true;
        }

        private void m_versionSelectorComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetImporterDescription(m_versionSelectorComboBox.SelectedIndex);
            e.Handled = true;
        }

        private void m_HandleRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens the link's absolute URI through the shell, in whatever program is registered
            // for it.
            Process.Start(e.Uri.AbsoluteUri);
            e.Handled = true;
        }
    }
}
