/*
 * Keeps one XmlDocument of test-case settings in memory. Its root is TestCases, which holds
 * TestCase elements (each with a name attribute and a Configurations child of Property elements)
 * and one Common element of shared Property elements. Load or CreateNewDocument fill the document.
 * SelectConfig, CreateConfig or CreateNewDocument choose the Configurations node that SetProperty
 * and GetPropertyValue act on, and Load() or CreateGeneralConfig choose the Common node. Every
 * public method catches its own exceptions and reports failure as false or an empty string, so
 * calling a property method before a node is chosen fails quietly instead of throwing. SaveConfig
 * writes the whole tree back.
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
    public class FTPConfig
    {
        /// <summary>
        /// The single document that every query and edit works on; it is replaced in place by Load
        /// rather than re-created.
        /// </summary>
        private XmlDocument _xmlDoc ; 
        /// <summary>
        /// The Common element used by the common-property methods; null until Load() or
        /// CreateGeneralConfig sets it.
        /// </summary>
        private XmlNode _CommonNode ;
        /// <summary>
        /// The Configurations element of the chosen TestCase; null after loading until a config is
        /// selected or created.
        /// </summary>
        private XmlNode _CurrentConfigNode;

        public FTPConfig()
        {
            _xmlDoc = new XmlDocument();
        }

        /// <summary>
        /// Builds an XPath 1.0 string literal, which has no escape character, so the quote style is
        /// chosen to fit the value: O'Brien becomes "O'Brien", and a'b"c becomes
        /// concat('a',"'",'b"c'). This keeps names with quotes from breaking the queries that use
        /// it.
        /// </summary>
        private static string XPathLiteral(string value)
        {
            if (value == null)
            {
                // A null value becomes the empty literal, so it matches only a name attribute that
                // is empty.
                return "''" ;
            }
            if (value.IndexOf('\'') < 0)
            {
                return "'" + value + "'" ;
            }
            if (value.IndexOf('"') < 0)
            {
                return "\"" + value + "\"" ;
            }
            return "concat('" + value.Replace("'", "',\"'\",'") + "')" ;
        }

        /// <summary>
        /// Loading replaces the document, so the Common and selected Configurations nodes of the
        /// previous one are dropped; a config must be selected again.
        /// </summary>
        public bool Load(string DocumentPath)
        {
            try
            {
                // Clearing first means that even a failed load leaves no node selected.
                _CommonNode = _CurrentConfigNode = null ;
                _xmlDoc.Load(DocumentPath) ;
                return true ;
            }
            catch
            {
                return false ;
            }
        }

        /// <summary>
        /// Loads Config.xml from the current working directory, dropping the previous selection, and
        /// then makes sure a Common node exists. It must run before the common-property methods,
        /// which use _CommonNode.
        /// </summary>
        public bool Load()
        {
            try
            {
                _CommonNode = _CurrentConfigNode = null ;
                // The path is joined with a backslash, so the file is looked up in the working
                // directory at the moment of the call.
                _xmlDoc.Load(Environment.CurrentDirectory + "\\Config.xml");
                // The return value is ignored: CreateGeneralConfig returns false when Common
                // already exists, yet Load still succeeds.
                CreateGeneralConfig();
                return true ;
            }
            catch
            {
                return false ;
            }
        }

        /// <summary>
        /// Returns true only when a TestCase with this exact name has a Configurations child. When
        /// no such child exists, the previous selection is lost because the field is set to null.
        /// When nothing is loaded, DocumentElement is null, the exception is caught and the old
        /// selection is kept.
        /// </summary>
        public bool SelectConfig(string ConfigName)
        {
            try
            {
                _CurrentConfigNode = _xmlDoc.DocumentElement.SelectSingleNode("/TestCases/TestCase[@name=" + XPathLiteral(ConfigName) + "]/Configurations");
                if (_CurrentConfigNode != null)
                {
                    return true;
                }

                return false ;
            }
            catch
            {
                return false ;
            }

        }

        /// <summary>
        /// Adds or updates a Property under Common. An existing Property with this name is reused
        /// and its name, type and value attributes are overwritten, so there are no duplicates.
        /// Only the first match is touched if the file already holds several. It returns false when
        /// Common has not been set up.
        /// </summary>
        public bool SetCommonProperty(string name, string val, string type)
        {
            try
            {
                XmlNode xmlNodetemp ;
                if (_CommonNode.SelectSingleNode("Property[@name=" + XPathLiteral(name) + "]") == null)
                {
                    xmlNodetemp = _xmlDoc.CreateElement(string.Empty, "Property", string.Empty);
                }
                else
                {
                    xmlNodetemp = _CommonNode.SelectSingleNode("Property[@name=" + XPathLiteral(name) + "]");
                }
                
                XmlAttribute _NameAttribute ;
                if (xmlNodetemp.Attributes["name"] == null)
                {
                    _NameAttribute = _xmlDoc.CreateAttribute("name");
                }
                else
                {
                    _NameAttribute = xmlNodetemp.Attributes["name"];
                }
                _NameAttribute.InnerText = name;
                xmlNodetemp.Attributes.Append(_NameAttribute);

                XmlAttribute _TypeAttribute ;
                if (xmlNodetemp.Attributes["type"] == null)
                {
                    _TypeAttribute = _xmlDoc.CreateAttribute("type");
                }
                else
                {
                    _TypeAttribute = xmlNodetemp.Attributes["type"];
                }
                _TypeAttribute.InnerText = type;
                xmlNodetemp.Attributes.Append(_TypeAttribute);

                XmlAttribute _ValueAttribute ;
                if (xmlNodetemp.Attributes["value"] == null)
                {
                    _ValueAttribute = _xmlDoc.CreateAttribute("value");
                }
                else
                {
                    _ValueAttribute = xmlNodetemp.Attributes["value"];
                }
                _ValueAttribute.InnerText = val;
                xmlNodetemp.Attributes.Append(_ValueAttribute);

                // For a reused node this moves it to the end of Common's children, because
                // AppendChild takes a node out of its current position first. For a new node it
                // adds it at the end.
                _CommonNode.AppendChild(xmlNodetemp);

                return true;
            }
            catch
            {
                return false ;
            }        
        }

        /// <summary>
        /// Returns the named attribute of the first matching common Property. A missing property, a
        /// missing attribute and any error all return an empty string, so callers cannot tell these
        /// apart from a stored empty value.
        /// </summary>
        public string GetCommonPropertyValue(string property, string attribute)
        {
            try
            {
                XmlNode _PropertyNode = _CommonNode.SelectSingleNode("Property[@name=" + XPathLiteral(property) + "]");
                if (_PropertyNode != null)
                {
                    XmlAttribute _Attribute = _PropertyNode.Attributes[attribute];
                    if (_Attribute != null)
                    {
                        return _Attribute.InnerText;	
                    }				
                }
                return string.Empty;
            }
            catch
            {
                return string.Empty ;
            }
        }

        /// <summary>
        /// Same add-or-update as SetCommonProperty, but applied to the selected Configurations
        /// node. It returns false until a config has been selected or created.
        /// </summary>
        public bool SetProperty(string name, string val, string type)
        {
            try
            {
                XmlNode xmlNodetemp ;
                if (_CurrentConfigNode.SelectSingleNode("Property[@name=" + XPathLiteral(name) + "]") == null)
                {
                    xmlNodetemp = _xmlDoc.CreateElement(string.Empty, "Property", string.Empty);
                }
                else
                {
                    xmlNodetemp = _CurrentConfigNode.SelectSingleNode("Property[@name=" + XPathLiteral(name) + "]");
                }
                
                XmlAttribute _NameAttribute ;
                if (xmlNodetemp.Attributes["name"] == null)
                {
                    _NameAttribute = _xmlDoc.CreateAttribute("name");
                }
                else
                {
                    _NameAttribute = xmlNodetemp.Attributes["name"];
                }
                _NameAttribute.InnerText = name;
                xmlNodetemp.Attributes.Append(_NameAttribute);

                XmlAttribute _TypeAttribute ;
                if (xmlNodetemp.Attributes["type"] == null)
                {
                    _TypeAttribute = _xmlDoc.CreateAttribute("type");
                }
                else
                {
                    _TypeAttribute = xmlNodetemp.Attributes["type"];
                }
                _TypeAttribute.InnerText = type;
                xmlNodetemp.Attributes.Append(_TypeAttribute);

                XmlAttribute _ValueAttribute ;
                if (xmlNodetemp.Attributes["value"] == null)
                {
                    _ValueAttribute = _xmlDoc.CreateAttribute("value");
                }
                else
                {
                    _ValueAttribute = xmlNodetemp.Attributes["value"];
                }
                _ValueAttribute.InnerText = val;
                xmlNodetemp.Attributes.Append(_ValueAttribute);

                // An updated Property moves to the last position among the config's children.
                _CurrentConfigNode.AppendChild(xmlNodetemp);

                return true ;
            }
            catch
            {
                return false ;
            }
        }

        /// <summary>
        /// Looks the property up in the selected config only, not in Common, and returns empty on
        /// any miss or error.
        /// </summary>
        public string GetPropertyValue(string property, string attribute)
        {
            try
            {
                XmlNode _PropertyNode = _CurrentConfigNode.SelectSingleNode("Property[@name=" + XPathLiteral(property) + "]");
                if (_PropertyNode != null)
                {
                    XmlAttribute _Attribute = _PropertyNode.Attributes[attribute];
                    if (_Attribute != null)
                    {
                        return _Attribute.InnerText;	
                    }				
                }
                return string.Empty;
            }
            catch
            {
                return string.Empty ;
            }
        }

        /// <summary>
        /// Creates a TestCase with an empty Configurations child and selects it. If the name
        /// already exists it returns false and leaves the current selection as it was; it does not
        /// select the existing config.
        /// </summary>
        public bool CreateConfig(string name)
        {
            try
            {
                XmlNode _ConfigNode = _xmlDoc.SelectSingleNode("/TestCases/TestCase[@name=" + XPathLiteral(name) + "]");
                if (_ConfigNode == null)
                {
                    _ConfigNode = _xmlDoc.CreateElement("TestCase");
                    XmlAttribute _NameAttribute = _xmlDoc.CreateAttribute("name");
                    _NameAttribute.InnerText = name;
                    _ConfigNode.Attributes.Append(_NameAttribute);

                    XmlNode _Config = _xmlDoc.CreateElement("Configurations");
                    _ConfigNode.AppendChild(_Config);

                    // Throws, and so returns false with the selection unchanged, when the document
                    // has no root element yet.
                    _xmlDoc.DocumentElement.AppendChild(_ConfigNode);

                    // The selection changes only after the new node is in the tree.
                    _CurrentConfigNode = _Config;
                    return true;
                }
                return false;
            }
            catch (Exception)
             {
                 return false ;
             }        
        }

        /// <summary>
        /// Returns true only when it had to create Common. When Common already exists it still
        /// points _CommonNode at it but returns false, so false does not mean failure here.
        /// </summary>
        public bool CreateGeneralConfig()
        {
            try
            {
                XmlNode _ConfigNode = _xmlDoc.SelectSingleNode("/TestCases/Common");
                if(_ConfigNode == null)
                {
                    _ConfigNode = _xmlDoc.CreateElement("Common");
                    _CommonNode = _ConfigNode ;
                    _xmlDoc.DocumentElement.AppendChild(_ConfigNode);
                    return true;
                }
                    _CommonNode = _ConfigNode ;
                    return false;
            }
            catch (Exception)
             {
                 return false ;
             }        
        }

        /// <summary>
        /// Writes the whole document, including Common and every TestCase, to the given path.
        /// </summary>
        public bool SaveConfig(string DocumetnPath)
        {
            try
            {
                _xmlDoc.Save(DocumetnPath);
                return true ;
            }
            catch
            {
                return false  ;
            }
        }

        public bool SaveConfig()
        {
            try
            {
                _xmlDoc.Save(Environment.CurrentDirectory + "\\Config.xml");
                return true ;
            }
            catch
            {
                return false  ;
            }
        }

        /// <summary>
        /// Builds a fresh tree in an empty document: the root, a declaration before it, and one
        /// TestCase with a selected Configurations node. If the document already has a root, the
        /// second root element makes AppendChild throw and the method returns false. It does not
        /// create Common.
        /// </summary>
        public bool CreateNewDocument(string TestCaseName)
        {
            try
            {
                _xmlDoc.AppendChild(_xmlDoc.CreateElement("TestCases"));
                XmlDeclaration  _Declaration = _xmlDoc.CreateXmlDeclaration("1.0", null, null);
                // The declaration is inserted after the root exists, because it must precede the
                // root element.
                _xmlDoc.InsertBefore(_Declaration,_xmlDoc.DocumentElement);

                XmlNode _TestNode = _xmlDoc.CreateElement("TestCase");
                XmlAttribute _NameAttribute = _xmlDoc.CreateAttribute("name");
                _NameAttribute.InnerText = TestCaseName;
                _TestNode.Attributes.Append(_NameAttribute);

                _xmlDoc.DocumentElement.AppendChild(_TestNode);

                _CurrentConfigNode = _xmlDoc.CreateElement("Configurations");
                _TestNode.AppendChild(_CurrentConfigNode);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Lists the TestCase names in document order. A list that is always non-null is returned,
        /// and it is empty when nothing is loaded.
        /// </summary>
        public ArrayList GetTestCases()
        {
            ArrayList itmList = new ArrayList();

            try
            {
                XmlNodeList _TestCases = _xmlDoc.SelectNodes("/TestCases/TestCase");
                foreach (XmlNode _TestCase in _TestCases)
                {
                    try
                    {
                        // The name is passed as both constructor arguments. A TestCase without a
                        // name attribute throws here and is skipped, so the rest are still listed.
                        itmList.Add(new ComboItems(_TestCase.Attributes["name"].InnerText, _TestCase.Attributes["name"].InnerText));
                    }
                    catch
                    {
                    }
                }

                return itmList;
            }
            catch
            {
                return itmList;
            }
        }

    }
}
