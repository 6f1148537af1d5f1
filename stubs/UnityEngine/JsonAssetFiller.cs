// Stands in for the Unity engine: serialized ScriptableObject assets, read from JSON files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    // A ScriptableObject asset is a JSON object of its serialized fields (public or
    // [SerializeField]); an optional "$type" member names its type, which an untyped load needs.
    // A string given for an engine object field is a resource path loaded into it.
    internal static class JsonAssetFiller
    {
        public static ScriptableObject LoadScriptableObject(byte[] bytes, Type requested)
        {
            JsonDocument doc;
            try
            {
                doc = JsonDocument.Parse(bytes, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip });
            }
            catch (JsonException)
            {
                return null;
            }
            using (doc)
            {
                JsonElement root = doc.RootElement;
                if (root.ValueKind != JsonValueKind.Object)
                {
                    return null;
                }
                Type type = null;
                JsonElement typeName;
                if (root.TryGetProperty("$type", out typeName) && typeName.ValueKind == JsonValueKind.String)
                {
                    type = AssetLoader.FindType(typeName.GetString(), typeof(ScriptableObject));
                }
                if (type == null || !requested.IsAssignableFrom(type))
                {
                    type = requested;
                }
                if (type.IsAbstract || !typeof(ScriptableObject).IsAssignableFrom(type))
                {
                    return null;
                }
                ScriptableObject so = (ScriptableObject)AssetLoader.CreateBlank(type);
                Fill(so, root);
                FillDefaults(so, 0);
                return so;
            }
        }

        public static bool IsSerialized(FieldInfo field)
        {
            if (field.IsStatic || field.IsInitOnly || field.IsLiteral)
            {
                return false;
            }
            if (field.IsPublic)
            {
                return !field.IsNotSerialized;
            }
            return field.IsDefined(typeof(SerializeField), true);
        }

        // Every serialized field of the type and its bases, down to the engine's own classes.
        public static List<FieldInfo> SerializedFields(Type type)
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            for (Type t = type; t != null && !(typeof(Object).IsAssignableFrom(t) && t.Assembly == typeof(Object).Assembly); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerialized(field))
                    {
                        fields.Add(field);
                    }
                }
            }
            return fields;
        }

        // As the engine's deserialisation leaves them: no serialized string, list, array or
        // [Serializable] class field is null.
        public static void FillDefaults(object target, int depth)
        {
            if (depth > 7)
            {
                return;
            }
            foreach (FieldInfo field in SerializedFields(target.GetType()))
            {
                Type type = field.FieldType;
                object value = field.GetValue(target);
                if (value == null)
                {
                    if (type == typeof(string))
                    {
                        value = string.Empty;
                    }
                    else if (type.IsArray)
                    {
                        value = Array.CreateInstance(type.GetElementType(), 0);
                    }
                    else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        value = Activator.CreateInstance(type);
                    }
                    else if (type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(type)
                        && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                    {
                        value = AssetLoader.CreateBlank(type);
                        FillDefaults(value, depth + 1);
                    }
                    field.SetValue(target, value);
                }
                else if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(type) && type != typeof(string) && !(value is IEnumerable))
                {
                    FillDefaults(value, depth + 1);
                }
                else if (type.IsArray && type.GetElementType().IsClass && type.GetElementType().IsDefined(typeof(SerializableAttribute), false)
                    && !typeof(Object).IsAssignableFrom(type.GetElementType()) && type.GetElementType() != typeof(string))
                {
                    // The engine serializes every element of an array field it holds: none stays null.
                    Array array = (Array)value;
                    for (int i = 0; i < array.Length; i++)
                    {
                        if (array.GetValue(i) == null)
                        {
                            object element = AssetLoader.CreateBlank(type.GetElementType());
                            FillDefaults(element, depth + 1);
                            array.SetValue(element, i);
                        }
                    }
                }
            }
        }

        private static void Fill(object target, JsonElement json)
        {
            foreach (FieldInfo field in SerializedFields(target.GetType()))
            {
                JsonElement value;
                if (json.TryGetProperty(field.Name, out value))
                {
                    field.SetValue(target, Convert(value, field.FieldType, field.GetValue(target)));
                }
            }
        }

        private static object Convert(JsonElement json, Type type, object current)
        {
            if (json.ValueKind == JsonValueKind.Null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type == typeof(string))
            {
                return json.ValueKind == JsonValueKind.String ? json.GetString() : json.GetRawText();
            }
            if (type.IsEnum)
            {
                if (json.ValueKind == JsonValueKind.String)
                {
                    return Enum.Parse(type, json.GetString(), true);
                }
                return Enum.ToObject(type, json.GetInt64());
            }
            if (type == typeof(bool))
            {
                return json.ValueKind == JsonValueKind.Number ? json.GetInt32() != 0 : json.GetBoolean();
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                if (json.ValueKind == JsonValueKind.String)
                {
                    return System.Convert.ChangeType(json.GetString(), type, System.Globalization.CultureInfo.InvariantCulture);
                }
                if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
                {
                    return System.Convert.ChangeType(json.GetDouble(), type);
                }
                return System.Convert.ChangeType(json.GetInt64(), type);
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                return json.ValueKind == JsonValueKind.String ? Resources.Load(json.GetString(), type) : null;
            }
            if (type.IsArray)
            {
                Type element = type.GetElementType();
                Array array = Array.CreateInstance(element, json.GetArrayLength());
                int i = 0;
                foreach (JsonElement item in json.EnumerateArray())
                {
                    array.SetValue(Convert(item, element, null), i++);
                }
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type element = type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(type);
                foreach (JsonElement item in json.EnumerateArray())
                {
                    list.Add(Convert(item, element, null));
                }
                return list;
            }
            object nested = current ?? AssetLoader.CreateBlank(type);
            Fill(nested, json);
            if (!type.IsValueType)
            {
                FillDefaults(nested, 1);
            }
            return nested;
        }
    }
}
