// Reads and writes the save files: JSON through LitJson (public fields and properties), binary through protobuf-net.
using System.IO;
using LitJson;

namespace RalviTor.Framework
{
    public static class SerializeHelper
    {
        public static T LoadJson<T>(string path)
        {
            // Reads the whole file at once; a missing file throws instead of giving a default.
            return JsonMapper.ToObject<T>(File.ReadAllText(path));
        }

        public static void SaveJson<T>(T obj, string path)
        {
            // Overwrites any existing file at path.
            File.WriteAllText(path, JsonMapper.ToJson(obj));
        }

        public static T LoadProtoBuff<T>(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                return ProtoBuf.Serializer.Deserialize<T>(stream);
            }
        }

        public static void SaveProtoBuff<T>(T obj, string path)
        {
            // File.Create truncates an existing file first, and the using block closes the stream
            // even when serializing throws.
            using (var stream = File.Create(path))
            {
                ProtoBuf.Serializer.Serialize(stream, obj);
            }
        }
    }
}
