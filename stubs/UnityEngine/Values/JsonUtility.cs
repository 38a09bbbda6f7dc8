// Stand-in for the Unity engine: JsonUtility, with Unity's rules: public and [SerializeField] instance fields (not
// properties, not [NonSerialized]) of numbers, bools, strings, enums (as numbers), [Serializable] classes and structs,
// and arrays/List<T> of those; missing keys keep the field's value, unknown keys are ignored.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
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
            JsonWriterOptions options = new JsonWriterOptions
            {
                Indented = prettyPrint,
                IndentSize = 4,
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
                SkipValidation = true
            };
            using (MemoryStream stream = new MemoryStream())
            {
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, options))
                {
                    if (IsLeaf(obj.GetType()) || IsList(obj.GetType()))
                    {
                        writer.WriteStartObject();
                        writer.WriteEndObject();
                    }
                    else
                    {
                        WriteObject(writer, obj, 0);
                    }
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public static T FromJson<T>(string json)
        {
            return (T)FromJson(json, typeof(T));
        }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            }
            object target = New(type);
            Read(json, target);
            return target;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return;
            }
            Read(json, objectToOverwrite);
        }

        static void Read(string json, object target)
        {
            JsonDocumentOptions options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
            JsonDocument doc;
            try
            {
                doc = JsonDocument.Parse(json, options);
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message);
            }
            using (doc)
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object)
                {
                    throw new ArgumentException("JSON must represent an object type.");
                }
                ReadObject(doc.RootElement, target);
            }
        }

        static object New(Type type)
        {
            if (type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
        }

        // The fields Unity serializes, base class first.
        static List<FieldInfo> Fields(Type type)
        {
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(ValueType); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            List<FieldInfo> fields = new List<FieldInfo>();
            foreach (Type t in chain)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && Supported(f.FieldType))
                    {
                        fields.Add(f);
                    }
                }
            }
            return fields;
        }

        static bool IsLeaf(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal);
        }

        static bool IsList(Type t)
        {
            return t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));
        }

        static Type ElementType(Type t)
        {
            return t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
        }

        static bool IsSerializableStruct(Type t)
        {
            // A type derived from UnityEngine.Object fails this test, so fields of such types are
            // neither written nor read in this stub, whereas Unity writes such a reference as the
            // object's instanceID.
            return !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                && t.Assembly != typeof(object).Assembly && t.IsDefined(typeof(SerializableAttribute), false) && !IsLeaf(t);
        }

        static bool Supported(Type t)
        {
            if (IsLeaf(t))
            {
                return true;
            }
            if (IsList(t))
            {
                Type e = ElementType(t);
                return t.IsArray ? t.GetArrayRank() == 1 && (IsLeaf(e) || IsSerializableStruct(e)) : IsLeaf(e) || IsSerializableStruct(e);
            }
            return IsSerializableStruct(t);
        }

        // Like Unity, null objects are written with their default fields, down to 10 levels.
        static void WriteObject(Utf8JsonWriter writer, object obj, int depth)
        {
            writer.WriteStartObject();
            if (depth <= 10)
            {
                foreach (FieldInfo f in Fields(obj.GetType()))
                {
                    writer.WritePropertyName(f.Name);
                    WriteValue(writer, f.FieldType, f.GetValue(obj), depth + 1);
                }
            }
            writer.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter writer, Type type, object value, int depth)
        {
            if (type == typeof(string))
            {
                writer.WriteStringValue((string)value ?? "");
            }
            else if (type == typeof(bool))
            {
                writer.WriteBooleanValue((bool)value);
            }
            else if (type == typeof(float) || type == typeof(double))
            {
                writer.WriteRawValue(FormatReal(Convert.ToDouble(value), type == typeof(float)), true);
            }
            else if (type.IsEnum)
            {
                writer.WriteNumberValue(Convert.ToInt64(value));
            }
            else if (type == typeof(char))
            {
                writer.WriteNumberValue((int)(char)value);
            }
            else if (type == typeof(ulong))
            {
                writer.WriteNumberValue((ulong)value);
            }
            else if (IsLeaf(type))
            {
                writer.WriteNumberValue(Convert.ToInt64(value));
            }
            else if (IsList(type))
            {
                Type e = ElementType(type);
                writer.WriteStartArray();
                if (value != null)
                {
                    foreach (object item in (IEnumerable)value)
                    {
                        WriteValue(writer, e, item, depth);
                    }
                }
                writer.WriteEndArray();
            }
            else
            {
                WriteObject(writer, value ?? New(type), depth);
            }
        }

        // Unity writes reals with a decimal point: 1.0, 0.5, 1e-05.
        static string FormatReal(double value, bool single)
        {
            string s = single ? ((float)value).ToString("R", CultureInfo.InvariantCulture) : value.ToString("R", CultureInfo.InvariantCulture);
            if (s.IndexOfAny(new[] { '.', 'E', 'e', 'N', 'I' }) < 0)
            {
                s += ".0";
            }
            return s;
        }

        static void ReadObject(JsonElement element, object target)
        {
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                JsonElement value;
                if (!element.TryGetProperty(f.Name, out value))
                {
                    continue;
                }
                object current = f.GetValue(target);
                object read;
                if (ReadValue(value, f.FieldType, current, out read))
                {
                    f.SetValue(target, read);
                }
            }
        }

        static bool ReadValue(JsonElement value, Type type, object current, out object result)
        {
            result = null;
            if (value.ValueKind == JsonValueKind.Null)
            {
                return false;
            }
            if (type == typeof(string))
            {
                result = value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
                return true;
            }
            if (type == typeof(bool))
            {
                if (value.ValueKind == JsonValueKind.True || value.ValueKind == JsonValueKind.False)
                {
                    result = value.GetBoolean();
                    return true;
                }
                double d;
                if (TryNumber(value, out d))
                {
                    result = d != 0.0;
                    return true;
                }
                return false;
            }
            if (type.IsEnum)
            {
                double d;
                if (TryNumber(value, out d))
                {
                    result = Enum.ToObject(type, (long)d);
                    return true;
                }
                if (value.ValueKind == JsonValueKind.String && Enum.IsDefined(type, value.GetString()))
                {
                    result = Enum.Parse(type, value.GetString());
                    return true;
                }
                return false;
            }
            if (IsLeaf(type))
            {
                double d;
                if (!TryNumber(value, out d))
                {
                    return false;
                }
                if (type == typeof(long) && value.ValueKind == JsonValueKind.Number && value.TryGetInt64(out long l))
                {
                    result = l;
                }
                else if (type == typeof(ulong) && value.ValueKind == JsonValueKind.Number && value.TryGetUInt64(out ulong ul))
                {
                    result = ul;
                }
                else if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
                {
                    result = Convert.ChangeType(d, type, CultureInfo.InvariantCulture);
                }
                else
                {
                    result = Convert.ChangeType(Math.Truncate(d), type, CultureInfo.InvariantCulture);
                }
                return true;
            }
            if (IsList(type))
            {
                if (value.ValueKind != JsonValueKind.Array)
                {
                    return false;
                }
                Type e = ElementType(type);
                IList items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(e));
                foreach (JsonElement item in value.EnumerateArray())
                {
                    object read;
                    items.Add(ReadValue(item, e, null, out read) ? read : (e.IsValueType ? Activator.CreateInstance(e) : IsLeaf(e) ? null : New(e)));
                }
                if (type.IsArray)
                {
                    Array array = Array.CreateInstance(e, items.Count);
                    items.CopyTo(array, 0);
                    result = array;
                }
                else
                {
                    result = items;
                }
                return true;
            }
            if (value.ValueKind != JsonValueKind.Object)
            {
                return false;
            }
            result = current ?? New(type);
            ReadObject(value, result);
            return true;
        }

        static bool TryNumber(JsonElement value, out double d)
        {
            d = 0.0;
            if (value.ValueKind == JsonValueKind.Number)
            {
                d = value.GetDouble();
                return true;
            }
            return value.ValueKind == JsonValueKind.String
                && double.TryParse(value.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
        }
    }
}
