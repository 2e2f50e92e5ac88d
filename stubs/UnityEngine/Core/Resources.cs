// Stands in for the Unity engine's UnityEngine.Resources. Load<GameObject>(path) builds a prefab template from
// Resources/<path>.json beside the assemblies (null when there is no such file); the template is kept out of the
// scenes and never active, and Instantiate copies it. Asset types (AudioClip, Sprite, Font, ...) load as blank
// placeholders named by their path. Both are cached by path.
//
// Prefab file: { "name", "active" (true), "tag" ("Untagged"), "layer" (0, or a layer name),
//   "components": [ { "type": class name, "fields": { field or settable property name: value } } ], "children": [ ... ] }
// A string value for a UnityEngine.Object-typed field is a reference: "#" the root, "#Child/Grandchild" an object in
// the prefab, with an optional ":ComponentType"; "@path" is Resources.Load(path) of the field's type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> _cache = new Dictionary<string, Object>();
        private static readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();
        private static readonly JsonSerializerOptions _options = new JsonSerializerOptions
        {
            IncludeFields = true,
            PropertyNameCaseInsensitive = true,
            Converters = { new JsonStringEnumConverter() }
        };

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        internal static Object Load(string path, Type type)
        {
            string key = type.FullName + ":" + path;
            Object cached;
            if (_cache.TryGetValue(key, out cached) && !Object.IsNull(cached))
            {
                return cached;
            }
            Object loaded;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                if (!File.Exists(file))
                {
                    return null;
                }
                GameObject template = new PrefabReader().Read(File.ReadAllText(file));
                loaded = type == typeof(GameObject) ? template : template.GetComponent(type);
            }
            else
            {
                loaded = (Object)Activator.CreateInstance(type, true);
                loaded.name = path;
            }
            _cache[key] = loaded;
            return loaded;
        }

        // Every live object of the type, inactive ones, templates, placeholders and loaded assets included.
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.GameObjects)
            {
                if (go is T asT)
                {
                    found.Add(asT);
                }
                foreach (Component c in go._components)
                {
                    if (c is T t && !c._destroyed)
                    {
                        found.Add(t);
                    }
                }
            }
            foreach (Object asset in _cache.Values)
            {
                if (asset is T t && !(asset is GameObject) && !(asset is Component) && !asset._destroyed)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }

        // A simple class name (searched in every loaded assembly, components first) or a full name.
        internal static Type FindType(string name)
        {
            Type found;
            if (_types.TryGetValue(name, out found))
            {
                return found;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = Array.FindAll(e.Types, t => t != null);
                }
                foreach (Type t in types)
                {
                    if (t.FullName == name)
                    {
                        found = t;
                        break;
                    }
                    if (t.Name == name && (found == null || (!typeof(Component).IsAssignableFrom(found) && typeof(Component).IsAssignableFrom(t))))
                    {
                        found = t;
                    }
                }
                if (found != null && found.FullName == name)
                {
                    break;
                }
            }
            if (found == null)
            {
                throw new InvalidOperationException("Prefab: no type named " + name);
            }
            _types[name] = found;
            return found;
        }

        private class PrefabReader
        {
            private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            private GameObject _root;
            private readonly List<KeyValuePair<Component, JsonElement>> _fields = new List<KeyValuePair<Component, JsonElement>>();

            public GameObject Read(string json)
            {
                using (JsonDocument document = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
                {
                    _root = Build(document.RootElement.Clone(), null);
                }
                foreach (KeyValuePair<Component, JsonElement> entry in _fields)
                {
                    foreach (JsonProperty property in entry.Value.EnumerateObject())
                    {
                        SetMember(entry.Key, property.Name, property.Value);
                    }
                }
                foreach (Component c in _root.GetComponentsInChildren<Component>(true))
                {
                    Placeholders.Fill(c, 0);
                }
                return _root;
            }

            private GameObject Build(JsonElement e, GameObject parent)
            {
                JsonElement value;
                GameObject go = new GameObject(e.TryGetProperty("name", out value) ? value.GetString() : "GameObject");
                if (parent == null)
                {
                    go._template = true;
                    go._scene = null;
                }
                else
                {
                    go._transform._parent = parent._transform;
                    parent._transform._children.Add(go._transform);
                }
                if (e.TryGetProperty("active", out value))
                {
                    go._activeSelf = value.GetBoolean();
                }
                if (e.TryGetProperty("tag", out value))
                {
                    go.tag = value.GetString();
                }
                if (e.TryGetProperty("layer", out value))
                {
                    go.layer = value.ValueKind == JsonValueKind.Number ? value.GetInt32() : LayerMask.NameToLayer(value.GetString());
                }
                if (e.TryGetProperty("components", out value))
                {
                    foreach (JsonElement entry in value.EnumerateArray())
                    {
                        Component c = go.AddComponentInternal(FindType(entry.GetProperty("type").GetString()));
                        JsonElement fields;
                        if (entry.TryGetProperty("fields", out fields))
                        {
                            _fields.Add(new KeyValuePair<Component, JsonElement>(c, fields));
                        }
                    }
                }
                if (e.TryGetProperty("children", out value))
                {
                    foreach (JsonElement child in value.EnumerateArray())
                    {
                        Build(child, go);
                    }
                }
                return go;
            }

            private void SetMember(object target, string name, JsonElement value)
            {
                for (Type t = target.GetType(); t != null; t = t.BaseType)
                {
                    FieldInfo field = t.GetField(name, Members | BindingFlags.DeclaredOnly);
                    if (field != null)
                    {
                        field.SetValue(target, Convert(value, field.FieldType));
                        return;
                    }
                    PropertyInfo property = t.GetProperty(name, Members | BindingFlags.DeclaredOnly);
                    if (property != null && property.GetSetMethod(true) != null)
                    {
                        property.SetValue(target, Convert(value, property.PropertyType));
                        return;
                    }
                }
                throw new InvalidOperationException("Prefab: " + target.GetType().Name + " has no field " + name);
            }

            private object Convert(JsonElement value, Type type)
            {
                if (value.ValueKind == JsonValueKind.Null)
                {
                    return null;
                }
                if (typeof(Object).IsAssignableFrom(type))
                {
                    return Reference(value.GetString(), type);
                }
                if (type.IsArray && value.ValueKind == JsonValueKind.Array)
                {
                    Type element = type.GetElementType();
                    Array array = Array.CreateInstance(element, value.GetArrayLength());
                    int i = 0;
                    foreach (JsonElement item in value.EnumerateArray())
                    {
                        array.SetValue(Convert(item, element), i++);
                    }
                    return array;
                }
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && value.ValueKind == JsonValueKind.Array)
                {
                    IList list = (IList)Activator.CreateInstance(type);
                    foreach (JsonElement item in value.EnumerateArray())
                    {
                        list.Add(Convert(item, type.GetGenericArguments()[0]));
                    }
                    return list;
                }
                if (value.ValueKind == JsonValueKind.Object && type.Assembly != typeof(object).Assembly && !type.IsPrimitive)
                {
                    // A struct or plain class of the game's or the engine's: member by member (so it may hold references).
                    object instance = type.IsValueType || type.GetConstructor(Type.EmptyTypes) == null
                        ? System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type)
                        : Activator.CreateInstance(type);
                    foreach (JsonProperty property in value.EnumerateObject())
                    {
                        SetMember(instance, property.Name, property.Value);
                    }
                    return instance;
                }
                return JsonSerializer.Deserialize(value.GetRawText(), type, _options);
            }

            private Object Reference(string text, Type type)
            {
                if (text.StartsWith("@"))
                {
                    return Load(text.Substring(1), type);
                }
                if (!text.StartsWith("#"))
                {
                    throw new InvalidOperationException("Prefab: bad reference " + text);
                }
                string path = text.Substring(1);
                string componentName = null;
                int colon = path.IndexOf(':');
                if (colon >= 0)
                {
                    componentName = path.Substring(colon + 1);
                    path = path.Substring(0, colon);
                }
                GameObject go = _root;
                foreach (string part in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
                {
                    Transform next = null;
                    foreach (Transform child in go._transform._children)
                    {
                        if (child._gameObject.name == part)
                        {
                            next = child;
                            break;
                        }
                    }
                    if (next == null)
                    {
                        throw new InvalidOperationException("Prefab: no object " + text);
                    }
                    go = next._gameObject;
                }
                if (componentName != null)
                {
                    return go.GetComponent(FindType(componentName));
                }
                if (type == typeof(GameObject))
                {
                    return go;
                }
                return go.GetComponent(type);
            }
        }
    }
}
