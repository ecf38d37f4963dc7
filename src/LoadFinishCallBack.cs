/*
 * Delegate that receives a loaded asset; Object resolves to UnityEngine.Object because System is
 * not imported.
 */
using UnityEngine;

public delegate void LoadFinishCallBack(Object Asset);
