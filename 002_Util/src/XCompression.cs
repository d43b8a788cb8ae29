/*
 * Converts strings to and from a compact text form. Compression gzips the UTF-8 bytes and
 * Base64-encodes the result; DeCompression decodes the Base64, gunzips it and reads the text back,
 * so it expects data in the form Compression produces.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace Util
{
    public class XCompression
    {
        #region GZip
        public static string Compression(string str)
        {
            byte[] src = System.Text.Encoding.UTF8.GetBytes(str);
            byte[] compressed;

            using (MemoryStream ms = new MemoryStream())
            {
                // The gzip stream is disposed before ToArray, so its final block and footer are
                // already written into ms; reading any earlier would give truncated data.
                using (GZipStream stream = new GZipStream(ms, CompressionMode.Compress))
                {
                    stream.Write(src, 0, src.Length);
                }
                compressed = ms.ToArray();
            }
            return Convert.ToBase64String(compressed);
        }
        public static string DeCompression(string compressedStr)
        {
            string outStr = null;
            byte[] compressed = Convert.FromBase64String(compressedStr);
            using (MemoryStream ms = new MemoryStream(compressed))
            {
                using (GZipStream zipStream = new GZipStream(ms, CompressionMode.Decompress))
                {
                    // StreamReader defaults to UTF-8, which matches Compression; an empty original
                    // string comes back as an empty string.
                    using (StreamReader reader = new StreamReader(zipStream))
                    {
                        outStr = reader.ReadToEnd();
                    }
                }
            }
            return outStr;
        }
        #endregion
    }
}
