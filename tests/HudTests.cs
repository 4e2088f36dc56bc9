/*
 * Puts each HUD label script on an object with a tk2dTextMesh, runs its Start if it has one, then
 * its Update, and compares the resulting text with the run's counters or the saved coins. The rank
 * rows show a bound such as 50 or 1000 staying in the band below it.
 */
using UnityEngine;
using Xunit;

// Job 10: the HUD labels.
public class HudTests : Scene
{
    static string Label<T>() where T : MonoBehaviour, new()
    {
        GameObject label = Make(typeof(T).Name);
        tk2dTextMesh text = label.AddComponent<tk2dTextMesh>();
        T script = label.AddComponent<T>();
        // T is generic, so textMesh is set by reflection; the ?. lets labels without a Start pass.
        typeof(T).GetField("textMesh").SetValue(script, text);
        typeof(T).GetMethod("Start")?.Invoke(script, null);
        typeof(T).GetMethod("Update").Invoke(script, null);
        return text.text;
    }

    [Fact]
    public void LabelsShowTheRunAndTheSavedCoins()
    {
        PlayerPrefs.SetInt("coins", 9);
        running run = Runner();
        (run.points, run.halls, run.palline, run.coin) = (1234, 7, 3, 2);
        Assert.Equal("Points: 1234", Label<guiScore>());
        Assert.Equal("Halls: 7", Label<guiHall>());
        Assert.Equal("Ammo: 3", Label<guiAmmo>());
        // guicollect shows the same ammo count as guiAmmo.
        Assert.Equal("Ammo: 3", Label<guicollect>());
        Assert.Equal("Coins: 2", Label<guiCoin>());
        Assert.Equal("Rank:New Kid", Label<guiRank>());
        // guiCoinMain shows the saved 9, not the run's 2.
        Assert.Equal("Coins: 9", Label<guiCoinMain>());
    }

    [Theory]
    [InlineData(-1, "New Kid")]
    [InlineData(21, "Hall Runner")]
    [InlineData(50, "Hall Runner")]
    [InlineData(100, "Hall Racer")]
    [InlineData(150, "Hall Renegade")]
    [InlineData(250, "Hall Ace")]
    [InlineData(500, "Hall Double Ace")]
    [InlineData(750, "Hall Triple Ace")]
    [InlineData(1000, "Hall King")]
    [InlineData(1001, "Golden Hall Guru")]
    public void RankBandsIncludeTheirUpperBound(int halls, string rank)
    {
        Runner().halls = halls;
        Assert.Equal("Rank:" + rank, Label<guiRank>());
    }
}
