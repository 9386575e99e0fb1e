/*
 * Reads one component element from an XML list into read-only properties and records whether it is
 * usable. The constructor copies the element, keeps the namespace for child-element lookups and
 * calls the virtual ParseFromXML, so an override in ImporterInfo or PluginInfo runs during base
 * construction. IsValid becomes true only if that whole chain returns true. Parsing stops at the
 * first missing or unreadable required attribute, stores a message in LastError and, when verbose,
 * also shows it in a message box. Most attributes are accepted under two spellings, tried in a
 * fixed order.
 */
namespace ImporterInstaller
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Xml.Linq;

    /// <summary>
    /// Helper class to access and validate components specified in the xml.
    /// </summary>
    public class ComponentInfo
    {
        public bool IsValid
        {
            get
            {
                return m_isValid;
            }
        }

        public string LastError
        {
            get
            {
                return m_lastError;
            }
        }

        public Guid Clsid
        {
            get
            {
                return m_clsid;
            }
        }

        public float Build
        {
            get
            {
                return m_build;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
        }

        public string NiceName
        {
            get
            {
                return m_niceName;
            }
        }

        public string Description
        {
            get
            {
                return m_description;
            }
        }

        public string InstallParameters
        {
            get
            {
                return m_installParams;
            }
        }

        /// <summary>
        /// Starts as the parsed defaultInstall value; the setter lets callers change the checkbox
        /// default after parsing.
        /// </summary>
        public bool InstallCheck
        {
            get
            {
                return m_defaultInstall;
            }
            set
            {
                m_defaultInstall = value;
            }
        }

        public Uri InstallDownloadUrl
        {
            get
            {
                return m_installUrl;
            }
        }

        public string InstallExe
        {
            get
            {
                return m_installExe;
            }
        }

        protected bool m_verbose;

        /// <summary>
        /// Stays -1 until ParseFromXML reads a valid id attribute.
        /// </summary>
        protected int m_id = -1;

        protected Guid m_clsid = Guid.Empty;

        protected string m_lastError = string.Empty;

        protected string m_name = string.Empty;

        protected string m_niceName = string.Empty;

        protected string m_description = string.Empty;

        protected string m_installParams = string.Empty;

        protected string m_installExe = string.Empty;

        protected float m_build;

        protected bool m_defaultInstall;

        protected Uri m_installUrl;

        protected Uri m_releaseNotesUrl;

        protected bool m_isValid;

        protected XNamespace m_ns = null;

        protected XElement m_componentXmlNode = null;

        /// <summary>
        /// Leaves IsValid false and every field at its initializer value; no XML is read.
        /// </summary>
        public ComponentInfo()
        {
            m_isValid = false;
        }

        public ComponentInfo(XElement componentXmlNode, XNamespace ns, bool verbose)
        {
            // Copying the element keeps a separate tree, so later edits to the caller's document
            // do not reach this component's stored node.
            m_componentXmlNode = new XElement(componentXmlNode);
            m_ns = ns;

            // A derived override called here runs before the derived constructor body, so it may
            // use only fields that have initializers or that it sets itself.
            if (ParseFromXML(m_componentXmlNode, verbose))
            {
                m_isValid = true;
            }
        }

        protected virtual bool ParseFromXML(XElement componentNode, bool verbose = false)
        {
            // Stored so the derived overrides can use the same verbose setting after calling this
            // base method.
            m_verbose = verbose;

            // The first spelling wins: if both "instParams" and "instparams" are present, only
            // "instParams" is read.
            if (componentNode.Attribute("instParams") != null)
            {
                m_installParams = componentNode.Attribute("instParams").Value;
            }
            else if (componentNode.Attribute("instparams") != null)
            {
                m_installParams = componentNode.Attribute("instparams").Value;
            }
            else
            {
                m_lastError = string.Format("Error: missing instparams attribute");
                if (m_verbose)
                {
                    MessageBox.Show(m_lastError);
                }
                m_installParams = string.Empty;
                return false;
            }

            // Without either defaultInstall spelling the value stays "false", so the component
            // starts unchecked.
            string defInstall = "false";
            if (componentNode.Attribute("defaultInstall") != null)
            {
                defInstall = componentNode.Attribute("defaultInstall").Value;
            }
            else if (componentNode.Attribute("defaultinstall") != null)
            {
                defInstall = componentNode.Attribute("defaultinstall").Value;
            }

            if (defInstall != null)
            {
                // Case-insensitive, so "TRUE" or "True" check it, while "yes" or "1" leave
                // m_defaultInstall false.
                if (string.Compare(defInstall, "true", true) == 0)
                {
                    m_defaultInstall = true;
                }
            }

            if (componentNode.Attribute("clsid") != null)
            {
                Guid.TryParse(componentNode.Attribute("clsid").Value, out m_clsid);
            }
            else if (componentNode.Attribute("Clsid") != null)
            {
                Guid.TryParse(componentNode.Attribute("Clsid").Value, out m_clsid);
            }
            else
            {
                m_lastError = string.Format("Error: missing clsid attribute");
                if (m_verbose)
                {
                    MessageBox.Show(m_lastError);
                }
                m_clsid = Guid.Empty;
                return false;
            }

            // Every branch that continues assigns this; with AllowThousands, "1,200.5" parses as
            // 1200.5.
            string buildAsString;

            if (componentNode.Attribute("build") != null)
            {
                buildAsString = componentNode.Attribute("build").Value;
            }
            else if (componentNode.Attribute("Build") != null)
            {
                buildAsString = componentNode.Attribute("Build").Value;
            }
            else
            {
                m_lastError = string.Format("Error: missing build attribute");
                if (m_verbose)
                {
                    MessageBox.Show(m_lastError);
                }
                m_installParams = string.Empty;
                return false;
            }

            // The build is read with the invariant culture, so "12.5" parses to 12.5 on every
            // machine, while text such as "abc" fails here.
            if (!float.TryParse(buildAsString, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_build))
            {
                m_lastError = string.Format("Error: incorrect build format");
                if (m_verbose)
                {
                    MessageBox.Show(m_lastError);
                }
                m_installParams = string.Empty;
                return false;
            }

            // ID required.
            if (componentNode.Attribute("id") != null)
            {
                // Uses the current culture: "12" parses, while "1.5" or an empty value fails.
                if (!int.TryParse(componentNode.Attribute("id").Value, out m_id))
                {
                    m_lastError = string.Format("Error: Invalid ID.");
                    if (m_verbose)
                    {
                        MessageBox.Show(m_lastError);
                    }
                    return false;
                }
            }
            else
            {
                m_lastError = string.Format("Error: missing id attribute.");
                if (m_verbose)
                {
                    MessageBox.Show(m_lastError);
                }
                return false;
            }

            // Parse the description - may not be given.
            XElement description = componentNode.Element(m_ns + "description");
            // The description is a child element in m_ns, not an attribute; an element in another
            // namespace is not found, and the description stays empty.
            if (description != null)
            {
                m_description = description.Value;
            }

            // Parse the download - may not be given.
            XElement downloadurl = componentNode.Element(m_ns + "download");
            if (downloadurl != null)
            {
                // Any exception from the Uri constructor, such as text that is not an absolute
                // URI, leaves m_installUrl null instead of failing the parse.
                try
                {
                    m_installUrl = new Uri(downloadurl.Value);
                }
                catch
                {
                    m_installUrl = null;
                }
            }

            // Also can be null if exception was above.
            if (m_installUrl != null)
            {
                // For a URL whose path is /files/setup.exe, Segments is "/", "files/",
                // "setup.exe", so InstallExe becomes "setup.exe"; a path ending in "/" yields a
                // segment such as "files/".
                m_installExe = m_installUrl.Segments.Last();
            }

            // Reaching here means every required attribute was present and readable; the download
            // and description may still be absent.
            return true;
        }
    }
}
