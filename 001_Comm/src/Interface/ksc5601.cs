using System.Collections.Generic;
using System.Text;

namespace Comm.Interface
{
    public partial class ksc5601
    {
        //https://unicode.org/Public/MAPPINGS/OBSOLETE/EASTASIA/KSC/KSC5601.TXT
        private static Dictionary<char, char> unicode2ksc = new Dictionary<char, char>();

        /// <summary>
        /// Fills unicode2ksc once with every two-byte KS C 5601 code in its EUC form
        /// (0xA1A1..0xFEFE), taken from the platform's EUC-KR code page: '한' gives 0xC7D1.
        /// </summary>
        static ksc5601()
        {
            Encoding eucKr = Encoding.GetEncoding(51949);
            for (int high = 0xA1; high <= 0xFE; high++)
            {
                for (int low = 0xA1; low <= 0xFE; low++)
                {
                    char[] chars = eucKr.GetChars(new byte[] { (byte)high, (byte)low });
                    if (chars.Length == 1 && chars[0] > 0x7F && chars[0] != '\uFFFD' && !unicode2ksc.ContainsKey(chars[0]))
                    {
                        unicode2ksc.Add(chars[0], (char)((high << 8) | low));
                    }
                }
            }
        }
    }
}
