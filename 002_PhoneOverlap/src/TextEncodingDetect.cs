namespace PhoneOverlap
{
    /// <summary>
    /// Guesses the encoding of a text buffer: a byte order mark first; without one, UTF-16 by
    /// where its zero bytes fall, then ASCII, UTF-8 or the system ANSI code page.
    /// </summary>
    public class TextEncodingDetect
    {
        public enum Encoding
        {
            None,           // Binary
            Ansi,           // 0-255
            Ascii,          // 0-127
            Utf8Bom,        // UTF8 with BOM
            Utf8Nobom,      // UTF8 without BOM
            Utf16LeBom,     // UTF16 LE with BOM
            Utf16LeNoBom,   // UTF16 LE without BOM
            Utf16BeBom,     // UTF16-BE with BOM
            Utf16BeNoBom    // UTF16-BE without BOM
        }

        /// <summary>
        /// Looks at the first size bytes of buffer. Zero bytes that fall mostly on odd offsets
        /// mean UTF-16 LE ("A\0"), mostly on even offsets UTF-16 BE; zero bytes on both mean
        /// binary (None). Without zero bytes: Ascii when every byte is below 0x80, Utf8Nobom
        /// when the bytes are valid UTF-8 with multi-byte sequences, else Ansi.
        /// </summary>
        public Encoding DetectEncoding(byte[] buffer, int size)
        {
            if (size >= 3 && buffer[0] == 0xEF && buffer[1] == 0xBB && buffer[2] == 0xBF)
                return Encoding.Utf8Bom;
            if (size >= 2 && buffer[0] == 0xFF && buffer[1] == 0xFE)
                return Encoding.Utf16LeBom;
            if (size >= 2 && buffer[0] == 0xFE && buffer[1] == 0xFF)
                return Encoding.Utf16BeBom;

            int evenZeros = 0;
            int oddZeros = 0;
            for (int i = 0; i < size; i++)
            {
                if (buffer[i] == 0)
                {
                    if (i % 2 == 0)
                        evenZeros++;
                    else
                        oddZeros++;
                }
            }

            if (evenZeros + oddZeros > 0)
            {
                if (evenZeros * 10 < oddZeros)
                    return Encoding.Utf16LeNoBom;
                if (oddZeros * 10 < evenZeros)
                    return Encoding.Utf16BeNoBom;
                return Encoding.None;
            }

            // A sequence cut off by the end of the buffer still counts as UTF-8, since the
            // buffer may hold only the start of the file.
            bool multiByte = false;
            int pos = 0;
            while (pos < size)
            {
                byte lead = buffer[pos];
                int trail = lead < 0x80 ? 0 : (lead & 0xE0) == 0xC0 ? 1 : (lead & 0xF0) == 0xE0 ? 2 : (lead & 0xF8) == 0xF0 ? 3 : -1;
                if (trail < 0)
                    return Encoding.Ansi;
                for (int k = 1; k <= trail && pos + k < size; k++)
                {
                    if ((buffer[pos + k] & 0xC0) != 0x80)
                        return Encoding.Ansi;
                }
                multiByte |= trail > 0;
                pos += trail + 1;
            }

            return multiByte ? Encoding.Utf8Nobom : Encoding.Ascii;
        }
    }
}
