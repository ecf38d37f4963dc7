/*
 * Runs coroutines and delayed actions on a component created lazily on the GameManager object.
 * Named coroutines are kept in a table, so starting a new one under a name stops the old one, and
 * RemoveCoroutine stops one by name. DelayStart waits a number of frames or seconds before running
 * an action; the named form records its coroutine and removes the entry just before the action
 * runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoroutineManager : MonoBehaviour, ICoroutineManager
{
    private static CoroutineManager m_Instance;
    public static ICoroutineManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                // The first access adds the component to GameManager's object; coroutines then
                // stop if that object is deactivated or destroyed.
                m_Instance = GameManager.Instance.gameObject.AddComponent<CoroutineManager>();
            }
            return m_Instance;
        }
    }

    private Dictionary<string, Coroutine> m_Coroutines = new Dictionary<string, Coroutine>();


    public void AddCoroutine(string name, IEnumerator action)
    {
        // Stopping and removing any coroutine already under this name first keeps Add from
        // throwing on a duplicate key.
        RemoveCoroutine(name);
        var coroutine = StartCoroutine(action);
        m_Coroutines.Add(name, coroutine);
    }

    public void RemoveCoroutine(string name)
    {
        if (m_Coroutines.TryGetValue(name, out var oldCoroutine))
        {
            if (oldCoroutine != null)
            {
                StopCoroutine(oldCoroutine);
            }
            // An entry stays after its coroutine ends on its own; only this method or a new
            // AddCoroutine removes it.
            m_Coroutines.Remove(name);
        }
    }

    #region 延时开始

    /// <summary>
    /// 延时开始 (以帧作为计时单位)
    /// </summary>
    /// <param name="Frame"></param>
    /// <param name="Action"></param>
    public void DelayStart(int Frame, Action Action)
    {
        StartCoroutine(Delay(Frame, Action));
    }

    /// <summary>
    /// 延时开始
    /// </summary>
    /// <param name="Time"></param>
    /// <param name="Action"></param>
    public void DelayStart(float Time, Action Action)
    {
        StartCoroutine(Delay(Time, Action));
    }

    public void DelayStart(string keyName, float Time, Action Action)
    {
        // keyName must not already be in use here: Add throws for a key still held, such as an
        // earlier delay under the same name that has not fired.
        var coroutine = StartCoroutine(Delay(
            Time,
            () =>
            {
                // The wrapper runs only after the wait has yielded, so the Add below has already
                // recorded the key removed here.
                m_Coroutines.Remove(keyName);
                Action.Invoke();
            }
        ));
        m_Coroutines.Add(keyName, coroutine);
    }
    /// <summary>
    /// 延时执行
    /// </summary>
    /// <param name="Frame"></param>
    /// <param name="Action"></param>
    /// <returns></returns>
    IEnumerator Delay(int Frame, Action Action)
    {
        // With 0 frames the loop is skipped and the action runs at once inside StartCoroutine;
        // with 3 it runs on the third frame after the call.
        for (int i = 0; i < Frame; i++)
        {
            yield return null;
        }
        Action.Invoke();
    }

    /// <summary>
    /// 延时执行
    /// </summary>
    /// <param name="Time"></param>
    /// <param name="Action"></param>
    /// <returns></returns>
    IEnumerator Delay(float Time, Action Action)
    {
        // WaitForSeconds counts scaled time, so the wait stretches or pauses with Time.timeScale.
        yield return new WaitForSeconds(Time);
        Action.Invoke();
    }
    #endregion
}
