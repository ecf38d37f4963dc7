using System;

namespace EVVANOR
{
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
