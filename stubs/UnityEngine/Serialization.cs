// Stand-in for Unity's engine, not Unity: serialized fields, JsonUtility and Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    internal static class Serialization
    {
        /// <summary>Public or [SerializeField] instance fields, base classes first.</summary>
        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            if (type == null || type == typeof(object) || type == typeof(Object)) return Enumerable.Empty<FieldInfo>();
            return Fields(type.BaseType).Concat(type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(f => !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField)))));
        }
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj, bool prettyPrint = false) =>
            Write(obj).ToJsonString(new JsonSerializerOptions { WriteIndented = prettyPrint });

        public static T FromJson<T>(string json)
        {
            // Unlike Unity, whose FromJson throws for a MonoBehaviour or ScriptableObject type,
            // this stub builds any type with Activator, those included.
            object obj = Activator.CreateInstance(typeof(T), true);
            Overwrite(obj, JsonNode.Parse(json));
            return (T)obj;
        }

        internal static void Overwrite(object obj, JsonNode json)
        {
            foreach (FieldInfo field in Serialization.Fields(obj.GetType()))
            {
                if (json[field.Name] is JsonNode value) field.SetValue(obj, Read(value, field.FieldType));
            }
        }

        private static JsonNode Write(object value, Type type = null)
        {
            switch (value)
            {
                case null when type == typeof(string):
                    return JsonValue.Create("");
                case null when typeof(IList).IsAssignableFrom(type):
                    return new JsonArray();
                case null when !typeof(Object).IsAssignableFrom(type):
                    return Write(Activator.CreateInstance(type, true));
                case null:
                case Object _:
                    return new JsonObject { ["instanceID"] = Object.Alive((Object)value) ? ((Object)value).GetInstanceID() : 0 };
                case string text:
                    return JsonValue.Create(text);
                case Enum e:
                    return JsonValue.Create(Convert.ToInt32(e));
                case bool b:
                    return JsonValue.Create(b);
                case float f:
                    return JsonValue.Create(f);
                case int i:
                    return JsonValue.Create(i);
                case IList list:
                    return new JsonArray(list.Cast<object>().Select(item => Write(item, type.GetGenericArguments()[0])).ToArray());
                // A double, a long or any other primitive not matched above lands here and is
                // written as an empty object, where Unity writes a number.
                default:
                    JsonObject node = new JsonObject();
                    foreach (FieldInfo field in Serialization.Fields(value.GetType()))
                    {
                        node[field.Name] = Write(field.GetValue(value), field.FieldType);
                    }
                    return node;
            }
        }

        private static object Read(JsonNode node, Type type)
        {
            if (type == typeof(string)) return node.GetValue<string>();
            if (type.IsEnum)
            {
                return node.GetValueKind() == JsonValueKind.String
                    ? Enum.Parse(type, node.GetValue<string>())
                    : Enum.ToObject(type, node.GetValue<int>());
            }
            if (type.IsPrimitive) return Convert.ChangeType(node.GetValue<double>(), type, CultureInfo.InvariantCulture);
            if (typeof(Object).IsAssignableFrom(type))
            {
                return Object.byId.TryGetValue(node["instanceID"].GetValue<int>(), out Object found) && type.IsInstanceOfType(found) ? found : null;
            }
            if (typeof(IList).IsAssignableFrom(type))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (JsonNode item in node.AsArray())
                {
                    list.Add(Read(item, type.GetGenericArguments()[0]));
                }
                return list;
            }
            object obj = Activator.CreateInstance(type, true);
            Overwrite(obj, node);
            return obj;
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Stand-in only: the host registers its prefabs and placeholders under their paths.</summary>
        public static void Register(string path, Object asset) => assets[path] = asset;

        internal static void Clear() => assets.Clear();

        /// <summary>A registered asset, or ScriptableObject data from Resources/path.json beside the program, loaded once.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (!assets.TryGetValue(path, out Object asset) && typeof(ScriptableObject).IsAssignableFrom(typeof(T)))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                if (File.Exists(file))
                {
                    asset = ScriptableObject.CreateInstance(typeof(T));
                    asset.name = Path.GetFileName(path);
                    JsonUtility.Overwrite(asset, JsonNode.Parse(File.ReadAllText(file)));
                    assets[path] = asset;
                }
            }
            return asset as T;
        }

        /// <summary>
        /// Returns registered assets only and never reads the JSON files that Load falls back to,
        /// unlike Unity, which loads the assets in that folder.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object =>
            assets.Where(a => a.Key.StartsWith(path.TrimEnd('/') + "/")).Select(a => a.Value).OfType<T>().ToArray();
    }
}
