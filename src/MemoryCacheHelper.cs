/*
 * Wraps an injected IMemoryCache so that callers store values with either a per-call lifetime in
 * minutes or a shared default lifetime, and read them back as a reference type or as text. The
 * entry options for the default lifetime are built once in the constructor and reused by every
 * later default Set; that lifetime counts from each Set.
 */
using System;
using Microsoft.Extensions.Caching.Memory;

namespace OBRETIX.Framework.MemoryCache;

/// <summary>
/// 简单的语法糖
/// </summary>
public class MemoryCacheHelper : IMemoryCacheHelper
{
    private readonly IMemoryCache _memoryCache;
    private readonly MemoryCacheEntryOptions _options;

    /// <summary>
    /// 注入MemoryCache对象
    /// </summary>
    /// <param name="memoryCache"></param>
    public MemoryCacheHelper(IMemoryCache memoryCache)
    {
        _memoryCache = memoryCache;
        _options = new MemoryCacheEntryOptions()
        .SetAbsoluteExpiration(TimeSpan.FromDays(365))//设置硬期效
        .SetPriority(CacheItemPriority.Normal);
    }

    public void Set(string key, object value, int expireMin = 0)
    {
        // Only exactly zero selects the shared default options.
        if (expireMin == 0)
        {
            _memoryCache.Set(key, value, _options);
            return;
        }
        _memoryCache.Set(key, value, DateTimeOffset.Now.AddMinutes(expireMin));
    }

    /// <summary>
    /// 拆箱
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="key"></param>
    /// <returns></returns>
    public T? Get<T>(string key) where T : class
    {
        if (_memoryCache.Get(key) != null)
        {
            return _memoryCache.Get<T>(key);
        }
        return null;
    }

    /// <summary>
    /// 获取字符串
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public string? GetString(string key)
    {
        var value = _memoryCache.Get(key);
        if (value != null)
        {
            // Any stored object is returned as its ToString text; for example, a stored int 42
            // gives "42".
            return value.ToString();
        }
        return null;

    }
    /// <summary>
    /// 根据key移除一个键
    /// </summary>
    /// <param name="key"></param>
    public void Remove(object key)
    {
        _memoryCache.Remove(key);
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    public void Dispose()
    {
        // Disposes the injected cache itself, so every other holder of that same instance is
        // affected too.
        _memoryCache.Dispose();
    }
}
