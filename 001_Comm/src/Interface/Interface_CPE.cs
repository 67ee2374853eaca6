/*
 * Each method sends one request to the remote user-service API and turns the reply into an integer
 * result code plus ref outputs. It builds the URL as Base.strCalderen_Url plus an endpoint name
 * and puts the XML from the shared XmlManager field into an "xmlstr=" form body. It posts through
 * WebAgent.GetPostData and passes the reply to an XmlManager parser. A transport failure returns
 * -1. Otherwise the parser's code is returned, and 0 counts as success. Login writes
 * User.strAuthKey, and the other requests take an strAuthKey argument.
 */
using System.Collections.Generic;

namespace Comm.Interface
{
    public class Interface_CPE
    {
        /// <summary>
        /// Shared by every call, so one instance builds all requests and parses all replies.
        /// </summary>
        XmlManager XML = new XmlManager();

        public int Login(string strUserID, string strUserPW, int nAppCode, ref UserData User, ref string strMsg)
        {
            int retval = 0;

            string strUrl = Base.strCalderen_Url + "login?";
            string strFields = string.Format("xmlstr={0}", XML.Make_UserLogin(strUserID, strUserPW, nAppCode.ToString()));
            string returnData = "";

            // On failure the reply is never parsed, and strMsg holds whatever GetPostData left in
            // it.
            if (!WebAgent.GetPostData(strUrl, strFields, ref returnData,ref strMsg))
            {
                retval = -1;
                return retval;
            }


            // The result code is read before anything else; the auth key is only looked for when
            // this returns 0.
            retval = XML.Parser_Result(returnData, ref strMsg);

            if (retval == 0)
            {
                // A reply the server marked as successful still becomes -1 if the auth key cannot
                // be parsed out of it.
                if (!XML.Parser_LoginData(returnData, ref strMsg,  ref User.strAuthKey)) { retval = -1; }
            }

            return retval;
        }
        /// <summary>
        /// Unlike the other calls, no strMsg is passed in, so any message from the transport or the
        /// parser is dropped and the caller gets only the code.
        /// </summary>
        public int Logout(string strAuthKey, string strUserID, int nAppCode)
        {
            string strUrl = Base.strCalderen_Url + "logout?";
            string strFields = string.Format("xmlstr={0}", XML.Make_UserLogout(strAuthKey, strUserID, nAppCode.ToString()));
            string returnData = "";
            string strMsg = "";

            if (!WebAgent.GetPostData(strUrl, strFields, ref returnData, ref strMsg))
            {
                return -1;
            }

            return XML.Parser_Result(returnData, ref strMsg);
        }
        public int GetValidation(string strAuthKey, string strUserID, int nProdectcode, int nAppCode, ref string strMsg)
        {
            string strUrl = Base.strCalderen_Url + "validation?";
            string strFields = string.Format("xmlstr={0}", XML.MakeXML_ValidationInfo(strAuthKey, strUserID, nProdectcode.ToString(), nAppCode.ToString()));
            string returnData = "";

            if (!WebAgent.GetPostData(strUrl, strFields, ref returnData, ref strMsg))
            {
                return -1;
            }

            // Validation returns no data beyond the code and message, so only the generic result
            // parser is used.
            return XML.Parser_Result(returnData, ref strMsg);
        }

        public int GetServiceInfo(string strAuthKey, string strUserID, int nProdectcode, int nAppCode, ref UserData User, ref string strMsg)
        {
            string strUrl = Base.strCalderen_Url + "serviceinfo?";
            string strFields = string.Format("xmlstr={0}", XML.MakeXML_ServiceInfo(strAuthKey, strUserID, nProdectcode.ToString(), nAppCode.ToString()));
            string returnData = "";

            if (!WebAgent.GetPostData(strUrl, strFields, ref returnData, ref strMsg))
            {
                return -1;
            }

            // Parser_ServiceInfo both yields the code and fills the end date, product level and
            // free flag on User; there is no separate Parser_Result step as in Login.
            return XML.Parser_ServiceInfo(returnData, ref strMsg, ref User.strServiceEnddate, ref User.productLevel, ref User.isFree);
        }

        public int GetOpenAPIInfo(string strAuthKey, int nOpenAPIType, ref string strMsg, ref string strAPIKey, ref string strAPIAuthKey, ref string strCustomerID)
        {
            string strUrl = Base.strCalderen_Url + "openapikey?";
            string strFields = string.Format("xmlstr={0}", XML.MakeXML_OpenAPIkeyInfo(strAuthKey, nOpenAPIType));
            string returnData = "";


            if (!WebAgent.GetPostData(strUrl, strFields, ref returnData, ref strMsg))
            {
                return -1;
            }

            return XML.Parser_OpenAPIKeyInfo(returnData, ref strMsg, ref strAPIKey, ref strAPIAuthKey, ref strCustomerID);
        }

        public int GetOpenAPIAllInfo(string strAuthKey, ref string strMsg, ref string strAPIKey, ref string strAPIAuthKey, ref string strCustomerID, ref string strNormalApiKey, ref string strNormalApiSecret)
        {
            string strUrl = Base.strCalderen_Url + "openapikey_all?";
            // Uses the same request builder as GetOpenAPIInfo with type fixed at 0; the endpoint,
            // not the type, selects the all-keys reply, which adds the normal API key and secret.
            string strFields = string.Format("xmlstr={0}", XML.MakeXML_OpenAPIkeyInfo(strAuthKey, 0));
            string returnData = "";


            if (!WebAgent.GetPostData(strUrl, strFields, ref returnData, ref strMsg))
            {
                return -1;
            }

            return XML.Parser_OpenAPIKeyAllInfo(returnData, ref strMsg, ref strAPIKey, ref strAPIAuthKey, ref strCustomerID, ref strNormalApiKey, ref strNormalApiSecret);
        }

        public int SenRankSMS(string strAuthKey, string strUserID, int nProduceCode, int nAppCode, string strPhoneNumber, ref List<RankData> RankList, ref string strMsg)
        {
            string strUrl = Base.strCalderen_Url + "ranksms?";
            // RankList goes by ref into the XML builder, so its contents become part of the
            // request.
            string strFields = string.Format("xmlstr={0}", XML.MakeXML_RankSMS(strAuthKey, strUserID, nProduceCode.ToString(), nAppCode.ToString(), strPhoneNumber, ref RankList));

            string returnData = "";


            if (!WebAgent.GetPostData(strUrl, strFields, ref returnData, ref strMsg))
            {
                return -1;

            }

            return XML.Parser_SendRankSMS(returnData, ref strMsg);
        }
    }
}
