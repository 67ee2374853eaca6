/*
 * Reads machine hardware details through WMI queries. GetHddSN returns the first non-null
 * physical-media serial number, or falls back to the volume serial of the Windows drive.
 * GetVideoController appends one entry per video adapter that reports AdapterRAM.
 * GetGraphicCardInfo reports a display description. Both of those catch every exception, write its
 * message to the console and report through their bool result. clsPort only shapes port data into
 * a display name.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;

namespace Comm.Network
{
    public class GraphicDriverInfo
    {
        /// <summary>
        /// nStatus: InUse=1, Exist=0
        /// </summary>
        public int nStatus;
        public long GraphicRAM;
        public string Discription = string.Empty;
    }
    public class clsPort
    {
        /// <summary>
        /// Derived from the other properties, e.g. "app (TCP port 80)"; the setter discards any
        /// assigned value.
        /// </summary>
        public string name { get => string.Format("{0} ({1} port {2})", process_name, protocol, port_number); set { } }
        public string port_number { get; set; }
        public string process_name { get; set; }
        public string protocol { get; set; }
        public string ipaddr { get; set; }
    }
    public class WmiCtrl
    {
        /// <summary>
        /// 하드디스크 시리얼번호 획득
        /// </summary>
        /// <returns></returns>
        public static string GetHddSN()
        {
            ManagementScope oMs = new ManagementScope("\\\\" + Environment.MachineName + "\\root\\cimv2");
            ObjectQuery oQuery = new SelectQuery("SELECT * FROM Win32_PhysicalMedia");
            ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(oMs, oQuery);

            //hard disk serial number
            foreach (ManagementObject oReturn in oSearcher.Get())
            {
                foreach (PropertyData oProperty in oReturn.Properties)
                {
                    // The first adapter-independent match wins; later disks are not looked at.
                    if (oProperty.Value != null && oProperty.Name == "SerialNumber")
                    {
                        return oProperty.Value.ToString().Trim();
                    }
                }
            }

            // The first character of WINDIR is taken as the drive letter, e.g. "C:\Windows" gives
            // "C", queried as deviceid "C:".
            string SystemDriveName = Environment.GetEnvironmentVariable("WINDIR").Substring(0, 1);
            ManagementObject m = new ManagementObject("win32_logicaldisk.deviceid=\"" + SystemDriveName + ":\"");
            m.Get();
            return m["VolumeSerialNumber"].ToString().Trim();
        }
        /// <summary>
        /// Runs the query against the searcher's default scope and hands back the collection
        /// without enumerating it.
        /// </summary>
        public static ManagementObjectCollection WMIQuery(string strwQuery)
        {
            ObjectQuery query = new ObjectQuery(strwQuery);
            ManagementObjectSearcher search = new ManagementObjectSearcher(query);
            return search.Get();
        }
        public static bool GetVideoController(ref List<GraphicDriverInfo> Info)
        {
            bool flag = false;
            ManagementObjectSearcher mos = new ManagementObjectSearcher(@"root\CIMV2", "select * from Win32_VideoController");
            try
            {
                foreach (ManagementObject mo in mos.Get())
                {
                    // Adapters without AdapterRAM are skipped entirely and add no entry.
                    if (mo["AdapterRAM"] != null)
                    {
                        Int64 iRAMCount = Int64.Parse(mo["AdapterRAM"].ToString());
                        // Integer division truncates, e.g. 4294967296 bytes becomes 4096 MB and
                        // anything under 1 MB becomes 0.
                        iRAMCount = iRAMCount / (1024 * 1024); // MegaByte 단위로 변환  
                        GraphicDriverInfo nInfo = new GraphicDriverInfo();
                        nInfo.GraphicRAM = iRAMCount;

                        PropertyData Status = mo.Properties["CurrentBitsPerPixel"];
                        PropertyData Discription = mo.Properties["Description"];
                        nInfo.Discription = Discription.Value.ToString();
                        // No CurrentBitsPerPixel value gives 0 (Exist), any value gives 1 (InUse),
                        // following the field's own comment.
                        if (Status.Value == null)
                        {
                            nInfo.nStatus = 0;
                        }
                        else
                        {
                            nInfo.nStatus = 1;
                        }
                        Info.Add(nInfo);

                        flag = true;
                    }
                }
            }
            catch (ManagementException e)
            {
                Console.WriteLine(e.Message);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            // True once at least one entry was added; entries added before an exception stay in
            // Info.
            return flag;
        }
        public static bool GetGraphicCardInfo(ref string CardName)
        {
            bool flag = false;
            try
            {
                ManagementObjectSearcher mos = new ManagementObjectSearcher(@"root\CIMV2", "select * from Win32_DisplayConfiguration");
                foreach (ManagementObject mo in mos.Get())
                {
                    // Every row overwrites CardName, so with several rows the last description
                    // returned is kept.
                    CardName = mo["Description"].ToString();
                    flag = true;
                }
            }
            catch (ManagementException e)
            {
                Console.WriteLine(e.Message);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return flag;

        }

    }
}
