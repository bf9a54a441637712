/*
 * Reads one appSettings value by key and returns null when the key is absent or when reading the
 * value throws.
 */
using System.Configuration;

namespace Core.Common
{
    public class XConfig
    {
        public XConfig()
        {
        }

        /// <summary>
        /// アプリケーション構成ファイルのアプリケーション設定キーで構成 
        /// プロパティのAppSettings値を取得する。（DLLから取得する場合）
        /// </summary>
        /// <param name="key">キー値</param>
        /// <returns>アプリケーション構成ファイルのアプリケーション設定キーで構成プロパティのAppSettings値</returns>
        public static string GetAppSetting(string key)
        {
            string appSetting = null;

            try
            {
                // AppSettings returns null for a missing key. A configuration error thrown while
                // reading is discarded by the empty catch, so callers cannot tell it apart from a
                // missing key.
                appSetting = ConfigurationManager.AppSettings[key];
            }
            catch 
            { 
            }

            return appSetting;
        }
    }
}
