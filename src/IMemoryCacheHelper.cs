namespace OBRETIX.Framework.MemoryCache;

/// <summary>
/// 简单的语法糖
/// </summary>
public interface IMemoryCacheHelper
{
    /// <summary>
    /// 根据key添加对应的value值和过期时间
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    /// <param name="expireMin">默认1年</param>
    void Set(string key, object value, int expireMin = 0);
    /// <summary>
    /// 拆箱
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="key"></param>
    /// <returns></returns>
    T? Get<T>(string key) where T : class;
    /// <summary>
    /// 获取字符串
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    string? GetString(string key);
    /// <summary>
    /// 根据key移除一个键
    /// </summary>
    /// <param name="key"></param>
    void Remove(object key);
    /// <summary>
    /// 释放资源
    /// </summary>
    void Dispose();
}
