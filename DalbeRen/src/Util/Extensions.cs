/*
 * Compares and copies objects by round-tripping them through in-memory serialization. ValueEquals
 * compares two objects by their serialized bytes. DeepCloneByJson and DeepCloneByBinary build an
 * independent copy by serializing and reading it back. The methods share no state; each call
 * creates its own streams and serializer.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Json;

namespace DalbeRen.Util
{
    /// <summary>
    /// 拡張メソッドをまとめたクラス
    /// </summary>
    public static class Extensions
    {

        /// <summary>
        /// オブジェクトの全フィールドが等しいかどうかを判定し、
        /// 等しいならばtrue、異なるならばfalseを返す。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="self">比較対象</param>
        /// <param name="other">比較対象</param>
        /// <returns></returns>
        public static bool ValueEquals<T>(this T self, T other)
        {
            // Equality here means both objects produce identical BinaryFormatter output, so both
            // must be serializable; a difference in any field anywhere in either object graph
            // changes the bytes and gives false.
            var formatter = new BinaryFormatter();

            using (var ms = new MemoryStream())
            using (var ms2 = new MemoryStream())
            {
                formatter.Serialize(ms, self);
                formatter.Serialize(ms2, other);

                // Serialize leaves each stream positioned at its end, so both are rewound before
                // their whole content is copied into the arrays.
                ms.Position = 0;
                ms2.Position = 0;

                var byte1 = new byte[ms.Length];
                var byte2 = new byte[ms2.Length];

                ms.Read(byte1, 0, byte1.Length);
                ms2.Read(byte2, 0, byte2.Length);

                // Compares element by element; arrays of different length compare unequal.
                return byte1.SequenceEqual(byte2);
            }
        }

        /// <summary>
        /// オブジェクトのディープコピーを返す。
        /// (完全に同一なインスタンスではなく、値が等しいだけの別インスタンスを作る)
        /// (DataContractアトリビュートがついているクラスが対象。)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="src"></param>
        /// <returns></returns>
        public static T DeepCloneByJson<T>(this T src)
        {
            using (var memoryStream = new MemoryStream())
            {
                // The serializer is built for the static type T rather than the runtime type of
                // src, and ReadObject creates a new graph from the JSON it wrote.
                var serializer = new DataContractJsonSerializer(typeof(T));
                serializer.WriteObject(memoryStream, src);
                // WriteObject leaves the position at the end; without rewinding, ReadObject would
                // find no data to read.
                memoryStream.Seek(0, SeekOrigin.Begin);
                return (T)serializer.ReadObject(memoryStream);
            }
        }

        /// <summary>
        /// オブジェクトのディープコピーを返す。
        /// (完全に同一なインスタンスではなく、値が等しいだけの別インスタンスを作る)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="src"></param>
        /// <returns></returns>
        public static T DeepCloneByBinary<T>(this T src)
        {
            using (var ms = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                // BinaryFormatter needs Serializable types and copies private fields as well.
                formatter.Serialize(ms, src);
                ms.Seek(0, SeekOrigin.Begin);
                // Deserialize constructs a new object graph, so the returned copy shares no
                // references with src.
                return (T)formatter.Deserialize(ms);
            }
        }

    }
}
