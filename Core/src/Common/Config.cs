using System.Windows.Forms;
using System.Configuration;
using System.Xml;

namespace Core.Common
{
	public class Config
	{
		public static string GetFileSetting(string fileName, string key)
		{
			string result = null;

			try
			{
				// The setting is the text of the element named key directly under the root, as
				// SettingReader reads DBConnection. Any failure, a missing element included, yields
				// null.
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.Load(fileName);
				result = xmlDocument.DocumentElement[key].InnerText;
			}
			catch{}

			return result;
		
		}
		public static string GetAppSetting(string key)
		{
			string path = null;

			try
			{
 				// Appends the setting to the startup folder without a separator. Any exception is
 				// swallowed and yields null.
 				path = Application.StartupPath + ConfigurationManager.AppSettings[key];
			}
			catch{}

			return path;
		}

	}
}
