public static class ChannelString
{
    /// <summary>
    /// The channel this build is made for.
    /// </summary>
    const ChannelType BuildChannel = ChannelType.TapTap;

    public static ChannelType GetChannelID()
    {
        return BuildChannel;
    }
}
