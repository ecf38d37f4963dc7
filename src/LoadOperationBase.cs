using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lets a load be yielded from a coroutine, which keeps waiting while MoveNext is true, that is,
/// until IsDone reports done.
/// </summary>
public abstract class LoadOperationBase : IEnumerator
{
    public abstract bool IsDone();

    public abstract float GetPrograss();

    public object Current
    {
        get { return GetPrograss(); }
    }
    public virtual bool MoveNext()
    {
        return !IsDone();
    }

    public virtual void Reset()
    {

    }
}
