/*
 * Reads appSettings values from the calling application's config file, either as strings or as
 * integers.
 */
using System.Configuration;
namespace EVBEVO.Common
{
	/// <summary>
	/// 读取调用方App.config中appSettings的配置
	/// </summary>
	public class ConfigHelper
	{
		/// <summary>
		/// 得到AppSettings中的配置字符串信息
		/// </summary>
		public static string GetConfigString(string key)
		{
			return ConfigurationManager.AppSettings[key];
		}

		/// <summary>
		/// 得到AppSettings中的配置Int信息，没有或不是数字时为0
		/// </summary>
		public static int GetConfigInt(string key)
		{
			int result;
			// TryParse leaves result at 0 when the key is missing or the text is not a whole
			// number, so "abc" gives 0.
			int.TryParse(GetConfigString(key), out result);
			return result;
		}
	}
}
