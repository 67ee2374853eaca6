using System.IO;
using System.Text;
using System.Net;
using System.Windows.Forms;

namespace Comm.Interface
{
    public class WebAgent
    {
        /// <summary>
        /// HTTPS_POST 통신을 통해서 데이터를 전송한다.
        /// </summary>
        /// <param name="serverAddress">주소</param>
        /// <param name="postData">데이터 type=rank&amp;keyword=good&amp;...</param>
        /// <param name="strRevData">Web응답 문자열</param>
        /// <param name="strErrMsg">에러 메시지</param>
        /// <returns></returns>
        public static bool GetPostData(string serverAddress, string postData, ref string strRevData, ref string strErrMsg)
        {
            // Only WebException is caught, so an HTTP error status returns false while other
            // exceptions, such as a malformed address, reach the caller. On failure strRevData is
            // left unchanged.
            bool result = true;
            try
            {
                HttpWebRequest objWebRequest = (HttpWebRequest)HttpWebRequest.Create(serverAddress);
                objWebRequest.Method = "POST";

                objWebRequest.ContentLength = Encoding.UTF8.GetByteCount(postData);
                objWebRequest.ContentType = "application/x-www-form-urlencoded";

                // The body must be written and this stream closed before GetResponse, which sends
                // the request.
                // StreamWriter writes UTF-8, the encoding ContentLength is counted in.
                using (StreamWriter sw = new StreamWriter(objWebRequest.GetRequestStream()))
                {
                    sw.Write(postData, 0, postData.Length);
                }

                using (HttpWebResponse objWebResponse = (HttpWebResponse)objWebRequest.GetResponse())
                // StreamReader decodes the reply as UTF-8 unless a byte-order mark says otherwise.
                using (StreamReader sr = new StreamReader(objWebResponse.GetResponseStream()))
                {
                    strRevData = sr.ReadToEnd();
                }
            }
            catch (WebException e)
            {
                strErrMsg = e.Message + "\n";
                if (e.Response != null)
                    e.Response.Close();
                result = false;
            }
            return result;
        }
    }
}
