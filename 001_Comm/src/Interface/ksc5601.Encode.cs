using System;
using System.Collections.Generic;

namespace Comm.Interface
{
    public partial class ksc5601
    {
        /// <summary>
        /// Mapped chars become two bytes, high byte first (0xABCD gives 0xAB, 0xCD). Unmapped chars
        /// below 255 become one byte, and anything else throws.
        /// </summary>
        public static byte[] unicode2ksc5601(string text)
        {
            List<byte> ret = new List<byte>();
            foreach (char ch in text)
            {
                if (unicode2ksc.ContainsKey(ch))
                {
                    char chKsc = unicode2ksc[ch];
                    ret.Add((byte)(chKsc >> 8));
                    ret.Add((byte)(chKsc & 0xFF));
                }
                else if (ch < 255)
                {
                    ret.Add((byte)ch);
                }
                else
                {
                    throw new ApplicationException("Not supported character: " + ch);
                }
            }

            return ret.ToArray();
        }


    }

   


}
