using UnityEngine;

/// <summary>
/// Gets its GestureInfo by ref, so an implementation writes into the caller's own variable.
/// </summary>
internal interface IGestureInput
{
    void UpdateTouch(ref GestureInfo gestInfo);
}
