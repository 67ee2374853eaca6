using System;
using System.Collections.Generic;
using Comm.Interface;
using Comm.log;

namespace CommExample
{
    /// <summary>
    /// Uses the Comm library as a caller would: a sign-in through Interface_CPE, the KS C 5601
    /// Base64 of a Korean word, a list split by ThreadUtil.JobBalancer and a line through LogInfo.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The first argument is the client service's base URL, e.g. the stand-in's
        /// http://127.0.0.1:8765/client/V1/ClientUser_Custom/
        /// </summary>
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                Base.strCalderen_Url = args[0];
            }

            UserData user = new UserData();
            string strMsg = string.Empty;
            int result = new Interface_CPE().Login("demo", "password", 1, ref user, ref strMsg);
            Console.WriteLine("Login: {0} {1}", result, strMsg.Trim());

            Console.WriteLine("Base64Encoding_Han(\"한글\"): {0}", Base.Base64Encoding_Han("한글"));

            List<string> jobs = new List<string>();
            for (int i = 1; i <= 10; i++)
            {
                jobs.Add("job" + i);
            }
            foreach (List<string> part in Comm.ThreadUtil.ThreadUtil.JobBalancer(4, jobs))
            {
                Console.WriteLine("JobBalancer: [{0}]", string.Join(", ", part));
            }

            LogInfo.GetInstance().Info("CommExample ran");
            LogInfo.GetInstance().Close();
            Console.WriteLine("LogInfo: {0}", AppDomain.CurrentDomain.BaseDirectory + "Log/logInfo.log");
        }
    }
}
