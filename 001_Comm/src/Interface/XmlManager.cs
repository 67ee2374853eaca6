using System;
using System.Collections.Generic;
using System.Xml;


namespace Comm.Interface
{
    /// <summary>
    /// Builds request bodies as a &lt;data&gt; root with one child per field, and parses
    /// &lt;data&gt; replies. Element order follows the AppendChild order.
    /// </summary>
    public class XmlManager
    {
        /// <summary>
        /// InnerXml parses the value as markup, so it must hold no unescaped &lt; or &amp;. Callers
        /// here pass Base.Base64Encoding output or integer digits.
        /// </summary>
        protected XmlNode CreateNode(XmlDocument xmlDoc, string name, string innerXml)
        {
            // An empty prefix and namespace keep names unqualified, e.g. <userid> with no xmlns.
            XmlElement element = xmlDoc.CreateElement(string.Empty, name, string.Empty);
            element.InnerXml = innerXml;
            return element;
        }
        protected XmlNode CreateNode(XmlDocument xmlDoc, string name, int innerXml)
        {
            XmlElement element = xmlDoc.CreateElement(string.Empty, name, string.Empty);
            element.InnerXml = innerXml.ToString();
            return element;
        }


        /// <summary>
        /// Gives
        /// &lt;data&gt;&lt;userid&gt;…&lt;/userid&gt;&lt;userpw&gt;…&lt;/userpw&gt;&lt;app_code&gt;…&lt;/app_code&gt;&lt;/data&gt;
        /// with each value Base64-encoded, then URL-encodes the whole XML for a form POST body.
        /// </summary>
        public string Make_UserLogin(string strUserID, string strUserPW, string strAppCode)
        {
            string postData = string.Empty;

            XmlDocument xmlDoc = new XmlDocument();
            XmlNode dataNode = xmlDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
            xmlDoc.AppendChild(dataNode);

            dataNode.AppendChild(CreateNode(xmlDoc, "userid", Base.Base64Encoding(strUserID)));
            dataNode.AppendChild(CreateNode(xmlDoc, "userpw", Base.Base64Encoding(strUserPW)));
            dataNode.AppendChild(CreateNode(xmlDoc, "app_code", Base.Base64Encoding(strAppCode)));

            // No XML declaration is added, so OuterXml starts directly at <data>.
            postData = Base.UrlEncode(xmlDoc.OuterXml);
            return postData;
        }

        public string Make_UserLogout(string strAuthKey, string strUserID, string strAppCode)
        {
            string postData = string.Empty;

            XmlDocument xmlDoc = new XmlDocument();
            XmlNode dataNode = xmlDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
            xmlDoc.AppendChild(dataNode);

            dataNode.AppendChild(CreateNode(xmlDoc, "authkey", Base.Base64Encoding(strAuthKey)));
            dataNode.AppendChild(CreateNode(xmlDoc, "userid", Base.Base64Encoding(strUserID)));
            dataNode.AppendChild(CreateNode(xmlDoc, "app_code", Base.Base64Encoding(strAppCode)));

            postData = Base.UrlEncode(xmlDoc.OuterXml);
            return postData;
        }

        /// <summary>
        /// MakeXML_ServiceInfo builds an identical document with the same fields in the same order.
        /// </summary>
        public string MakeXML_ValidationInfo(string strAuthKey, string strUserID, string strProduceCode, string strAppCode)
        {
            string postData = string.Empty;

            XmlDocument xmlDoc = new XmlDocument();
            XmlNode dataNode = xmlDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
            xmlDoc.AppendChild(dataNode);

            dataNode.AppendChild(CreateNode(xmlDoc, "authkey", Base.Base64Encoding(strAuthKey)));
            dataNode.AppendChild(CreateNode(xmlDoc, "userid", Base.Base64Encoding(strUserID)));
            dataNode.AppendChild(CreateNode(xmlDoc, "product_code", Base.Base64Encoding(strProduceCode)));
            dataNode.AppendChild(CreateNode(xmlDoc, "app_code", Base.Base64Encoding(strAppCode)));

            postData = Base.UrlEncode(xmlDoc.OuterXml);
            return postData;
        }

        public string MakeXML_ServiceInfo(string strAuthKey, string strUserID, string strProduceCode, string strAppCode)
        {
            string postData = string.Empty;

            XmlDocument xmlDoc = new XmlDocument();
            XmlNode dataNode = xmlDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
            xmlDoc.AppendChild(dataNode);

            dataNode.AppendChild(CreateNode(xmlDoc, "authkey", Base.Base64Encoding(strAuthKey)));
            dataNode.AppendChild(CreateNode(xmlDoc, "userid", Base.Base64Encoding(strUserID)));
            dataNode.AppendChild(CreateNode(xmlDoc, "product_code", Base.Base64Encoding(strProduceCode)));
            dataNode.AppendChild(CreateNode(xmlDoc, "app_code", Base.Base64Encoding(strAppCode)));

            postData = Base.UrlEncode(xmlDoc.OuterXml);
            return postData;
        }

        /// <summary>
        /// authkey is always sent. openapitype is sent only when nOpenAPIType is positive, so 0 or
        /// a negative value omits the element.
        /// </summary>
        public string MakeXML_OpenAPIkeyInfo(string strAuthKey, int nOpenAPIType)
        {
            string postData = string.Empty;

            XmlDocument xmlDoc = new XmlDocument();
            XmlNode dataNode = xmlDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
            xmlDoc.AppendChild(dataNode);

            dataNode.AppendChild(CreateNode(xmlDoc, "authkey", Base.Base64Encoding(strAuthKey)));
            if (0 < nOpenAPIType)
            {
                // Unlike the other fields this value is not Base64-encoded: 3 is sent as
                // <openapitype>3</openapitype>.
                dataNode.AppendChild(CreateNode(xmlDoc, "openapitype", nOpenAPIType.ToString()));
            }

            postData = Base.UrlEncode(xmlDoc.OuterXml);
            return postData;
        }

        /// <summary>
        /// RankList is only read, never changed. Header fields come first, then one rank_item per
        /// entry in list order.
        /// </summary>
        public string MakeXML_RankSMS(string strAuthKey, string strUserID, string strProduceCode, string strAppCode, string strPhoneNumber, ref List<RankData> RankList)
        {
            string postData = string.Empty;

            XmlDocument xmlDoc = new XmlDocument();
            XmlNode dataNode = xmlDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
            xmlDoc.AppendChild(dataNode);

            dataNode.AppendChild(CreateNode(xmlDoc, "authkey", Base.Base64Encoding(strAuthKey)));
            dataNode.AppendChild(CreateNode(xmlDoc, "userid", Base.Base64Encoding(strUserID)));
            dataNode.AppendChild(CreateNode(xmlDoc, "product_code", Base.Base64Encoding(strProduceCode)));
            dataNode.AppendChild(CreateNode(xmlDoc, "app_code", Base.Base64Encoding(strAppCode)));
            dataNode.AppendChild(CreateNode(xmlDoc, "smsnumber", Base.Base64Encoding(strPhoneNumber)));
            // totalcnt always equals the number of rank_item elements. An empty list sends the
            // encoded "0" and no items.
            dataNode.AppendChild(CreateNode(xmlDoc, "totalcnt", Base.Base64Encoding(RankList.Count.ToString())));

            for (int i = 0; i < RankList.Count; i++)
            {
                XmlNode rankListNode = xmlDoc.CreateNode(XmlNodeType.Element, "rank_item", string.Empty);

                rankListNode.AppendChild(CreateNode(xmlDoc, "type", Base.Base64Encoding(RankList[i].카테고리)));
                rankListNode.AppendChild(CreateNode(xmlDoc, "id", Base.Base64Encoding(RankList[i].ID.ToString())));
                rankListNode.AppendChild(CreateNode(xmlDoc, "orgrank", Base.Base64Encoding(RankList[i].기존순위.ToString())));
                rankListNode.AppendChild(CreateNode(xmlDoc, "newrank", Base.Base64Encoding(RankList[i].변경순위.ToString())));

                dataNode.AppendChild(rankListNode);
            }

            postData = Base.UrlEncode(xmlDoc.OuterXml);
            return postData;
        }

        public string MakeXML_ValidateAppkey(string strAppkeyCode)
        {
            string postData = string.Empty;

            XmlDocument xmlDoc = new XmlDocument();
            XmlNode dataNode = xmlDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
            xmlDoc.AppendChild(dataNode);

            dataNode.AppendChild(CreateNode(xmlDoc, "appkey_code", Base.Base64Encoding(strAppkeyCode)));

            postData = Base.UrlEncode(xmlDoc.OuterXml);
            return postData;
        }

        //
        // Response Parsing
        //
        public int Parser_Result(string strXmlDoc, ref string strMsg)
        {
            // Expects a root <data> with an integer resultvalue and a resultmsg. A missing node or
            // a non-integer value ends in the catch, which returns -1, so this cannot be told
            // apart from a server value of -1.
            int nResult = 0;
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                xmlDoc.LoadXml(strXmlDoc);
                // A path relative to the document matches only a root element named data. Any
                // other root gives null and a NullReferenceException below.
                XmlNode dataNode = xmlDoc.SelectSingleNode("data");

                nResult = int.Parse(dataNode.SelectSingleNode("resultvalue").InnerText); 
                string returnStr = dataNode.SelectSingleNode("resultmsg").InnerText;
                // resultmsg may arrive Base64-encoded or plain. Text that IsBase64String accepts
                // is decoded and anything else is passed through.
                if(Base.IsBase64String(returnStr))
                {
                    strMsg = Base.Base64Decoding(returnStr);
                }
                else
                {
                    strMsg = returnStr;
                }

                return nResult;
            }
            catch (Exception)
            {
                strMsg = "XML 파싱 오류";
                nResult = -1;
                return nResult;
            }
        }

        /// <summary>
        /// Ignores resultvalue: success means only that an authkey element was present and decoded.
        /// strMsg is set only on failure.
        /// </summary>
        public bool Parser_LoginData(string strXmlDoc, ref string strMsg, ref string strAuthKey)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode dataNode = null;

            try
            {
                xmlDoc.LoadXml(strXmlDoc);
                dataNode = xmlDoc.SelectSingleNode("data");

                strAuthKey = dataNode.SelectSingleNode("authkey").InnerText;
                strAuthKey = Base.Base64Decoding(strAuthKey);

                return true;
            }
            catch (Exception)
            {
                strMsg = "Parser_LoginData 파싱 오류";
                return false;
            }
        }

        /// <summary>
        /// nServiceTerm changes only when resultvalue is 0, and serviceterm is read as a plain
        /// integer, not Base64. If it is missing or non-numeric, the already-decoded strMsg is
        /// replaced by the parse error and -1 is returned.
        /// </summary>
        public int Parser_ValidationInfo(string strXmlDoc, ref string strMsg, ref int nServiceTerm)
        {
            int nResult = 0;
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode dataNode = null;

            try
            {
                xmlDoc.LoadXml(strXmlDoc);
                dataNode = xmlDoc.SelectSingleNode("data");

                nResult = int.Parse(dataNode.SelectSingleNode("resultvalue").InnerText);
                string returnStr = dataNode.SelectSingleNode("resultmsg").InnerText;
                if (Base.IsBase64String(returnStr))
                {
                    strMsg = Base.Base64Decoding(returnStr);
                }
                else
                {
                    strMsg = returnStr;
                }

                if (nResult == 0)
                {
                    nServiceTerm = Convert.ToInt32(dataNode.SelectSingleNode("serviceterm").InnerText);
                }

                return nResult;
            }
            catch (Exception)
            {
                strMsg = "XML 파싱 오류";
                nResult = -1;
                return nResult;
            }
        }

        /// <summary>
        /// The outputs change only when resultvalue is 0, each Base64-decoded. They are assigned
        /// one by one, so a missing product_level returns -1 with strService_Enddate already
        /// updated.
        /// </summary>
        public int Parser_ServiceInfo(string strXmlDoc, ref string strMsg, ref string strService_Enddate, ref string productLevel, ref string isFree)
        {
            int nResult = 0;
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode dataNode = null;

            try
            {
                xmlDoc.LoadXml(strXmlDoc);
                dataNode = xmlDoc.SelectSingleNode("data");

                nResult = int.Parse(dataNode.SelectSingleNode("resultvalue").InnerText);
                string returnStr = dataNode.SelectSingleNode("resultmsg").InnerText;
                if (Base.IsBase64String(returnStr))
                {
                    strMsg = Base.Base64Decoding(returnStr);
                }
                else
                {
                    strMsg = returnStr;
                }

                if (nResult == 0)
                {
                    strService_Enddate = Base.Base64Decoding(dataNode.SelectSingleNode("service_enddate").InnerText);
                    productLevel = Base.Base64Decoding(dataNode.SelectSingleNode("product_level").InnerText);
                    isFree = Base.Base64Decoding(dataNode.SelectSingleNode("isfree").InnerText);
                }

                return nResult;
            }
            catch (Exception)
            {
                strMsg = "XML 파싱 오류";
                nResult = -1;
                return nResult;
            }
        }


        /// <summary>
        /// Reads apikey, apiauthkey and customer_id directly under &lt;data&gt; when resultvalue is
        /// 0. The same partial-assignment rule as in Parser_ServiceInfo applies.
        /// </summary>
        public int Parser_OpenAPIKeyInfo(string strXmlDoc, ref string strMsg, ref string strAPIKey, ref string strAPIAuthKey, ref string strCustomerID)
        {
            int nResult = 0;
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode dataNode = null;

            try
            {
                xmlDoc.LoadXml(strXmlDoc);
                dataNode = xmlDoc.SelectSingleNode("data");

                nResult = int.Parse(dataNode.SelectSingleNode("resultvalue").InnerText);
                string returnStr = dataNode.SelectSingleNode("resultmsg").InnerText;
                if (Base.IsBase64String(returnStr))
                {
                    strMsg = Base.Base64Decoding(returnStr);
                }
                else
                {
                    strMsg = returnStr;
                }

                if (nResult == 0)
                {
                    strAPIKey = Base.Base64Decoding(dataNode.SelectSingleNode("apikey").InnerText);
                    strAPIAuthKey = Base.Base64Decoding(dataNode.SelectSingleNode("apiauthkey").InnerText);
                    strCustomerID = Base.Base64Decoding(dataNode.SelectSingleNode("customer_id").InnerText);
                }

                return nResult;
            }
            catch (Exception)
            {
                strMsg = "XML 파싱 오류";
                nResult = -1;
                return nResult;
            }
        }
        /// <summary>
        /// Reads every api_data child of the root. Entries whose site is exactly "1" fill
        /// strAPIKey, strAPIAuthKey and strCustomerID, and all others fill the two Normal outputs.
        /// </summary>
        public int Parser_OpenAPIKeyAllInfo(string strXmlDoc, ref string strMsg, ref string strAPIKey, ref string strAPIAuthKey, ref string strCustomerID,
                                                                                  ref string strNormalApiKey, ref string strNormalApiSecret)
        {
            int nResult = 0;
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                xmlDoc.LoadXml(strXmlDoc);

                XmlNode rootDataNode = xmlDoc.SelectSingleNode("data");

                nResult = int.Parse(rootDataNode.SelectSingleNode("resultvalue").InnerText);
                string returnStr = rootDataNode.SelectSingleNode("resultmsg").InnerText;

                if (Base.IsBase64String(returnStr))
                {
                    strMsg = Base.Base64Decoding(returnStr);
                }
                else
                {
                    strMsg = returnStr;
                }

                if (nResult == 0)
                {
                    // DocumentElement is the same node as rootDataNode here, since reaching this
                    // line required a root named data.
                    XmlNodeList xnList = xmlDoc.DocumentElement.SelectNodes("api_data");

                    for (int i = 0; i < xnList.Count; i++)
                    {
                        // This is an exact string match, so " 1" or "01" takes the other branch. A
                        // missing site element throws, and the method returns -1.
                        if (xnList[i].SelectSingleNode("site").InnerText.Equals("1"))
                        {
                            // An output is filled only while it is still null or empty, so the
                            // first matching entry wins and values passed in by the caller are
                            // kept. Callers must clear them to receive new keys.
                            if (string.IsNullOrEmpty(strAPIKey))
                            {
                                strAPIKey = Base.Base64Decoding(xnList[i].SelectSingleNode("apikey").InnerText);
                                strAPIAuthKey = Base.Base64Decoding(xnList[i].SelectSingleNode("apiauthkey").InnerText);
                                strCustomerID = Base.Base64Decoding(xnList[i].SelectSingleNode("customer_id").InnerText);
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(strNormalApiKey))
                            {
                                strNormalApiKey = Base.Base64Decoding(xnList[i].SelectSingleNode("apikey").InnerText);
                                strNormalApiSecret = Base.Base64Decoding(xnList[i].SelectSingleNode("apiauthkey").InnerText);
                            }
                        }
                    }
                }

                return nResult;
            }
            catch (Exception)
            {
                strMsg = "XML 파싱 오류";
                nResult = -1;
                return nResult;
            }
        }

        /// <summary>
        /// Same contract as Parser_Result: returns resultvalue, or -1 on any parse failure.
        /// </summary>
        public int Parser_SendRankSMS(string strXmlDoc, ref string strMsg)
        {
            int nResult = 0;
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode dataNode = null;

            try
            {
                xmlDoc.LoadXml(strXmlDoc);
                dataNode = xmlDoc.SelectSingleNode("data");

                nResult = int.Parse(dataNode.SelectSingleNode("resultvalue").InnerText);
                string returnStr = dataNode.SelectSingleNode("resultmsg").InnerText;
                if (Base.IsBase64String(returnStr))
                {
                    strMsg = Base.Base64Decoding(returnStr);
                }
                else
                {
                    strMsg = returnStr;
                }

                return nResult;
            }
            catch (Exception)
            {
                strMsg = "XML 파싱 오류";
                nResult = -1;
                return nResult;
            }
        }
    }
}
