using System;
using System.Text;

namespace Comm.Interface
{
    public class Base
    {
        /// <summary>
        /// Every Interface_CPE request appends an endpoint name and "?" to this base.
        /// </summary>
        public static string strCalderen_Url = "https://www.client-service.example/client/V1/ClientUser_Custom/";

        public static string Base64Decoding(string str)
        {
            byte[] decByte = Convert.FromBase64String(str);
            return System.Text.Encoding.UTF8.GetString(decByte);
        }

        public static string Base64Encoding(string str)
        {
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(str));
        }

        /// <summary>
        /// The bytes come from ksc5601.unicode2ksc5601, so for non-ASCII text the result differs
        /// from Base64Encoding.
        /// </summary>
        public static string Base64Encoding_Han(string str)
        {
            return Convert.ToBase64String(ksc5601.unicode2ksc5601(str));
        }


        public static bool IsBase64String(string base64String)
        {
            base64String = base64String.Trim();
            // Example: "QUJD" passes, while "QUJ" fails the length check.
            return (base64String.Length % 4 == 0) && System.Text.RegularExpressions.Regex.IsMatch(base64String, @"^[a-zA-Z0-9\+/]*={0,3}$", System.Text.RegularExpressions.RegexOptions.None);
        }
        /// <summary>
        /// Every character, letters included, becomes "%" plus two hex digits for each of its UTF-8
        /// bytes, e.g. "a" gives "%61", "\t" gives "%09" and '한' gives "%ED%95%9C".
        /// </summary>
        public static string UrlEncode(string urlText)
        {
            string _temp = "";

            // encoding된 문장을 넣을 문자열
            string[] strings = new string[urlText.Length];
            for (int i = 0; i < urlText.Length; i++)
            {
                strings[i] = urlText[i].ToString();
                foreach (byte c in Encoding.UTF8.GetBytes(strings[i]))
                {
                    // 해당 문장을 %를 조합해 인코딩 한다
                    _temp += "%" + string.Format("{0:X2}", c);

                }
            }
            return _temp;
        }
    }
}
