using System.IO;

namespace PhoneOverlap
{
    /// <summary>
    /// File helpers for Form1.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// How many leading bytes are read to guess a text file's encoding; enough for many lines.
        /// </summary>
        private const int BomBufferSize = 64 * 1024;

        /// <summary>
        /// Returns the file's leading bytes, at most BomBufferSize of them, so that
        /// TextEncodingDetect sees its byte order mark and its first lines.
        /// </summary>
        public static byte[] GetTextFileBOM(string filename)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(filename)))
            {
                return reader.ReadBytes(BomBufferSize);
            }
        }
    }
}
