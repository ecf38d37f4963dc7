using UnityEngine;

/// <summary>
/// A bulb the player picks up in the office; picking it picks up its whole group.
/// </summary>
public class PreparePointBulb : MonoBehaviour
{
    public PreparePointGroup _Group;
}
