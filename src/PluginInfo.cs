/*
 * Reads a plugin's name, friendly name and company from child elements in the document namespace
 * rather than from attributes, after the shared parsing succeeds. The name element is required;
 * the friendly name falls back to the name, and the company stays empty when absent.
 */
namespace ImporterInstaller
{
    using System.Xml.Linq;

    /// <summary>
    /// Derrived class to access and validate plugins specified in the xml.
    /// </summary>
    class PluginInfo : ComponentInfo
    {
        public string Company
        {
            get
            {
                return m_companyName;
            }
        }

        protected string m_companyName = string.Empty;

        public PluginInfo(XElement componentXmlNode, XNamespace ns, bool verbose)
            : base(componentXmlNode, ns, verbose)
        {
        }

        /// <summary>
        /// Handle the differences in the actual xml format.
        /// </summary>
        protected override bool ParseFromXML(XElement pluginNode, bool verbose = false)
        {
            if (!base.ParseFromXML(pluginNode, verbose))
            {
                return false;
            }

            // Read before the name check but only used once a name is found.
            XElement friendlyName = pluginNode.Element(m_ns + "friendlyName");

            XElement pluginName = pluginNode.Element(m_ns + "name");
            if (pluginName == null)
            {
                // Unlike the base checks, this failure only sets LastError and never shows a
                // message box, even when verbose.
                m_lastError = string.Format("Error: missing name attribute.");
                return false;
            }

            m_name = pluginName.Value;
            // With no friendlyName element, NiceName equals Name.
            m_niceName = friendlyName != null ? friendlyName.Value : m_name;

            XElement companyElement = pluginNode.Element(m_ns + "company");
            if (companyElement != null)
            {
                m_companyName = companyElement.Value;
            }

            return true;
        }
    }
}
