/*
 * Thin wrapper over MemoryCache.Default that gets and sets process-wide cache entries by key.
 */
using System;
using System.Runtime.Caching;
namespace EVBEVO.Common
{
	/// <summary>
	/// 缓存相关的操作类
	/// </summary>
	public class DataCache
	{
		/// <summary>
		/// 获取当前应用程序指定CacheKey的Cache值
		/// </summary>
		public static object GetCache(string CacheKey)
		{
			return MemoryCache.Default.Get(CacheKey);
		}

		/// <summary>
		/// 设置当前应用程序指定CacheKey的Cache值（TimeSpan.Zero：不按访问延期）
		/// </summary>
		public static void SetCache(string CacheKey, object objObject, DateTime absoluteExpiration, TimeSpan slidingExpiration)
		{
			CacheItemPolicy policy = new CacheItemPolicy();
			// Only one expiry applies: a zero sliding span uses absoluteExpiration, and any other
			// span uses sliding expiry and ignores absoluteExpiration.
			if (slidingExpiration == TimeSpan.Zero)
			{
				policy.AbsoluteExpiration = absoluteExpiration;
			}
			else
			{
				policy.SlidingExpiration = slidingExpiration;
			}
			MemoryCache.Default.Set(CacheKey, objObject, policy);
		}
	}
}
