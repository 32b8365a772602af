/*
 * Reads, writes and saves a settings XML document whose root element is Configuration, using the
 * absolute XPath strings held in Xpaths. ConfigManager keeps one XmlDocument in memory: it starts
 * as an empty Configuration root, LoadConfig can replace it from a file, GetConfigValue and
 * SetConfigValue work on it, and the Save overloads write it out. The parameterless Save writes
 * only to the path of the last successful load.
 */
using System;
using System.Xml;

namespace FTPW
{
	/// <summary>
	/// Xpaths 的摘要描述。
	/// </summary>
	public class Xpaths
	{
		public Xpaths()
		{
		}

		/// <summary>
		/// Every path is absolute and starts at /Configuration, so SetConfigValue can rebuild it
		/// one segment at a time under the root.
		/// </summary>
		public static string Server = "/Configuration/Connection/Server";
		public static string Port = "/Configuration/Connection/Port";
		public static string ServerType = "/Configuration/Connection/ServerType";
		public static string IsAnonymous = "/Configuration/Connection/IsAnonymous";
		public static string UserID = "/Configuration/Connection/UserID";
		public static string Password = "/Configuration/Connection/Password";

		public static string IsPortRangInclude = "/Configuration/Connection/PortRange/IsPortRangeInclude";
		public static string FromPort = "/Configuration/Connection/PortRange/FromPort";
		public static string ToPort = "/Configuration/Connection/PortRange/ToPort";
		public static string IsAntiIdle = "/Configuration/Connection/IsAntiIdle";
		public static string IsBlocking = "/Configuration/Connection/IsBlocking";
		public static string IsUsePasv = "/Configuration/Connection/IsUsePasv";

		public static string IsUseProxy = "/Configuration/Connection/Proxy/IsUseProxy";
		public static string ProxyServer = "/Configuration/Connection/Proxy/ProxyServer";
		public static string ProxyPort = "/Configuration/Connection/Proxy/ProxyPort";
		public static string ProxyType = "/Configuration/Connection/Proxy/ProxyType";
		public static string IsProxyAnonymous = "/Configuration/Connection/Proxy/IsAnonymous";
		public static string ProxyUser = "/Configuration/Connection/Proxy/ProxyUser";
		public static string ProxyPassword = "/Configuration/Connection/Proxy/ProxyPassword";

		public static string SecureConnectionType = "/Configuration/Connection/Security/SecureConnectionType";
		public static string IsUseSSLClientCert = "/Configuration/Connection/Security/SSL/IsUseSSLClientCert";
		public static string IsUseSshPubkey = "/Configuration/Connection/Security/SSH/IsUseSshPubkey";
		public static string SSLCert = "/Configuration/Connection/Security/SSL/SSLCert";
		public static string SSLPrivateKey = "/Configuration/Connection/Security/SSL/SSLPrivateKey";
		public static string SshPubKey = "/Configuration/Connection/Security/SSH/SshPubKey";
		public static string SshPriKey = "/Configuration/Connection/Security/SSH/SshPrivKey";
		public static string SshPriKeyPasswd = "/Configuration/Connection/Security/SSH/SshPriKeyPasswd";
		public static string SSLPrivateKeyPassword = "/Configuration/Connection/Security/SSL/SSLPrivateKeyPassword";
		public static string IsUseCCC = "/Configuration/Connection/Security/TLS/IsUseCCC";

		public static string IsUseDUN = "/Configuration/Connection/DialUp/IsUseDUN";
		public static string DunEntry = "/Configuration/Connection/DialUp/DunEntry";
		public static string DunUser = "/Configuration/Connection/DialUp/DunUser";
		public static string DunPassword = "/Configuration/Connection/DialUp/DunPassword";
		public static string IsUseAutoDial = "/Configuration/Connection/DialUp/IsUseAutoDial";

	}

	/// <summary>
	/// ConfigManager 的摘要描述。
	/// </summary>
	public class ConfigManager
	{
		/// <summary>
		/// The single in-memory document that every read, write and save works on.
		/// </summary>
		private XmlDocument xmlDoc;
		/// <summary>
		/// Set only by a successful LoadConfig; the parameterless Save refuses to write while it is
		/// null or empty.
		/// </summary>
		private string _file;
		private string _configName;

		public ConfigManager()
		{
			_file = null;
			xmlDoc = new XmlDocument();
			// The declaration is placed before the root, so a saved file begins with an XML header
			// declaring utf-8.
			XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", string.Empty);
			xmlDoc.InnerXml = "<Configuration></Configuration>";
			xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);
		}

		public bool LoadConfig(string file)
		{
			// Cleared first so that a failed load leaves the parameterless Save with no target.
			_file=null;
			try
			{
				xmlDoc.Load(file);
				_file = file;
				return true;
			}
			catch
			{
				return false;
			}
		
		}

		public string GetConfigValue(string Xpath)
		{
			try
			{
				// An absolute XPath is evaluated from the document root, whatever the context
				// node. A missing node and an invalid expression both give null, so callers cannot
				// tell a blank value from a missing one.
				XmlNode nd = xmlDoc.DocumentElement.SelectSingleNode(Xpath);
				if (nd != null)
					return nd.InnerText;
				else
					return null;
			}
			catch
			{
				return null;
			}
		}

		public bool SetConfigValue(string Xpath,string value)
		{
			string[] vals;
			XmlNode nd;

			// For "/Configuration/Connection/Server" this yields "", "Configuration",
			// "Connection", "Server"; index 0 is empty and index 1 is the root name.
			vals = Xpath.Split('/');
			nd = xmlDoc.DocumentElement.SelectSingleNode("/Configuration");

			// Unlike GetConfigValue, nothing here catches exceptions, so an invalid XPath
			// expression throws to the caller.
			if (xmlDoc.DocumentElement.SelectSingleNode(Xpath) == null)
			{
				// 路徑不存在
				// A loaded document whose root is not Configuration has nowhere to build the path.
				if (nd == null)
					return false;
				int j = 0;

				//構建不存在的路徑
				for (int i=2;i<vals.Length;i++)
				{
					string str = "";
					for (int k=1;k<=i;k++)
						str = str + "/" + vals[k];
					XmlNode x = xmlDoc.DocumentElement.SelectSingleNode(str);
					if ( x == null)
					{
						//需要加入非根結點結點
						XmlNode b = xmlDoc.CreateElement("",vals[i],"");
						// Each new element becomes the parent of the next one, so the missing
						// segments are built as a nested chain.
						nd.AppendChild(b);
						nd = b;
					}
					else
					{
						nd = x;
					}
					j = i;
				}
				
				// j equals the last index only if the loop ran. A path with fewer than three
				// segments, such as "/Foo", leaves j at 0 and returns false.
				if (j == vals.Length-1 && nd!=null)
				{
					
					nd.InnerText=value;
					return true;

				}
				else
				{
					
					return false;
				}

			}
			// Reached only when the path already exists; setting InnerText replaces any child
			// content with the text.
			nd = xmlDoc.DocumentElement.SelectSingleNode(Xpath);
			nd.InnerText = value;
			return true;
		}

		public bool Save()
		{
			// Only a successful LoadConfig sets this path. A manager built by the constructor has
			// to use Save(string).
			if (_file != null && _file!=string.Empty)
			{
				try
				{
					xmlDoc.Save(_file);
					return true;
				}
				catch
				{
					return false;
				}
			}
			else
				return false;
		}

		/// <summary>
		/// This overload writes to the given file without storing it, so a later Save() still uses
		/// the path from the last load.
		/// </summary>
		public bool Save(string file)
		{
			try
			{
				xmlDoc.Save(file);
				return true;
			}
			catch
			{
				return false;
			}
			
		}
	}
}
