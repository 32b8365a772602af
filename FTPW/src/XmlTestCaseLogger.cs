/*
 * Records one test run as a new XML document: a TestCase root holding a Configurations element and
 * an Actions element. LogConfigProperty adds Property entries to Configurations. LogProperty,
 * LogMethod, LogZipMethod and LogZipProperty add entries to Actions in call order, each tagged
 * with a class attribute of ItbFTP or ItbZIP. Entries are only ever appended, never looked up or
 * updated, so logging the same name twice yields two elements. Save writes the current state and
 * keeps it in memory, so logging can continue and Save can be called again.
 */
#region Namespaces

using System;
using System.Xml;
using System.Xml.XPath;
using System.Collections ;
using System.Reflection.Emit;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml.Serialization;

#endregion Namespaces

namespace FTPW
{
    public class XmlTestCaseLogger
    {
        /// <summary>
        /// Owns the log tree; the two node fields below are its children and are created once in
        /// the constructor.
        /// </summary>
        private XmlDocument _xmldoc;
        private XmlNode xmlNodeConfiguration;
        private XmlNode xmlNodeActions;

        /// <summary>
        /// Configurations is appended before Actions, so it always comes first under the root no
        /// matter what order the Log methods are called in.
        /// </summary>
        public XmlTestCaseLogger(string name)
        {
            _xmldoc = new XmlDocument();
            // The name is escaped before being placed in markup, so a quote or angle bracket in it
            // cannot end the attribute or the element early.
            _xmldoc.InnerXml = "<TestCase name='" + System.Security.SecurityElement.Escape(name) + "'></TestCase>";
            XmlDeclaration _Declaration = _xmldoc.CreateXmlDeclaration("1.0", "utf-8", string.Empty);
            _xmldoc.InsertBefore(_Declaration, _xmldoc.DocumentElement);

            xmlNodeActions = _xmldoc.CreateElement("Actions");
            xmlNodeConfiguration = _xmldoc.CreateElement("Configurations");

            _xmldoc.DocumentElement.AppendChild(xmlNodeConfiguration);
            _xmldoc.DocumentElement.AppendChild(xmlNodeActions);
        
        }

        /// <summary>
        /// Writes a name/type/value Property into Configurations, with no class attribute, matching
        /// the layout FTPConfig keeps inside Configurations.
        /// </summary>
        public bool LogConfigProperty(string name, string val, string type)
        {
            try
            {
                XmlNode xmlNodetemp = _xmldoc.CreateElement(string.Empty, "Property", string.Empty);

                XmlAttribute _NameAttribute = _xmldoc.CreateAttribute("name");
                _NameAttribute.InnerText = name;
                xmlNodetemp.Attributes.Append(_NameAttribute);

                XmlAttribute _TypeAttribute = _xmldoc.CreateAttribute("type");
                _TypeAttribute.InnerText = type;
                xmlNodetemp.Attributes.Append(_TypeAttribute);

                XmlAttribute _ValueAttribute = _xmldoc.CreateAttribute("value");
                _ValueAttribute.InnerText = val;
                xmlNodetemp.Attributes.Append(_ValueAttribute);

                xmlNodeConfiguration.AppendChild(xmlNodetemp);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes an Actions Property tagged with class ItbFTP; the attribute order is name, class,
        /// type, value.
        /// </summary>
        public bool LogProperty(string name, string val, string type)
        {
            try
            {
                XmlNode xmlNodetemp = _xmldoc.CreateElement(string.Empty, "Property", string.Empty);

                XmlAttribute _NameAttribute = _xmldoc.CreateAttribute("name");
                _NameAttribute.InnerText = name;
                xmlNodetemp.Attributes.Append(_NameAttribute);

                XmlAttribute _ClassAttribute = _xmldoc.CreateAttribute("class");
                _ClassAttribute.InnerText = "ItbFTP";
                xmlNodetemp.Attributes.Append(_ClassAttribute);

                XmlAttribute _TypeAttribute = _xmldoc.CreateAttribute("type");
                _TypeAttribute.InnerText = type;
                xmlNodetemp.Attributes.Append(_TypeAttribute);

                XmlAttribute _ValueAttribute = _xmldoc.CreateAttribute("value");
                _ValueAttribute.InnerText = val;
                xmlNodetemp.Attributes.Append(_ValueAttribute);

                xmlNodeActions.AppendChild(xmlNodetemp);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes an Actions Method tagged with class ItbFTP, with one Parameter child for each
        /// MethodArgument in list order. A null list gives a method with no parameters. Items of
        /// any other type are skipped without error.
        /// </summary>
        public bool LogMethod(string name, string returntype, ArrayList arguments)
        {
            try
            {
                XmlNode xmlNodetemp = _xmldoc.CreateElement("Method");

                XmlAttribute _NameAttribute = _xmldoc.CreateAttribute("name");
                _NameAttribute.InnerText = name;
                xmlNodetemp.Attributes.Append(_NameAttribute);

                XmlAttribute _ClassAttribute = _xmldoc.CreateAttribute("class");
                _ClassAttribute.InnerText = "ItbFTP";
                xmlNodetemp.Attributes.Append(_ClassAttribute);

                XmlAttribute _RetAttr = _xmldoc.CreateAttribute("returntype");
                _RetAttr.InnerText = returntype;
                xmlNodetemp.Attributes.Append(_RetAttr);

                if (arguments != null)
                {
                    foreach (object _itemobj in arguments)
                    {
                        if (_itemobj is MethodArgument)
                        {
                            MethodArgument _itemargument = _itemobj as MethodArgument;
                            XmlNode nodeparam = _xmldoc.CreateElement("Parameter");
                            XmlAttribute _TypeAttribute = _xmldoc.CreateAttribute("type");
                            _TypeAttribute.InnerText = _itemargument.Type;
                            nodeparam.Attributes.Append(_TypeAttribute);

                            XmlAttribute _ValueAttribute = _xmldoc.CreateAttribute("value");
                            _ValueAttribute.InnerText = _itemargument.Value;
                            nodeparam.Attributes.Append(_ValueAttribute);

                            xmlNodetemp.AppendChild(nodeparam);
                        }
                    }
                }

                // The Method node is attached only after all its parameters are built, so an
                // exception part way through leaves Actions unchanged.
                xmlNodeActions.AppendChild(xmlNodetemp);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Identical to LogMethod except that the class attribute is ItbZIP.
        /// </summary>
        public bool LogZipMethod(string name, string returntype, ArrayList arguments)
        {
            try
            {
                XmlNode xmlNodetemp = _xmldoc.CreateElement("Method");

                XmlAttribute _NameAttribute = _xmldoc.CreateAttribute("name");
                _NameAttribute.InnerText = name;
                xmlNodetemp.Attributes.Append(_NameAttribute);

                XmlAttribute _ClassAttribute = _xmldoc.CreateAttribute("class");
                _ClassAttribute.InnerText = "ItbZIP";
                xmlNodetemp.Attributes.Append(_ClassAttribute);

                XmlAttribute _RetAttr = _xmldoc.CreateAttribute("returntype");
                _RetAttr.InnerText = returntype;
                xmlNodetemp.Attributes.Append(_RetAttr);

                if (arguments != null)
                {
                    foreach (object _itemobj in arguments)
                    {
                        if (_itemobj is MethodArgument)
                        {
                            MethodArgument _itemargument = _itemobj as MethodArgument;
                            XmlNode nodeparam = _xmldoc.CreateElement("Parameter");
                            XmlAttribute _TypeAttribute = _xmldoc.CreateAttribute("type");
                            _TypeAttribute.InnerText = _itemargument.Type;
                            nodeparam.Attributes.Append(_TypeAttribute);

                            XmlAttribute _ValueAttribute = _xmldoc.CreateAttribute("value");
                            _ValueAttribute.InnerText = _itemargument.Value;
                            nodeparam.Attributes.Append(_ValueAttribute);

                            xmlNodetemp.AppendChild(nodeparam);
                        }
                    }
                }

                xmlNodeActions.AppendChild(xmlNodetemp);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Identical to LogProperty except that the class attribute is ItbZIP.
        /// </summary>
        public bool LogZipProperty(string name, string val, string type)
        {
            try
            {
                XmlNode xmlNodetemp = _xmldoc.CreateElement(string.Empty, "Property", string.Empty);

                XmlAttribute _NameAttribute = _xmldoc.CreateAttribute("name");
                _NameAttribute.InnerText = name;
                xmlNodetemp.Attributes.Append(_NameAttribute);

                XmlAttribute _ClassAttribute = _xmldoc.CreateAttribute("class");
                _ClassAttribute.InnerText = "ItbZIP";
                xmlNodetemp.Attributes.Append(_ClassAttribute);

                XmlAttribute _TypeAttribute = _xmldoc.CreateAttribute("type");
                _TypeAttribute.InnerText = type;
                xmlNodetemp.Attributes.Append(_TypeAttribute);

                XmlAttribute _ValueAttribute = _xmldoc.CreateAttribute("value");
                _ValueAttribute.InnerText = val;
                xmlNodetemp.Attributes.Append(_ValueAttribute);

                xmlNodeActions.AppendChild(xmlNodetemp);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Saves to the given file and returns false on any error instead of throwing; the
        /// in-memory log is kept either way.
        /// </summary>
        public bool Save(string file)
        {
            try
            {
                _xmldoc.Save(file);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Holds one argument for LogMethod and LogZipMethod, whose Type and Value become the type and
    /// value attributes of a Parameter element.
    /// </summary>
    public class MethodArgument
    {
        private string _type;
        private string _value;

        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        public MethodArgument(string type, string val)
        {
            _type = type;
            _value = val;
        }
    }
}
