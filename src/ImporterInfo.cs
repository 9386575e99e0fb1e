/*
 * Adds the importer-specific name attribute on top of the shared parsing, which must succeed
 * first. A missing displayName is only a warning: LastError is set, NiceName falls back to the
 * name and parsing still succeeds. A missing name fails the whole component.
 */
namespace ImporterInstaller
{
    using System.Windows;
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// Derrived class to access and validate importers specified in the xml.
    /// </summary>
    public class ImporterInfo : ComponentInfo
    {
        public ImporterInfo(XElement componentXmlNode, XNamespace ns, bool verbose)
            : base(componentXmlNode, ns, verbose)
        {
        }

        protected override bool ParseFromXML(XElement importerNode, bool verbose = false)
        {
            // The base checks come first, so a component with bad shared attributes never reaches
            // the name check.
            if (!base.ParseFromXML(importerNode, verbose))
            {
                return false;
            }

            XAttribute name = importerNode.Attribute("name");
            if (name != null)
            {
                m_name = name.Value;
                // Both spellings are checked, with "displayName" taken before "displayname".
                if (importerNode.Attribute("displayName") != null)
                {
                    m_niceName = importerNode.Attribute("displayName").Value;
                }
                else if (importerNode.Attribute("displayname") != null)
                {
                    m_niceName = importerNode.Attribute("displayname").Value;
                }
                else
                {
                    // LastError keeps this warning even though the method returns true, so a valid
                    // importer can still report a message.
                    m_lastError = string.Format("Warning: missing displayName attribute for {0}", m_name);
                    m_niceName = m_name;
                    if (m_verbose)
                    {
                        MessageBox.Show(m_lastError);
                    }
                }
            }
            else
            {
                m_lastError = "Error: missing name attribute ";
                if (m_verbose)
                {
                    MessageBox.Show(m_lastError);
                }
                return false;
            }

            return true;
        }
    }
}
