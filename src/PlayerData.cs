using System;
using System.Collections.Generic;

/// <summary>
/// The player's students and points. Learn points are a number string, as they can grow past any int.
/// </summary>
[Serializable]
public class PlayerData
{
    public List<string> studentTotal = new List<string>();
    public int hp;
    public int starPoint;
    public string learnPoint = "0";
    public int preparePoint;
}
