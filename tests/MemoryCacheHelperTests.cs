/*
 * Tests a memory-cache helper built over a real MemoryCache whose clock is a settable test clock,
 * so expiry is checked by moving time forward instead of waiting. xUnit builds a new instance for
 * each test, so each test starts with an empty cache and a clock set to the current time.
 */
using System;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Internal;
using OBRETIX.Framework.MemoryCache;
using Xunit;

public class MemoryCacheHelperTests
{
    /// <summary>
    /// MemoryCache reads the time through its Clock option, so setting UtcNow is what makes entries
    /// expire here.
    /// </summary>
    private class TestClock : ISystemClock
    {
        public DateTimeOffset UtcNow { get; set; } = DateTimeOffset.UtcNow;
    }

    private readonly TestClock _clock = new();
    private readonly MemoryCacheHelper _helper;

    public MemoryCacheHelperTests()
    {
        _helper = new MemoryCacheHelper(new MemoryCache(new MemoryCacheOptions { Clock = _clock }));
    }

    [Fact]
    public void SetWithDefaultLifetimeIsReadBackAsTheSameObject()
    {
        var value = new object();
        _helper.Set("a", value);
        Assert.Same(value, _helper.Get<object>("a"));
        Assert.Null(_helper.Get<object>("never set"));
    }

    [Fact]
    public void SetWithMinutesIsGoneAfterThem()
    {
        _helper.Set("a", "x", 5);
        // The entry lives five minutes from Set: at 4 minutes it is still there, and at 6 it has
        // expired.
        _clock.UtcNow = _clock.UtcNow.AddMinutes(4);
        Assert.Equal("x", _helper.Get<string>("a"));
        _clock.UtcNow = _clock.UtcNow.AddMinutes(2);
        Assert.Null(_helper.Get<string>("a"));
    }

    [Fact]
    public void DefaultLifetimeIsAYearFromEachSet()
    {
        // Moving 13 months ahead before Set shows that the year counts from this Set, not from the
        // start of the test.
        _clock.UtcNow = _clock.UtcNow.AddMonths(13);
        _helper.Set("a", "x");
        Assert.Equal("x", _helper.GetString("a"));
        _clock.UtcNow = _clock.UtcNow.AddYears(1).AddMinutes(1);
        Assert.Null(_helper.GetString("a"));
    }

    [Fact]
    public void GetStringGivesTheTextOfAnyValue()
    {
        _helper.Set("n", 42);
        Assert.Equal("42", _helper.GetString("n"));
        Assert.Null(_helper.GetString("never set"));
    }

    [Fact]
    public void RemoveDropsOnlyThatKey()
    {
        _helper.Set("a", "x");
        _helper.Set("b", "y");
        _helper.Remove("a");
        Assert.Null(_helper.GetString("a"));
        Assert.Equal("y", _helper.GetString("b"));
    }

    [Fact]
    public void DisposeDisposesTheWrappedCache()
    {
        _helper.Dispose();
        // After disposal, the wrapped MemoryCache rejects further writes with this exception.
        Assert.Throws<ObjectDisposedException>(() => _helper.Set("a", "x"));
    }
}
