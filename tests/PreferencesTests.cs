/*
 * Checks Preferences, the stored settings singleton: that each writable property is kept and read
 * back, that Reset restores the stored defaults, and that the connectivity check follows the
 * stubbed reachability.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PreferencesTests : SceneTest
{
    [Fact]
    public void EveryPropertyIsSavedUnderItsOwnKeyAndReadBack()
    {
        PropertyInfo[] properties = typeof(Preferences).GetProperties().Where(p => p.CanWrite).ToArray();
        // Each int property gets its own value (the third gets 4), so two properties sharing a key
        // would read back the wrong number. A second instance, made through the non-public
        // constructor, must then read back every value.
        for (int i = 0; i < properties.Length; i++)
            properties[i].SetValue(Preferences.Instance, properties[i].PropertyType == typeof(string) ? "0,3" : i + 2);
        Preferences next = (Preferences)Activator.CreateInstance(typeof(Preferences), true);
        foreach (PropertyInfo property in properties)
            Assert.Equal(property.GetValue(Preferences.Instance), property.GetValue(next));
    }

    [Fact]
    public void ResetBringsBackTheStoredDefaults()
    {
        Preferences.Instance.UnlockedItems = "0,1";
        Preferences.Instance.Itemselected = 3;
        Preferences.Instance.Level = 4;
        Preferences.Instance.Coins = 9;
        Preferences.Instance.Reset();
        Assert.Equal("0", Preferences.Instance.UnlockedItems);
        Assert.Equal(0, Preferences.Instance.Itemselected);
        Assert.Equal(1, Preferences.Instance.Level);
        Assert.Equal(0, Preferences.Instance.Coins);
    }

    [Fact]
    public void ConnectivityFollowsTheNetwork()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        Assert.False(Preferences.Instance.CheckInternetConnectivity());
        // A carrier data network counts as connected; only NotReachable is offline.
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        Assert.True(Preferences.Instance.CheckInternetConnectivity());
    }
}
