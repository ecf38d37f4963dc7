/// <summary>
/// Link targets in numeric bands: 0, 100 and 200, then channel entries at 1000–1001 and 2001–2008.
/// </summary>
public enum LinkType
{
	Custom = 0,
	Sina = 100,
	MoreGame = 200,
    #region 渠道
    Channel_MainPage = 1000,
    Channel_RateUs = 1001,

    Channel_MoreGame1 = 2001,
    Channel_MoreGame2,
    Channel_MoreGame3,
    Channel_MoreGame4,
    Channel_MoreGame5,
	Channel_MoreGame6,
	Channel_MoreGame7,
	Channel_MoreGame8,

    #endregion
}
