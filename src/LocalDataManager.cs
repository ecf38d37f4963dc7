using System;
using UnityEngine;

/// <summary>
/// Saves and loads the local data as JSON files in Local/ under persistentDataPath.
/// </summary>
public static class LocalDataManager
{
    public const string FolderName = "Local";

    /// <summary>
    /// Set when the time check fails; from then on nothing is written.
    /// </summary>
    public static bool RefuseSave { get; set; }

    public static void Save(string name, object data)
    {
        if (RefuseSave)
        {
            Debug.LogWarning("LocalDataManager: saving refused, " + name + " not written");
            return;
        }
        FileManager.CreateRelativePath(FolderName);
        if (!FileManager.WriteFile(FolderName + "/" + name, JsonUtility.ToJson(data)))
        {
            EventCentre.Broadcast(GameEventType.SaveError, new SaveErrorArgs());
        }
    }

    /// <summary>
    /// A missing file gives fresh data; a broken one broadcasts LoadError and gives fresh data.
    /// </summary>
    public static T Load<T>(string name) where T : class, new()
    {
        var text = FileManager.ReadFile(FolderName + "/" + name);
        if (!string.IsNullOrEmpty(text))
        {
            try
            {
                var data = JsonUtility.FromJson<T>(text);
                if (data != null)
                {
                    return data;
                }
            }
            catch (ArgumentException e)
            {
                Debug.LogError("LocalDataManager: " + name + " is broken, " + e.Message);
                EventCentre.Broadcast(GameEventType.LoadError, new LoadErrorArgs());
            }
        }
        var fresh = new T();
        (fresh as ILocalData)?.OnReset();
        return fresh;
    }
}
