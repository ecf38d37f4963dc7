using System;
using System.Collections.Generic;
using UnityEngine;

namespace EVVANOR
{
  /// <summary>
  /// The weighted ad choices of the remote config: the reward and interstitial lists of each region
  /// and how many picks in a row one network may get. Empty lists and 2 until a config arrives.
  /// </summary>
  public static class AdRandomCtr
  {
    public static List<ItemRandomObject> cn = new List<ItemRandomObject>();
    public static List<ItemRandomObject> other = new List<ItemRandomObject>();
    public static List<ItemRandomObject> cnInterstitialAd = new List<ItemRandomObject>();
    public static List<ItemRandomObject> otherInterstitialAd = new List<ItemRandomObject>();
    public static int oneAdPlayMaxCount = 2;
    public static int oneAdPlayMaxCountInterstitialAd = 2;

    public static void InitRandomConfig(string json)
    {
      var config = JsonUtility.FromJson<AdConfig>(json);
      cn = ToItems(config.cn);
      other = ToItems(config.other);
      oneAdPlayMaxCount = config.oneAdPlayMaxCount;
      if (config.InterstitialAd != null)
      {
        cnInterstitialAd = ToItems(config.InterstitialAd.cn);
        otherInterstitialAd = ToItems(config.InterstitialAd.other);
        oneAdPlayMaxCountInterstitialAd = config.InterstitialAd.oneAdPlayMaxCount;
      }
    }

    /// <summary>
    /// Keys are ADTYPE names and values their weights; a name this build does not know, or a weight
    /// of 0, is left out.
    /// </summary>
    private static List<ItemRandomObject> ToItems(AdConfigItem configItem)
    {
      var list = new List<ItemRandomObject>();
      if (configItem == null)
      {
        return list;
      }
      for (int i = 0; i < configItem.key.Length; i++)
      {
        if (Enum.TryParse(configItem.key[i], out ADTYPE adtype) && configItem.value[i] > 0)
        {
          list.Add(new ItemRandomObject { name = configItem.key[i], adtype = adtype, Weight = configItem.value[i] });
        }
      }
      return list;
    }

    /// <summary>
    /// Draws one entry with a chance in proportion to its weight; null when no entry has weight.
    /// </summary>
    public static ItemRandomObject GetItemRandom3(List<ItemRandomObject> list)
    {
      int total = 0;
      foreach (var item in list)
      {
        total += item.Weight;
      }
      int roll = UnityEngine.Random.Range(0, total);
      foreach (var item in list)
      {
        if (roll < item.Weight)
        {
          return item;
        }
        roll -= item.Weight;
      }
      return null;
    }
  }
  public class RandomObject
  {
    public int Weight { get; set; }
  }
  public class ItemRandomObject : RandomObject
  {
    /// <summary>
    /// The exclusion draws set this to the enum name index.
    /// </summary>
    public int item { get; set; }
    public string name { get; set; }
    public ADTYPE adtype { get; set; }
  }
  [Serializable]
  public class AdConfig
  {
    public AdConfigItem cn; //国内随机概率
    public AdConfigItem other; //国外随机概率
    /// <summary>
    /// Reuses AdConfig, so interstitial settings carry their own cn, other and consecutive limit.
    /// </summary>
    public AdConfig InterstitialAd;//插页
    public int oneAdPlayMaxCount = 2; //最多连续 调用次数
  }
  [Serializable]
  public class AdConfigItem
  {
    public string[] key;
    public int[] value;
  }
}
