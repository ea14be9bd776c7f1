/*
 * Stores each key=value argument in a new in-memory cache, then prints and removes each key, then
 * disposes the cache.
 */
using System;
using Microsoft.Extensions.Caching.Memory;
using OBRETIX.Framework.MemoryCache;

var helper = new MemoryCacheHelper(new MemoryCache(new MemoryCacheOptions()));
foreach (var arg in args)
{
    // Count 2 keeps any later '=' in the value, so "a=b=c" gives key "a" and value "b=c".
    var pair = arg.Split('=', 2);
    helper.Set(pair[0], pair[1]);
}
foreach (var arg in args)
{
    var key = arg.Split('=', 2)[0];
    Console.WriteLine($"{key}={helper.GetString(key)}");
    helper.Remove(key);
}
helper.Dispose();
