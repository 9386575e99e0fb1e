namespace ImporterInstaller
{
    using System.Windows;

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The window is shown only when its data loaded and it is not a silent run, which has
        /// already written its output; otherwise it is closed without being shown.
        /// </summary>
        private void ApplicationStartup(object sender, StartupEventArgs e)
        {
            ImpInstaller win = new ImpInstaller();
            if (win.IsDataReady)
            {
                win.Show();
            }
            else
            {
                win.Close();
            }
        }
    }
}
