// Stand-in for the maker's client sign-in and licence service that Comm.Interface.Interface_CPE
// posts to through Base.strCalderen_Url. A plain server written for this project, not the
// vendor's code: it reads each request and refuses it as a server that knows no user, so it
// never issues an authkey, a key or a success.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace ClientService
{
    /// <summary>
    /// Answers POSTs on /client/V1/ClientUser_Custom/&lt;endpoint&gt; whose form field xmlstr holds
    /// the request's &lt;data&gt; XML, URL-encoded.
    /// </summary>
    public class Server
    {
        /// <summary>
        /// The resultvalue of every reply.
        /// </summary>
        public const int Refused = 1;

        /// <summary>
        /// The address that Base.strCalderen_Url is set to, endpoints going after it.
        /// </summary>
        public static string Url(int port)
        {
            return "http://127.0.0.1:" + port + "/client/V1/ClientUser_Custom/";
        }

        /// <summary>
        /// Serves on 127.0.0.1:port until the returned listener is stopped or closed.
        /// </summary>
        public static HttpListener Start(int port)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(Url(port));
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        // Stopped or closed. Mono's IsListening stays true after Close.
                        return;
                    }
                    try
                    {
                        Answer(context);
                    }
                    catch (Exception)
                    {
                        // The client went away before the reply was written.
                    }
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        /// <summary>
        /// Replies &lt;data&gt;&lt;resultvalue&gt;1&lt;/resultvalue&gt;&lt;resultmsg&gt;Base64&lt;/resultmsg&gt;&lt;/data&gt;
        /// naming the endpoint and the request's userid, or HTTP 400 for a body it cannot read.
        /// </summary>
        static void Answer(HttpListenerContext context)
        {
            string[] segments = context.Request.Url.Segments;
            string reply;
            try
            {
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(WebUtility.UrlDecode(Field(body, "xmlstr")));
                XmlNode userid = xmlDoc.SelectSingleNode("data").SelectSingleNode("userid");

                string msg = segments[segments.Length - 1] + ": no such user";
                if (userid != null)
                {
                    msg += " '" + Encoding.UTF8.GetString(Convert.FromBase64String(userid.InnerText)) + "'";
                }
                reply = "<data><resultvalue>" + Refused + "</resultvalue><resultmsg>"
                    + Convert.ToBase64String(Encoding.UTF8.GetBytes(msg)) + "</resultmsg></data>";
            }
            catch (Exception)
            {
                context.Response.StatusCode = 400;
                context.Response.Close();
                return;
            }

            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static string Field(string body, string name)
        {
            foreach (string pair in body.Split('&'))
            {
                if (pair.StartsWith(name + "="))
                {
                    return pair.Substring(name.Length + 1);
                }
            }
            throw new FormatException("no " + name);
        }

        /// <summary>
        /// Takes the port (default 8765), prints the address and serves until killed.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            Start(port);
            Console.WriteLine(Url(port));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
