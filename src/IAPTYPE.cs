  /// <summary>
  /// Purchase backends with explicit values 0 to 4, None being the default.
  /// </summary>
  public enum IAPTYPE
	{
		None = 0,
		Free = 1,
		UnityIAP = 2,
		NorvarioIAP = 3,
		HuoXingRen = 4,
	}
