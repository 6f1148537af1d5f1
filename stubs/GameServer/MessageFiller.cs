// Stands in for the game server's data: fills a protobuf message from a JSON object, property by property.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace GameServer
{
    public static class MessageFiller
    {
        public static object Create(Type type, JsonElement json)
        {
            object message = Activator.CreateInstance(type);
            Fill(message, json);
            return message;
        }

        // Each JSON property sets the message property of the same name; nested messages and lists
        // too. byte[] is given as base64 text, an enum as its number or name.
        public static void Fill(object message, JsonElement json)
        {
            Type type = message.GetType();
            foreach (JsonProperty field in json.EnumerateObject())
            {
                PropertyInfo property = type.GetProperty(field.Name, BindingFlags.Instance | BindingFlags.Public);
                if (property == null)
                {
                    throw new InvalidDataException(type.Name + " has no field " + field.Name);
                }
                IList list = property.PropertyType != typeof(byte[]) && typeof(IList).IsAssignableFrom(property.PropertyType)
                    ? property.GetValue(message) as IList
                    : null;
                if (list != null)
                {
                    Type itemType = property.PropertyType.GetGenericArguments()[0];
                    foreach (JsonElement item in field.Value.EnumerateArray())
                    {
                        list.Add(Convert(itemType, item));
                    }
                }
                else
                {
                    property.SetValue(message, Convert(property.PropertyType, field.Value));
                }
            }
        }

        private static object Convert(Type type, JsonElement value)
        {
            if (type == typeof(string))
            {
                return value.GetString();
            }
            if (type == typeof(byte[]))
            {
                return value.GetBytesFromBase64();
            }
            if (type == typeof(bool))
            {
                return value.GetBoolean();
            }
            if (type.IsEnum)
            {
                return value.ValueKind == JsonValueKind.String
                    ? Enum.Parse(type, value.GetString())
                    : Enum.ToObject(type, value.GetInt64());
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                return System.Convert.ChangeType(value.GetRawText(), type, CultureInfo.InvariantCulture);
            }
            return Create(type, value);
        }
    }
}
