// Stand-in for the Unity engine (no engine here): ScriptableObject, AsyncOperation and asset bundles read from JSON files.
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            return Make(type, null);
        }

        // Field initializers run, then the fields from json, then Awake and OnEnable, as Unity loads an asset.
        internal static ScriptableObject Make(Type type, string json)
        {
            ScriptableObject obj = (ScriptableObject)Activator.CreateInstance(type, true);
            if (json != null)
            {
                JsonUtility.FromJsonOverwrite(json, obj);
            }
            Send(obj, "Awake");
            Send(obj, "OnEnable");
            return obj;
        }

        private static void Send(Object obj, string message)
        {
            FindMessage(obj.GetType(), message)?.Invoke(obj, null);
        }
    }

    // Done from the frame after it was made. Its result can be read at once (Unity then finishes the load on the spot).
    public class AsyncOperation : YieldInstruction
    {
        private readonly int _DoneFrame = Time.frameCount + 1;

        public virtual bool isDone
        {
            get { return Time.frameCount >= _DoneFrame; }
        }

        public float progress
        {
            get { return isDone ? 1f : 0f; }
        }
    }

    public sealed class AssetBundleCreateRequest : AsyncOperation
    {
        private readonly AssetBundle _Bundle;

        internal AssetBundleCreateRequest(AssetBundle bundle)
        {
            _Bundle = bundle;
        }

        public AssetBundle assetBundle
        {
            get { return _Bundle; }
        }
    }

    public sealed class AssetBundleRequest : AsyncOperation
    {
        private readonly Object _Asset;

        internal AssetBundleRequest(Object asset)
        {
            _Asset = asset;
        }

        public Object asset
        {
            get { return _Asset; }
        }
    }

    // A bundle file is one JSON object: a member per asset, named as the asset, holding its fields.
    public sealed class AssetBundle : Object
    {
        private JObject _Assets;

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            return new AssetBundleCreateRequest(LoadFromFile(path));
        }

        public static AssetBundle LoadFromFile(string path)
        {
            try
            {
                using (JsonTextReader reader = new JsonTextReader(new StringReader(File.ReadAllText(path))) { DateParseHandling = DateParseHandling.None })
                {
                    return new AssetBundle { _Assets = JObject.Load(reader), name = Path.GetFileName(path) };
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is JsonException || e is ArgumentException)
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
        }

        // Only ScriptableObject assets exist here; any other T, or a missing name, gives null.
        public T LoadAsset<T>(string name) where T : Object
        {
            JObject fields = _Assets == null ? null : _Assets.GetValue(name, StringComparison.OrdinalIgnoreCase) as JObject;
            if (fields == null || !typeof(ScriptableObject).IsAssignableFrom(typeof(T)) || typeof(T).IsAbstract)
            {
                return null;
            }
            T asset = (T)(Object)ScriptableObject.Make(typeof(T), fields.ToString(Formatting.None));
            asset.name = name;
            return asset;
        }

        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object
        {
            return new AssetBundleRequest(LoadAsset<T>(name));
        }
    }
}
