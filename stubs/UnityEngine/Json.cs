// Stand-in for the Unity engine (no engine here): JsonUtility with Unity's field rules, on Newtonsoft.Json.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

    public static class JsonUtility
    {
        private static readonly ConcurrentDictionary<Type, JsonSerializer> _Serializers = new ConcurrentDictionary<Type, JsonSerializer>();

        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return "";
            }
            StringWriter text = new StringWriter();
            using (JsonTextWriter writer = new JsonTextWriter(text))
            {
                writer.Formatting = prettyPrint ? Formatting.Indented : Formatting.None;
                writer.Indentation = 4;
                SerializerFor(obj.GetType()).Serialize(writer, obj);
            }
            return text.ToString();
        }

        public static T FromJson<T>(string json)
        {
            return (T)FromJson(json, typeof(T));
        }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            }
            object obj = New(type);
            FromJsonOverwrite(json, obj);
            return obj;
        }

        // obj is boxed for a struct, so FromJson(string, Type) sees the filled copy.
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (objectToOverwrite == null)
            {
                throw new ArgumentNullException("objectToOverwrite");
            }
            if (string.IsNullOrEmpty(json))
            {
                return;
            }
            try
            {
                using (JsonTextReader reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
                {
                    SerializerFor(objectToOverwrite.GetType()).Populate(reader, objectToOverwrite);
                }
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }

        private static JsonSerializer SerializerFor(Type root)
        {
            return _Serializers.GetOrAdd(root, t => new JsonSerializer
            {
                ContractResolver = new UnityContractResolver(t),
                ObjectCreationHandling = ObjectCreationHandling.Replace,
            });
        }

        // A class with no parameterless constructor is made without running one, as Unity does.
        private static object New(Type type)
        {
            return type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
        }

        // The fields of the top object and of nested [Serializable] classes and structs are written;
        // a null string, array, list or nested object is written empty, as Unity does.
        private sealed class UnityContractResolver : DefaultContractResolver
        {
            private readonly Type _Root;

            public UnityContractResolver(Type root)
            {
                _Root = root;
            }

            private bool IsContainer(Type t)
            {
                if (t.IsPrimitive || t.IsEnum || t.IsArray || t.IsAbstract || t.ContainsGenericParameters)
                {
                    return false;
                }
                return t == _Root || typeof(Object).IsAssignableFrom(t)
                    || t.IsDefined(typeof(SerializableAttribute), false) && (t.Namespace == null || !t.Namespace.StartsWith("System"));
            }

            // Arrays and List<T> of a serializable type, but no list of lists; no fields referring to a UnityEngine.Object.
            private bool IsFieldType(Type t, bool inList)
            {
                Type element = t.IsArray && t.GetArrayRank() == 1 ? t.GetElementType()
                    : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
                if (element != null)
                {
                    return !inList && IsFieldType(element, true);
                }
                return t.IsPrimitive || t == typeof(string) || t.IsEnum
                    || !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && IsContainer(t);
            }

            protected override JsonContract CreateContract(Type objectType)
            {
                if (!IsContainer(objectType))
                {
                    return base.CreateContract(objectType);
                }
                JsonObjectContract contract = CreateObjectContract(objectType);
                contract.DefaultCreator = () => New(objectType);
                contract.DefaultCreatorNonPublic = false;
                if (typeof(ISerializationCallbackReceiver).IsAssignableFrom(objectType))
                {
                    contract.OnSerializingCallbacks.Add((o, c) => ((ISerializationCallbackReceiver)o).OnBeforeSerialize());
                    contract.OnDeserializedCallbacks.Add((o, c) => ((ISerializationCallbackReceiver)o).OnAfterDeserialize());
                }
                return contract;
            }

            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                List<MemberInfo> members = new List<MemberInfo>();
                for (Type t = objectType; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(ValueType); t = t.BaseType)
                {
                    int at = 0;
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsInitOnly
                            && !f.IsDefined(typeof(NonSerializedAttribute), false) && IsFieldType(f.FieldType, false))
                        {
                            members.Insert(at++, f);
                        }
                    }
                }
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                // JSON keys are matched to this name, and Newtonsoft falls back to a match that
                // ignores letter case, where Unity needs the exact name.
                property.PropertyName = member.Name;
                property.Ignored = false;
                property.Readable = true;
                property.Writable = true;
                property.ValueProvider = new EmptyForNull(property.ValueProvider, ((FieldInfo)member).FieldType);
                return property;
            }
        }

        private sealed class EmptyForNull : IValueProvider
        {
            private readonly IValueProvider _Inner;
            private readonly Type _Type;

            public EmptyForNull(IValueProvider inner, Type type)
            {
                _Inner = inner;
                _Type = type;
            }

            public object GetValue(object target)
            {
                object value = _Inner.GetValue(target);
                return value ?? (_Type == typeof(string) ? "" : _Type.IsArray ? Array.CreateInstance(_Type.GetElementType(), 0) : New(_Type));
            }

            public void SetValue(object target, object value)
            {
                _Inner.SetValue(target, value);
            }
        }
    }
}
