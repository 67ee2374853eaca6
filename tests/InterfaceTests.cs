/*
 * Runs Interface_CPE's calls against an HttpListener from ClientService.Server on a free loopback
 * port. It checks WebAgent's posting and its failure message, then feeds hand-written XML to
 * XmlManager's parsers and builders, and checks Base's Base64, Base64-check and URL-encoding
 * helpers. Tests that aim Interface_CPE at the local server overwrite the static
 * Base.strCalderen_Url and restore it in finally, so that address is state shared between tests.
 * The listener is closed in the same finally.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Comm.Interface;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Interface_CPE against the ClientService stand-in, then the XmlManager parsers and builders
    /// and the Base rules behind it.
    /// </summary>
    public class InterfaceTests
    {
        /// <summary>
        /// Binding to port 0 lets the OS pick an unused loopback port. The probe is stopped before
        /// returning, so the port is free again, but something else could take it before the test's
        /// server binds it.
        /// </summary>
        internal static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void EveryCallIsRefusedAndLeavesTheUsersDataAsItWas()
        {
            // Base.strCalderen_Url is static, so the old value is kept here and put back in
            // finally even when an assert throws.
            string saved = Base.strCalderen_Url;
            int port = FreePort();
            HttpListener server = ClientService.Server.Start(port);
            try
            {
                // Interface_CPE reads this static, so it must be set before the first call below.
                Base.strCalderen_Url = ClientService.Server.Url(port);
                Interface_CPE cpe = new Interface_CPE();
                // The user fields and the ref strings start with known values, so the last two
                // asserts can show that refused replies leave them untouched.
                UserData user = new UserData { strAuthKey = "old", strServiceEnddate = "2024-12-31", productLevel = "2", isFree = "N" };
                List<RankData> ranks = new List<RankData> { new RankData { ID = 4, 카테고리 = "쇼핑", 기존순위 = 9, 변경순위 = 2 } };
                string msg = "", key = "k", authKey = "a", customer = "c", normalKey = "nk", normalSecret = "ns";
                // Refused is the result code in the server's replies, and each call must return it
                // rather than 0 or -1.
                int refused = ClientService.Server.Refused;

                // The message after each call carries the user name that was sent, so the request
                // reached the server with the name intact, Korean text included.
                Assert.Equal(refused, cpe.Login("홍길동", "pw", 7, ref user, ref msg));
                Assert.Equal("login: no such user '홍길동'", msg);
                Assert.Equal(refused, cpe.Logout("old", "kim", 7));
                Assert.Equal(refused, cpe.GetValidation("old", "kim", 5, 7, ref msg));
                Assert.Equal("validation: no such user 'kim'", msg);
                Assert.Equal(refused, cpe.GetServiceInfo("old", "lee", 5, 7, ref user, ref msg));
                Assert.Equal("serviceinfo: no such user 'lee'", msg);
                // This message has no user name because GetOpenAPIInfo and GetOpenAPIAllInfo take
                // only an auth key.
                Assert.Equal(refused, cpe.GetOpenAPIInfo("old", 3, ref msg, ref key, ref authKey, ref customer));
                Assert.Equal("openapikey: no such user", msg);
                Assert.Equal(refused, cpe.GetOpenAPIAllInfo("old", ref msg, ref key, ref authKey, ref customer, ref normalKey, ref normalSecret));
                Assert.Equal("openapikey_all: no such user", msg);
                Assert.Equal(refused, cpe.SenRankSMS("old", "park", 5, 7, "01012345678", ref ranks, ref msg));
                Assert.Equal("ranksms: no such user 'park'", msg);

                // Tuples compare element by element, so one assert covers all four UserData
                // fields.
                Assert.Equal(("old", "2024-12-31", "2", "N"), (user.strAuthKey, user.strServiceEnddate, user.productLevel, user.isFree));
                Assert.Equal(("k", "a", "c", "nk", "ns"), (key, authKey, customer, normalKey, normalSecret));
            }
            finally
            {
                Base.strCalderen_Url = saved;
                server.Close();
            }
        }

        /// <summary>
        /// A body with Korean text in it is sent whole, its length counted in UTF-8 bytes.
        /// </summary>
        [Fact]
        public void WebAgentPostsANonAsciiBodyWhole()
        {
            int port = FreePort();
            HttpListener server = ClientService.Server.Start(port);
            try
            {
                string reply = "", msg = "";
                // The body is form-style xmlstr=..., and the URL ends in the ranksms path plus
                // '?'. The second argument to Assert.True is shown only when posting fails.
                Assert.True(WebAgent.GetPostData(ClientService.Server.Url(port) + "ranksms?", "xmlstr=<data><type>쇼핑</type></data>", ref reply, ref msg), msg);
                // Parsing the reply proves a whole XML body came back. The message carries no
                // name, which fits a body with no userid element.
                Assert.Equal(ClientService.Server.Refused, new XmlManager().Parser_Result(reply, ref msg));
                Assert.Equal("ranksms: no such user", msg);
            }
            finally
            {
                server.Close();
            }
        }

        [Fact]
        public void AClosedPortGivesMinusOneWithWebAgentsMessage()
        {
            string saved = Base.strCalderen_Url;
            try
            {
                // Nothing listens on this port, so the connection fails and GetValidation returns
                // -1 before any XML is parsed.
                Base.strCalderen_Url = ClientService.Server.Url(FreePort());
                string msg = "";
                Assert.Equal(-1, new Interface_CPE().GetValidation("old", "kim", 5, 7, ref msg));
                // WebAgent gives the WebException's message plus a newline.
                Assert.Matches(@"^\S.*\n$", msg);
            }
            finally
            {
                Base.strCalderen_Url = saved;
            }
        }

        /// <summary>
        /// The first resultmsg is Base64 and is decoded. The second is not valid Base64, because of
        /// its length and space, so it is passed through as sent. The third has no resultmsg, so
        /// the parser returns -1 with its own parse-error message.
        /// </summary>
        [Theory]
        [InlineData("<data><resultvalue>0</resultvalue><resultmsg>7ISx6rO1</resultmsg></data>", 0, "성공")]
        [InlineData("<data><resultvalue>3</resultvalue><resultmsg>no user</resultmsg></data>", 3, "no user")]
        [InlineData("<data><resultvalue>0</resultvalue></data>", -1, "XML 파싱 오류")]
        public void ParserResultDecodesABase64MessageAndFailsOnAMissingElement(string xml, int expected, string expectedMsg)
        {
            string msg = "";
            Assert.Equal(expected, new XmlManager().Parser_Result(xml, ref msg));
            Assert.Equal(expectedMsg, msg);
        }

        [Fact]
        public void LoginDataNeedsOnlyTheAuthKey()
        {
            XmlManager xml = new XmlManager();
            string msg = "", authKey = "";
            // A resultvalue of 5 still returns true and leaves msg empty, because only the authkey
            // element is required. Its Base64 value is decoded into authKey.
            Assert.True(xml.Parser_LoginData("<data><resultvalue>5</resultvalue><authkey>QUJD</authkey></data>", ref msg, ref authKey));
            Assert.Equal(("", "ABC"), (msg, authKey));
            // Without authkey the call returns false and sets the parser's own error message.
            Assert.False(xml.Parser_LoginData("<data><resultvalue>0</resultvalue></data>", ref msg, ref authKey));
            Assert.Equal("Parser_LoginData 파싱 오류", msg);
        }

        [Fact]
        public void ValidationInfoReadsAPlainServiceTerm()
        {
            string msg = "";
            int term = 0;
            // serviceterm is read as a plain integer, not as Base64.
            Assert.Equal(0, new XmlManager().Parser_ValidationInfo("<data><resultvalue>0</resultvalue><resultmsg>OK</resultmsg><serviceterm>30</serviceterm></data>", ref msg, ref term));
            Assert.Equal(30, term);
        }

        [Fact]
        public void ServiceInfoDecodesItsFieldsOneByOne()
        {
            XmlManager xml = new XmlManager();
            string msg = "", end = "", level = "", free = "";
            Assert.Equal(0, xml.Parser_ServiceInfo("<data><resultvalue>0</resultvalue><resultmsg>OK</resultmsg>"
                + "<service_enddate>MjAyNS0wNi0zMA==</service_enddate><product_level>Mw==</product_level><isfree>Tg==</isfree></data>",
                ref msg, ref end, ref level, ref free));
            Assert.Equal(("2025-06-30", "3", "N"), (end, level, free));

            // Clearing end and level shows which fields the failing parse still writes.
            end = level = "";
            Assert.Equal(-1, xml.Parser_ServiceInfo("<data><resultvalue>0</resultvalue><resultmsg>OK</resultmsg><service_enddate>MjAyNS0wNi0zMA==</service_enddate></data>",
                ref msg, ref end, ref level, ref free));
            // Fields are decoded in order and written as they go. service_enddate is therefore set
            // before the missing product_level makes the parse return -1, and level stays empty.
            Assert.Equal(("XML 파싱 오류", "2025-06-30", ""), (msg, end, level));
        }

        [Fact]
        public void OpenAPIKeyInfoDecodesTheKeys()
        {
            string msg = "", key = "", authKey = "", customer = "";
            Assert.Equal(0, new XmlManager().Parser_OpenAPIKeyInfo("<data><resultvalue>0</resultvalue><resultmsg>OK</resultmsg>"
                + "<apikey>QUs=</apikey><apiauthkey>QUE=</apiauthkey><customer_id>Nzc=</customer_id></data>",
                ref msg, ref key, ref authKey, ref customer));
            Assert.Equal(("AK", "AA", "77"), (key, authKey, customer));
        }

        [Fact]
        public void OpenAPIKeyAllInfoSortsBySiteAndTheFirstEntryWins()
        {
            string msg = "", key = "", authKey = "", customer = "", normalKey = "", normalSecret = "";
            // The entries are sorted by site. The result takes key, auth key and customer from the
            // first site-1 entry in document order, and the normal key and secret from the site-2
            // entry. Neither the second site-1 entry nor the site-01 entry changes any output.
            string xml = "<data><resultvalue>0</resultvalue><resultmsg>OK</resultmsg>"
                + "<api_data><site>2</site><apikey>TjE=</apikey><apiauthkey>UzE=</apiauthkey></api_data>"
                + "<api_data><site>1</site><apikey>QUs=</apikey><apiauthkey>QUE=</apiauthkey><customer_id>Nzc=</customer_id></api_data>"
                + "<api_data><site>01</site><apikey>TjI=</apikey><apiauthkey>UzI=</apiauthkey></api_data>"
                + "<api_data><site>1</site><apikey>Qks=</apikey><apiauthkey>QkE=</apiauthkey><customer_id>ODg=</customer_id></api_data></data>";
            Assert.Equal(0, new XmlManager().Parser_OpenAPIKeyAllInfo(xml, ref msg, ref key, ref authKey, ref customer, ref normalKey, ref normalSecret));
            Assert.Equal(("AK", "AA", "77", "N1", "S1"), (key, authKey, customer, normalKey, normalSecret));
        }

        [Fact]
        public void BuildersEncodeEachFieldAndTheWholeXml()
        {
            XmlManager xml = new XmlManager();
            // The expected text is written with each field in Base64 and then URL-encoded once as
            // a whole, matching what the builder must produce.
            Assert.Equal(Base.UrlEncode("<data><userid>7ZmN</userid><userpw>cHc=</userpw><app_code>Nw==</app_code></data>"),
                xml.Make_UserLogin("홍", "pw", "7"));
            Assert.Equal(Base.UrlEncode("<data><authkey>QUs=</authkey><openapitype>3</openapitype></data>"), xml.MakeXML_OpenAPIkeyInfo("AK", 3));
            // An openapitype of 0 leaves the element out entirely. A nonzero type is written as a
            // plain number, not Base64.
            Assert.Equal(Base.UrlEncode("<data><authkey>QUs=</authkey></data>"), xml.MakeXML_OpenAPIkeyInfo("AK", 0));

            List<RankData> ranks = new List<RankData>
            {
                new RankData { ID = 4, 카테고리 = "A", 기존순위 = 9, 변경순위 = 2 },
                new RankData { ID = 5, 카테고리 = "B", 기존순위 = 1, 변경순위 = 3 },
            };
            // totalcnt carries the number of items. Each RankData becomes one rank_item in list
            // order, with 카테고리, ID, 기존순위 and 변경순위 as type, id, orgrank and newrank, each in
            // Base64.
            Assert.Equal(Base.UrlEncode("<data><authkey>QUs=</authkey><userid>aWQ=</userid><product_code>NQ==</product_code><app_code>Nw==</app_code>"
                + "<smsnumber>MDEw</smsnumber><totalcnt>Mg==</totalcnt>"
                + "<rank_item><type>QQ==</type><id>NA==</id><orgrank>OQ==</orgrank><newrank>Mg==</newrank></rank_item>"
                + "<rank_item><type>Qg==</type><id>NQ==</id><orgrank>MQ==</orgrank><newrank>Mw==</newrank></rank_item></data>"),
                xml.MakeXML_RankSMS("AK", "id", "5", "7", "010", ref ranks));
        }

        [Fact]
        public void Base64IsUtf8()
        {
            // Each Korean syllable is three UTF-8 bytes, so the nine bytes give twelve Base64
            // characters with no padding.
            Assert.Equal("7ZmN6ri464+Z", Base.Base64Encoding("홍길동"));
            Assert.Equal("홍길동", Base.Base64Decoding("7ZmN6ri464+Z"));
        }

        /// <summary>
        /// Surrounding whitespace is ignored and the empty string counts as valid. A length that is
        /// not a multiple of four, '=' before the end, or a space inside makes the check fail.
        /// </summary>
        [Theory]
        [InlineData("QUJD", true)]
        [InlineData(" QUJD\n", true)]
        [InlineData("", true)]
        [InlineData("QUJ", false)]
        [InlineData("QU=D", false)]
        [InlineData("no user", false)]
        public void IsBase64StringChecksLengthAndAlphabet(string text, bool expected)
        {
            Assert.Equal(expected, Base.IsBase64String(text));
        }

        /// <summary>
        /// Every character is percent-encoded, letters included. 'a' is byte 0x61, and '한' is three
        /// UTF-8 bytes, each written as two uppercase hex digits.
        /// </summary>
        [Theory]
        [InlineData("a", "%61")]
        [InlineData("\t", "%09")]
        [InlineData("<한", "%3C%ED%95%9C")]
        public void UrlEncodeWritesEveryUtf8ByteAsTwoHexDigits(string text, string expected)
        {
            Assert.Equal(expected, Base.UrlEncode(text));
        }
    }
}
