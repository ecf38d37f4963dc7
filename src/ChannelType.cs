/// <summary>
/// Channels numbered 0 to 7 in declaration order, with Unknown set apart at 999.
/// </summary>
public enum ChannelType
{
    NULL = 0,
    TapTap,
    HaoYouKuaiBao,
    Xiaoyouxi233,
    WanDouJia,
    iOS,
    GooglePlay,
    YouLiangHui,
    Unknown = 999,
}
