/*
 * Reward player bound to the A_Admob ad type, using the base readiness check and show call.
 */
using EVVANOR;
using UnityEngine;

public class AdmobReward : IRewardPlayer
{
    protected override ADTYPE _Type => ADTYPE.A_Admob;
}
