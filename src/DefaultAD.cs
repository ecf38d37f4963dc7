/*
 * Main reward player: it checks readiness of A_Auto ads but shows its ad as A_Config.
 */
using EVVANOR;
using UnityEngine;

public class DefaultAD : IRewardPlayer
{
    protected override ADTYPE _Type => ADTYPE.A_Config;

    protected override bool IsRewardReaded()
    {
        return AdManager.Instance.IsRewardAdOk(ADTYPE.A_Auto);
    }
}
