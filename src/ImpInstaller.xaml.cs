/*
 * Reads a component catalogue XML, either importers or add-ins, and produces an XML file that
 * lists the chosen components, each with its install executable path, download URL and formatted
 * install arguments. The constructor runs everything in order: it checks the argument count,
 * parses the options, which sets the namespace and element name, loads the optional banner image,
 * reads the catalogue, sorts it by name and then takes either the interactive path or the silent
 * path. In the interactive path, one Importer row is shown per component, and OkButton_Click
 * writes the output from the ticked rows. In the silent path, the file is written straight away
 * from the -select choice. IsDataReady stays true only when the window is left open for the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Xml.Linq;
using System.Threading;
using System.Globalization;
namespace ImporterInstaller
{
    /// <summary>
    /// Interaction logic for ImpInstaller.xaml
    /// </summary>
    public partial class ImpInstaller : Window
    {
        /// <summary>
        /// How the initial choice is made from the -select value: "default" gives DefaultSet, "all"
        /// gives All, and an existing readable file path gives FromFileSet.
        /// </summary>
        public enum ImporterToInstall { DefaultSet = 0, All = 1, FromFileSet = 2 };
        
        /// <summary>
        /// Set by -v. It turns on diagnostic message boxes while reading the catalogue and building
        /// the UI.
        /// </summary>
        protected bool m_verbose = false;
        /// <summary>
        /// Raw -context value, substituted as {0} in every install argument string. The constructor
        /// also maps it to the display name used in the window title.
        /// </summary>
        string m_ApplicationContext = "0";
        string m_ApplicationNameContext = "Centro";
        /// <summary>
        /// The -path value with trailing backslashes removed, substituted as {1} in every install
        /// argument string.
        /// </summary>
        string m_ApplicationFolder;
        /// <summary>
        /// Cleared together with m_showthisAppUI when -ui or -appuistatus is "hide". Silent mode in
        /// the constructor requires it to be false.
        /// </summary>
        bool m_importerInstallshowUI = true;
        bool m_showthisAppUI = true;
        /// <summary>
        /// Guard for the "install all" handlers. While it is false, checking or unchecking the
        /// master box does not cascade to every row. ImporterSelected and ImporterUnselected lower
        /// it only around their own change to the master box.
        /// </summary>
        bool m_uncheckonUserEvent = true;
        /// <summary>
        /// Output path from -out or -outxmlname. Both output methods save their result to this
        /// path.
        /// </summary>
        string m_outXMLFileName;
        string m_inputXML;
        /// <summary>
        /// Element name of one component, either "importer" or "addin". Adding "s" gives the
        /// expected root element name. It also names the banner image and appears in the title.
        /// </summary>
        string m_inputComponentXMLNodeName = "importer";
        /// <summary>
        /// Chosen from -type during parsing. Every element that is read or written is qualified
        /// with this namespace.
        /// </summary>
        XNamespace m_componentInfoNS;
        readonly string m_importerdNS = "http://www.pellenix.com/namespaces/importers";
        readonly string m_pluginNS = "http://www.pellenix.com/namespaces/addins";
        /// <summary>
        /// Valid components from the catalogue, sorted by name in the constructor. It is the source
        /// for both the UI rows and the silent output.
        /// </summary>
        List<ComponentInfo> m_componentsInfo = new List<ComponentInfo>();
        ImporterToInstall m_installSet;
        string m_installFileSet = string.Empty;
        /// <summary>
        /// Clsids listed in the selection file. Only the keys are used.
        /// </summary>
        Dictionary<Guid, bool> m_installSetFromFile = new Dictionary<Guid, bool>();
        /// <summary>
        /// Each failure path sets IsDataReady to false, calls Close and returns, so the window must
        /// not be shown when IsDataReady is false.
        /// </summary>
        public ImpInstaller()
        {
            InitializeComponent();
            string directory = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string[] arguments = Environment.GetCommandLineArgs();

            // GetCommandLineArgs includes the executable path at index 0. This check therefore
            // needs at least eight more tokens, for example the four option/value pairs -context,
            // -path, -in and -out.
            if (arguments.Length < 9)
            {
                string messageBoxText =
                    String.Format("Pellenix installation was not called with correct set of arguments: {0}Application will close.", Environment.NewLine);
                MessageBox.Show(messageBoxText, "Pellenix Installation", MessageBoxButton.OK, MessageBoxImage.Error);
                IsDataReady = false;
                this.Close();
                return;
            }
            // ParseCommandLineOptions shows its own message only for a missing or unreadable input
            // file. A missing context, path or output returns false with no message.
            if (!ParseCommandLineOptions(arguments))
            {
                IsDataReady = false;
                this.Close();
                return;
            }
            // The banner is "importer.jpg" or "addin.jpg" next to the executing assembly. It is
            // shown only when that file exists.
            string jpgName = m_inputComponentXMLNodeName + ".jpg";
            string imagePath = System.IO.Path.Combine(directory, jpgName);
            if (File.Exists(imagePath))
            {
                Uri uri = new Uri(imagePath, UriKind.Absolute);
                m_Image.Source = new BitmapImage(uri);
            }
            //first open and gather information
            if (m_inputXML == null)
            {
                IsDataReady = false;
                this.Close();
                return;
            }
            // This must run after parsing, because ReadInput relies on the namespace and element
            // name set there. A catalogue whose root element does not match still returns true,
            // with zero components.
            IsDataReady = ReadInput(m_inputXML);
            if (IsDataReady==false)
            {
                MessageBox.Show(String.Format(
                    "Pellenix {0} installation data is not correct: {1}Application will close.", m_inputComponentXMLNodeName, Environment.NewLine),
                    "Pellenix Installation", MessageBoxButton.OK, MessageBoxImage.Error);
                IsDataReady = false;
                this.Close();
                return;
            }
            if (m_verbose)
            {
                MessageBox.Show(String.Format("Read {0} components",m_componentsInfo.Count));
            }
            // Uses culture-sensitive string comparison. The order fixes both the row order in the
            // UI and the sequence numbers in silent output.
            m_componentsInfo.Sort((a, b) => a.Name.CompareTo(b.Name));
            // Only "0" and "1" have their own application names, and any other context gets the
            // generic name. The raw context, not this name, goes into the install arguments.
            switch (m_ApplicationContext)
            {
                case "0":
                    m_ApplicationNameContext = "Centro";
                    break;
                case "1":
                    m_ApplicationNameContext = "SpinFire";
                    break;
                default:
                    m_ApplicationNameContext = "Pellenix";
                    break;
            }
            if (m_showthisAppUI)
            {
                InitializeUI();
                this.Title = String.Format("Pellenix {0} installation for {1}",m_inputComponentXMLNodeName,m_ApplicationNameContext);
            }
            else
            {
                if (m_importerInstallshowUI || arguments.Length < 6)
                {
                    string messageBoxText =
                        String.Format("Pellenix installation was not called with correct set of arguments for silent mode: {0}Application will close.", Environment.NewLine);
                    MessageBox.Show(messageBoxText, "Pellenix Installation", MessageBoxButton.OK, MessageBoxImage.Error);
                    IsDataReady = false;
                    this.Close();
                    return;
                }
                // Writes the output for the components chosen by -select without creating any
                // rows.
                InstallImporterWithoutUI();
                // The output is written and the window is closed, so it must never be shown.
                IsDataReady = false;
                Close();
            }
        }
        /// <summary>
        /// Walks the tokens left to right and lowercases each option name. A later occurrence of an
        /// option overrides an earlier one, and unknown tokens, including the executable path at
        /// index 0, are skipped one at a time. The pairs -in/-inputxml, -type/-installstype,
        /// -ui/-appuistatus, -out/-outxmlname and -select/-importerinstallstatus are aliases. For
        /// example, "app.exe -context 1 -path C:\App\ -in list.xml -out out.xml" yields context
        /// "1", folder "C:\App", input "list.xml" and output "out.xml".
        /// </summary>
        bool ParseCommandLineOptions(string[] arguments)
        {
            string select = "default";
            int index = 0;
            string context = null;
            string applicationFolder = null;
            string inputPath = null;
            string componentType = "importer";
            while (index < arguments.Length)
            {
                string inOption = arguments[index].ToLower();
                // An option given as the last token has no value and is ignored.
                if (inOption != "-v" && index == arguments.Length - 1)
                {
                    break;
                }
                if (inOption == "-v")
                {
                    m_verbose = true;
                    index++;
                }
                else if (inOption == "-in")
                {
                    index++;
                    inputPath = arguments[index];
                    index++;
                }
                else if (inOption == "-inputxml")
                {
                    index++;
                    inputPath = arguments[index];
                    index++;
                }
                else if (inOption == "-type")
                {
                    index++;
                    componentType = arguments[index];//importer or plugin
                    index++;
                }
                else if (inOption == "-installstype")
                {
                    index++;
                    componentType = arguments[index];//importer or plugin
                    index++;
                }
                else if (inOption == "-namespace")
                {
                    // The namespace value is skipped.
                    index += 2;
                }
                else if (inOption == "-context")
                {
                    index++;
                    context = arguments[index];
                    index++;
                }
                else if (inOption == "-path")
                {
                    index++;
                    applicationFolder = arguments[index];
                    index++;
                }
                else if (inOption == "-ui")
                {
                    index++;
                    string ui = arguments[index];
                    index++;
                    // The comparison ignores case, so "Show" or "HIDE" is accepted. Any other
                    // value leaves both flags unchanged.
                    if (String.Compare(ui, "show", true) == 0)
                    {
                        m_showthisAppUI = true;
                    }
                    else if (String.Compare(ui, "hide", true) == 0)
                    {
                        m_showthisAppUI = false;
                        m_importerInstallshowUI = false;
                    }
                }
                else if (inOption.Equals("-appuistatus"))
                {
                    index++;
                    string show = arguments[index];
                    index++;
                    if (String.Compare(show, "show", true) == 0)
                    {
                        m_showthisAppUI = true;
                    }
                    else if (String.Compare(show, "hide", true) == 0)
                    {
                        m_showthisAppUI = false;
                        m_importerInstallshowUI = false;
                    }
                }
                else if (inOption == "-out")
                {
                    index++;
                    m_outXMLFileName = arguments[index];
                    index++;
                }
                    else if (inOption.Equals("-outxmlname"))
                {
                    index++;
                    m_outXMLFileName = arguments[index];
                    index++;
                }
                else if (inOption == "-select")
                {
                    index++;
                    // The value is lowercased, so a selection file path is checked with
                    // File.Exists in lowercase.
                    select = arguments[index].ToLower();
                    index++;
                }
                else if (inOption.Equals("-importerinstallstatus"))
                {
                    index++;
                    select = arguments[index].ToLower();
                    index++;
                }
                else
                {
                    index++;
                }
            }
            // The type value is compared case-sensitively. Only "plugin" selects the add-in
            // namespace, and anything else, including "Plugin", falls back to importer. This
            // switch must come before the -select switch, because ReadDefaultSetToInstall reads
            // with the namespace chosen here.
            switch (componentType)
            {
                case "importer":
                    m_componentInfoNS = m_importerdNS;
                    m_inputComponentXMLNodeName = "importer";
                    break;
                case "plugin":
                    m_componentInfoNS = m_pluginNS;
                    m_inputComponentXMLNodeName = "addin";
                    break;
                default:
                    m_componentInfoNS = m_importerdNS;
                    m_inputComponentXMLNodeName = "importer";
                    break;
            }
            // The -select value may be "default", "all" or a path to a selection file. A path that
            // does not exist, or a file that cannot be read, falls back to the default set.
            switch (select)
            {
                case "default":
                    m_installSet = ImporterToInstall.DefaultSet;
                    break;
                case "all":
                    m_installSet = ImporterToInstall.All;
                    break;
                default:
                    if (File.Exists(select))
                    {
                        m_installSet = ImporterToInstall.FromFileSet;
                        m_installFileSet = select;//inputed as a file
                        if (!ReadDefaultSetToInstall(m_installFileSet))
                        {
                            m_installSet = ImporterToInstall.DefaultSet;
                        }
                    }
                    else
                    {
                        m_installSet = ImporterToInstall.DefaultSet;
                    }
                    break;
            }
            // Context, application folder and output file are mandatory. The selection has already
            // been processed at this point, so a selection file is read even when this check fails.
            if (context == null || applicationFolder == null || m_outXMLFileName == null)
            {
                return false;
            }
            this.m_ApplicationContext = context;
            this.m_ApplicationFolder = applicationFolder;
            // Removes every trailing backslash, so "C:\App\\" becomes "C:\App" and a value made
            // only of backslashes becomes empty. The folder substituted as {1} therefore never
            // ends with a separator.
            while (this.m_ApplicationFolder.Length > 0 && this.m_ApplicationFolder.EndsWith("\\"))
            {
                this.m_ApplicationFolder = this.m_ApplicationFolder.Remove(this.m_ApplicationFolder.Length - 1, 1);
            }
            if (inputPath == null)
            {
                MessageBox.Show(String.Format(
                    "Missing -input argument{0}The application cannot continue.", Environment.NewLine),
                    "Installation Error", MessageBoxButton.OK, MessageBoxImage.Error);
                IsDataReady = false;
                return false;
            }
            // With a single argument, Path.Combine returns the path unchanged. A relative path is
            // resolved against the current directory by File.Exists and later by XDocument.Load.
            m_inputXML = System.IO.Path.Combine(inputPath);
            if(!File.Exists(m_inputXML))
            {
                MessageBox.Show(String.Format(
                    "Unable to retrieve installation information file: [{1}]{0}Application will close.", Environment.NewLine, m_inputXML),
                    "Installation Error", MessageBoxButton.OK, MessageBoxImage.Error);
                IsDataReady = false;
                return false;
            }
            // Keeps m_importerInstallshowUI false whenever this window's UI is hidden, which the
            // silent branch of the constructor requires.
            if (!m_showthisAppUI)
            {
               m_importerInstallshowUI = false;
            }
            return true;
        }

        /// <summary>
        /// Expects the same layout as the catalogue: a plural root element in the component
        /// namespace, with the components as descendants. The Clsid of each valid component is
        /// recorded. It returns false only when an exception occurs, and the caller then falls back
        /// to DefaultSet, so entries added before the failure are ignored. A file with a
        /// non-matching root adds nothing yet returns true, which leaves FromFileSet with an empty
        /// set.
        /// </summary>
        private bool ReadDefaultSetToInstall(string installFileSetPath)
        {
            string componentPluralName = m_inputComponentXMLNodeName + "s";
            try
            {
                XDocument xDoc = XDocument.Load(installFileSetPath);
                XElement topElement = xDoc.Element(m_componentInfoNS + componentPluralName);
                if (topElement != null)
                {
                    // Descendants rather than direct children, so a component element is found at
                    // any depth, but only when the root element matched.
                    foreach (XElement xComponent in xDoc.Descendants(m_componentInfoNS + m_inputComponentXMLNodeName))
                    {
                        ComponentInfo ci = null;
                        switch (m_inputComponentXMLNodeName)
                        {
                            case "importer":
                                ci = new ImporterInfo(xComponent, m_componentInfoNS, m_verbose);
                                break;
                            case "addin":
                                ci = new PluginInfo(xComponent, m_componentInfoNS, m_verbose);
                                break;
                        }
                        if (ci.IsValid)
                        {
                            // A repeated Clsid is kept once.
                            m_installSetFromFile[ci.Clsid] = true;
                        }
                    }
                }

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Switches the thread culture to en-US while loading and building the component objects,
        /// so culture-sensitive conversions in that work use en-US rules. The finally block
        /// restores the caller's culture, even after an exception. Any exception makes the method
        /// return false. Components that fail IsValid are dropped silently. The list is appended
        /// to, not cleared.
        /// </summary>
        bool ReadInput(string importerInfoPath)
		{
			CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
			try
			{
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
				string componentPluralName = this.m_inputComponentXMLNodeName + "s";
				XDocument xDoc = XDocument.Load(importerInfoPath);
				XElement topElement = xDoc.Element(this.m_componentInfoNS + componentPluralName);
                if (m_verbose)
                {
                    MessageBox.Show(importerInfoPath, "Reading Input file");
                }
				if (topElement != null)
				{
					foreach (XElement xComponent in xDoc.Descendants((this.m_componentInfoNS + this.m_inputComponentXMLNodeName)))
					{
                        ComponentInfo ci = null;
                        switch (m_inputComponentXMLNodeName)
                        {
                            case "importer":
                                if (m_verbose)
                                {
                                    MessageBox.Show(xComponent.ToString(), "Reading Importer Info");
                                }
                                ci = new ImporterInfo(xComponent, m_componentInfoNS, m_verbose);
                                break;
                            case "addin":
                                if (m_verbose)
                                {
                                    MessageBox.Show(xComponent.ToString(), "Reading Plugin Info");
                                }
                                ci = new PluginInfo(xComponent, m_componentInfoNS, m_verbose);
                                break;
                        }
                        if (ci != null && ci.IsValid)
                        {
                            this.m_componentsInfo.Add(ci);
                        }
					}
				}
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = currentCulture;
			}
			return true;
		}
        /// <summary>
        /// Whether -select chooses a component: DefaultSet uses the component's own flag, All
        /// chooses every one, and FromFileSet those whose Clsid appeared in the selection file.
        /// </summary>
        bool IsInInstallSet(ComponentInfo ci)
        {
            bool installCK = false;
            // m_installSet is fixed once parsing is done. In the UI this result only sets each
            // row's initial checkbox, while in silent mode it is the final choice.
            switch (m_installSet)
            {
                case ImporterToInstall.DefaultSet:
                    installCK = ci.InstallCheck;
                    break;
                case ImporterToInstall.All:
                    installCK = true;
                    break;
                case ImporterToInstall.FromFileSet:
                    installCK = m_installSetFromFile.ContainsKey(ci.Clsid);
                    break;
            }
            return installCK;
        }
        /// <summary>
        /// Adds one row per component in sorted order and sets each checkbox from IsInInstallSet.
        /// The master box is ticked only for the All set. It always returns true.
        /// </summary>
        bool InitializeUI()
        {
            if(m_verbose)
            {
                MessageBox.Show(String.Format("Initializing UI with {0} components to show",m_componentsInfo.Count));
            }
            foreach (ComponentInfo ci in m_componentsInfo)
            {
                Importer importer = new Importer(ci,this);
                if (importer != null)
                {
                    bool installCK = IsInInstallSet(ci);
                    m_importerContainer.Children.Add(importer);
                    importer.SetCheckBoxStatus(installCK);
                }
            }
            if (m_installSet == ImporterToInstall.All)
            {
                this.m_installAllBox.IsChecked = true;
            }
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            this.Activate();
            return true;
        }
        /// <summary>
        /// Makes two passes over the rows. The first counts the ticked rows, and the second writes
        /// one element per ticked row, so each component gets its 1-based position and the total.
        /// For example, with rows A, B and C where A and C are ticked, howMany is 2 and A and C get
        /// seqNo 1 and 2. The name, version and URL come from the row, not from the catalogue
        /// entry.
        /// </summary>
        bool InstallImporter()
        {
            int howMany = 0;
            foreach (Importer i in m_importerContainer.Children)
            {
                if (i.GetCheckBoxStatus())
                    howMany++;
            }
            int seqNo = 0;
            string componentPluralName = m_inputComponentXMLNodeName + "s";
            // The xmlns:ai declaration makes the saved elements use the "ai" prefix for the
            // component namespace. The root is written even when no row is ticked, leaving a file
            // with no component elements.
            XElement t = new XElement(m_componentInfoNS + componentPluralName,
                new XAttribute(XNamespace.Xmlns + "ai", m_componentInfoNS));
            foreach (Importer i in m_importerContainer.Children)
            {
                if (i.GetCheckBoxStatus())
                {
                    seqNo++;
                    XElement e = new XElement(m_componentInfoNS + m_inputComponentXMLNodeName);
                    e.SetAttributeValue("name", i.GetImporterName());
                    e.SetAttributeValue("build", i.GetSelectedVersion());
                    XElement elM = new XElement(m_componentInfoNS + "filepath");
                    elM.SetValue(i.Info.InstallExe);
                    e.Add(elM);
                    XElement elU =  new XElement(m_componentInfoNS + "url");
                    elU.SetValue(i.GetImporterDownloadURL());
                    e.Add(elU);
                    // The template placeholders are {0} context, {1} folder, {2} sequence number
                    // and {3} total. For example, "-c {0} -p \"{1}\" -n {2}/{3}" with context "1",
                    // folder "C:\App" and the second of two gives "-c 1 -p \"C:\App\" -n 2/2". A
                    // placeholder above {3} makes String.Format throw a FormatException, which
                    // this method does not catch.
                    string installParm = String.Format(i.InsallParams,
                        m_ApplicationContext, m_ApplicationFolder, seqNo.ToString(), howMany.ToString());
                    XElement elA = new XElement(m_componentInfoNS + "arguments");
                    elA.SetValue(installParm);
                    e.Add(elA);
                    t.Add(e);
                    ProcessStartInfo psi = new ProcessStartInfo();
                    psi.CreateNoWindow = false;
                    psi.UseShellExecute = true;
                    psi.FileName = i.GetSelectedInstallName();
                }
            }
            // XElement.Save replaces any existing file at this path.
            t.Save(m_outXMLFileName);
            return true;

        }
        /// <summary>
        /// Produces the same output layout as InstallImporter but takes every value from the
        /// catalogue entry: Build rather than a selected version, InstallDownloadUrl, and
        /// InstallParameters as the template.
        /// </summary>
        bool InstallImporterWithoutUI()
        {
            // As in the UI path, the total is the number of components chosen.
            int howMany = m_componentsInfo.Count(IsInInstallSet);
            int seqNo = 0;
            string componentPluralName = m_inputComponentXMLNodeName + "s";
            XElement t = new XElement(m_componentInfoNS + componentPluralName,
                new XAttribute(XNamespace.Xmlns + "ai", m_componentInfoNS));
            foreach (ComponentInfo ci in m_componentsInfo)
            {
                if (IsInInstallSet(ci))
                {
                    seqNo++;
                    XElement e = new XElement(m_componentInfoNS + m_inputComponentXMLNodeName);
                    e.SetAttributeValue("name", ci.Name);
                    e.SetAttributeValue("build", ci.Build);
                    XElement elM = new XElement(m_componentInfoNS + "filepath");
                    elM.SetValue(ci.InstallExe);
                    e.Add(elM);
                    XElement elU = new XElement(m_componentInfoNS + "url");
                    elU.SetValue(ci.InstallDownloadUrl);
                    e.Add(elU);
                    // Same placeholders as in the UI path: {0} context, {1} folder, {2} sequence
                    // number, {3} the number chosen.
                    string installParm = String.Format(ci.InstallParameters,
                        m_ApplicationContext, m_ApplicationFolder, seqNo, howMany);
                    XElement elA = new XElement(m_componentInfoNS + "arguments");
                    elA.SetValue(installParm);
                    e.Add(elA);
                    t.Add(e);
                }
            }
            t.Save(m_outXMLFileName);
            return true;

        }
        #region UI
        /// <summary>
        /// Ticking the master box ticks every row, unless ImporterSelected made the change with the
        /// guard lowered, in which case the rows are already all ticked.
        /// </summary>
        private void installAllBox_Checked(object sender, RoutedEventArgs e)
        {
            if (m_uncheckonUserEvent)
            {
                foreach (Importer i in m_importerContainer.Children)
                {
                    i.SetCheckBoxStatus(true);
                }
            }
            e.Handled = true;
        }
        /// <summary>
        /// Unticking the master box unticks every row. When ImporterUnselected clears it with the
        /// guard lowered, the loop is skipped, so unticking one row leaves the others as they are.
        /// </summary>
        private void m_installAllBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (m_uncheckonUserEvent)
            {
                foreach (Importer i in m_importerContainer.Children)
                {
                    i.SetCheckBoxStatus(false);
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// Clears the master box without touching the rows. The guard is lowered so that
        /// m_installAllBox_Unchecked skips its loop, and then it is raised again.
        /// </summary>
        internal  void ImporterUnselected(object sender, RoutedEventArgs e)
        {
            m_uncheckonUserEvent = false;
            m_installAllBox.IsChecked = false;
            m_uncheckonUserEvent = true;
            e.Handled = true;
        }
        /// <summary>
        /// Ticks the master box only when every row is ticked, since the loop stops at the first
        /// unticked row. With no rows, selected stays false and the master box is left unchanged.
        /// </summary>
        internal void ImporterSelected()
        {

            bool selected = false;
            foreach (Importer i in m_importerContainer.Children)
            {
                selected = i.GetCheckBoxStatus();
                if (!selected)
                {
                    break;
                }
            }
            if (selected)
            {
                m_uncheckonUserEvent = false;
                m_installAllBox.IsChecked = true;
                m_uncheckonUserEvent = true;
            }
        }
        /// <summary>
        /// Clears the master box and every row, leaving nothing chosen.
        /// </summary>
        private void m_resetSelections_Click(object sender, RoutedEventArgs e)
        {
            this.m_installAllBox.IsChecked = false;
            foreach (Importer i in m_importerContainer.Children)
            {
                i.SetCheckBoxStatus(false);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Clears the master box first, then calls SetCheckBoxDefault on every row.
        /// </summary>
        private void m_installDefaultBox_Click(object sender, RoutedEventArgs e)
        {
            this.m_installAllBox.IsChecked = false;
            foreach (Importer i in m_importerContainer.Children)
            {
                i.SetCheckBoxDefault();
            }
            e.Handled = true;
        }

        /// <summary>
        /// In UI mode, this is the only place the output file is written. Closing the window any
        /// other way writes nothing.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            InstallImporter();
            e.Handled = true;
            Close();
        }
        #endregion //UI
        #region Accessors
        /// <summary>
        /// Returns the element name, "importer" or "addin", not the raw -type value, so "plugin"
        /// reports as "addin".
        /// </summary>
        public string InstallType
        {
            get 
            {
                return m_inputComponentXMLNodeName;
            }
        }
        /// <summary>
        /// True only when the constructor reached the interactive path with valid data. Every early
        /// exit and every completed silent run leaves it false.
        /// </summary>
        public bool IsDataReady { set; get; }
        #endregion //Accessors
    }
}
