/*
 * Reads the local machine's network identity (default gateway, IPv4 address and host name) and
 * probes a web address, handing the response body back through a ref parameter. Each method
 * queries the OS or DNS afresh and the class keeps no state, so calls can come in any order and
 * Dispose does nothing.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.IO;

namespace Comm.Network
{
    public class NetUtil : IDisposable
    {
        /// <summary>
        /// Takes the first gateway of the Up interfaces, in the order the OS lists them, and logs
        /// it to the console; returns null, not an empty string, when no Up interface has a
        /// gateway.
        /// </summary>
        public string GetLocalGateway()
        {
            string strDefaultGateway = null;
            GatewayIPAddressInformation addr = NetworkInterface.GetAllNetworkInterfaces()
                .Where(g => g.OperationalStatus == OperationalStatus.Up)
                .SelectMany(g => g.GetIPProperties().GatewayAddresses)
                .FirstOrDefault();
            if (addr != null)
            {
                strDefaultGateway = addr.Address.ToString();
                Console.Out.WriteLine("기본 게이트웨이{0}", addr.Address.ToString());
            }

            return strDefaultGateway;
        }

        public string GetLocalIP
        {
            get
            {
                IPHostEntry Host = Dns.GetHostEntry(Dns.GetHostName());
                string localIP = string.Empty;
                // The loop does not stop at a match, so the last IPv4 entry in the DNS address
                // list wins; with none, the result stays the empty string.
                for (int i = 0; i < Host.AddressList.Length; i++)
                {
                    if (Host.AddressList[i].AddressFamily == AddressFamily.InterNetwork)
                    {
                        localIP = Host.AddressList[i].ToString();
                    }
                }
                return localIP;
            }
        }

        public string GetLocalIpAddress()
        {
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

            foreach (var netI in interfaces)
            {
                // Wireless adapters pass whatever their status, Ethernet adapters only when Up,
                // and other interface types are never considered.
                if (netI.NetworkInterfaceType == NetworkInterfaceType.Wireless80211
                    || (netI.NetworkInterfaceType == NetworkInterfaceType.Ethernet && netI.OperationalStatus == OperationalStatus.Up))
                {
                    // The Where predicate ignores the address itself: it admits every unicast
                    // address of an interface that has at least one gateway, and none of an
                    // interface without one.
                    foreach (var addrInfo in netI.GetIPProperties().UnicastAddresses.Where(x => netI.GetIPProperties().GatewayAddresses.Count > 0))
                    {
                        // The first IPv4 address whose preferred lifetime is not UInt32.MaxValue
                        // is returned; if an interface has no such address the search moves on to
                        // the next interface.
                        if (addrInfo.Address.AddressFamily == AddressFamily.InterNetwork && PreferredLifetime(addrInfo) != UInt32.MaxValue)
                        {
                            return addrInfo.Address.ToString();
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Mono on Linux does not implement AddressPreferredLifetime; there the lifetime counts as
        /// not infinite, so the address is taken.
        /// </summary>
        private static long PreferredLifetime(UnicastIPAddressInformation addrInfo)
        {
            try
            {
                return addrInfo.AddressPreferredLifetime;
            }
            catch (NotImplementedException)
            {
                return 0;
            }
        }

        public string GetHostName()
        {
            return Dns.GetHostName();
        }

        // Web Page 체크
        public bool GetWebConnectCheck(string strCheckWebsite, ref string strVpnPublicIP, int nTimeOut = 3000)
        {
            // Starts true and is cleared when the request yields no HttpWebResponse or throws a
            // WebException; nTimeOut is in milliseconds, and any other exception propagates to the
            // caller.
            bool result = true;
            var request = (HttpWebRequest)WebRequest.Create(strCheckWebsite);
            request.Timeout = nTimeOut;

            try
            {
                var response = request.GetResponse() as HttpWebResponse;
                if (request.HaveResponse == true && response != null)
                {
                    using (StreamReader strm = new StreamReader(response.GetResponseStream()))
                    {
                        var resultText = strm.ReadToEnd();
                        // The whole response body, untrimmed, goes to the caller; on failure the
                        // ref parameter keeps the value passed in.
                        strVpnPublicIP = resultText;
                        Console.Out.WriteLine(resultText);
                        strm.Close();
                        response.Close();
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch (WebException wbex)
            {
                result = false;
                Console.Out.WriteLine(wbex.Message);
            }

            return result;
        }

        public void Dispose()
        {
        }
    }
}
