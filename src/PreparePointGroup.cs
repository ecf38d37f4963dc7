using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bulbs that are picked up together; the player gains _Points prepare points and the bulbs go.
/// </summary>
public class PreparePointGroup : MonoBehaviour
{
    public int _Points;
    public List<PreparePointBulb> _Bulbs = new List<PreparePointBulb>();

    public void PlayerPickUpGroup()
    {
        Singleton<LocalDataCtrl>.Instance._PlayerData.preparePoint += _Points;
        Singleton<LocalDataCtrl>.Instance.SavePlayerData();
        foreach (var bulb in _Bulbs)
        {
            Destroy(bulb.gameObject);
        }
        _Bulbs.Clear();
    }
}
