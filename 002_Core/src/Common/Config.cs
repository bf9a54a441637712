using System.Windows.Forms;
using System.Configuration;

namespace Core.Common
{
	public class Config
	{
		public static string GetFileSetting(string fileName, string key)
		{
			string result = null;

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
