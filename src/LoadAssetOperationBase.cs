/*
 * Adds typed access to the loaded asset on top of the pollable load operation.
 */
using UnityEngine;

public abstract class LoadAssetOperationBase : LoadOperationBase
{
    public abstract T GetAsset<T>() where T : Object;
}
