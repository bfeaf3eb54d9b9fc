using System.Collections.Generic;
using ChatApp.Shared;
using MessagePack;
using MessagePack.Resolvers;
using Xunit;
using ZendaNix;

public class RuleTests
{
    [Fact]
    public void 注册字段规则()
    {
        Assert.True(Utils.IsMatchID("tester1"));
        Assert.False(Utils.IsMatchID(""));
        Assert.False(Utils.IsMatchID("1tester"));
        Assert.False(Utils.IsMatchID("abc"));
        Assert.True(Utils.IsMatchPwd("abc12345"));
        Assert.False(Utils.IsMatchPwd("12345678"));
        Assert.False(Utils.IsMatchPwd("ab1"));
        Assert.True(Utils.IsMatchName("小明"));
        Assert.False(Utils.IsMatchName("   "));
        Assert.False(Utils.IsMatchName(new string('名', 17)));
    }

    [Fact]
    public void 登录回复经GeneratedResolver往返()
    {
        var options = MessagePackSerializerOptions.Standard.WithResolver(CompositeResolver.Create(GeneratedResolver.Instance, StandardResolver.Instance));
        var player = new Player("tester1", "abc12345", "小明", "TapTap");
        player.PlayerData.ItemDic[500011] = 3;
        var back = MessagePackSerializer.Deserialize<LoginResponse>(MessagePackSerializer.Serialize(new LoginResponse { Result = 1, Player = player }, options), options);
        Assert.Equal(1, back.Result);
        Assert.Equal("小明", back.Player.Nickname);
        Assert.Equal(3, back.Player.PlayerData.ItemDic[500011]);
        Assert.Equal(4, back.Player.TowersData.Count);
        var wave = MessagePackSerializer.Deserialize<WaveResponse>(MessagePackSerializer.Serialize(new WaveResponse { Result = 1, Gold = 5000000000L, GetGold = 30, ItemId = 7 }, options), options);
        Assert.Equal((1, 5000000000L, 30, 7), (wave.Result, wave.Gold, wave.GetGold, wave.ItemId));
    }
}

public class 背包字典Tests
{
    [Fact]
    public void DicHandling合并与用尽移除()
    {
        var data = new PlayerData();
        data.DicHandling(new Dictionary<int, int> { { 500011, 2 }, { 0, 5 } });
        data.DicHandling(500011, 3);
        Assert.Equal(5, data.ItemCount(500011));
        Assert.False(data.ItemDic.ContainsKey(0));
        data.DicHandling(500011, -5);
        Assert.False(data.ItemDic.ContainsKey(500011));
    }
}
