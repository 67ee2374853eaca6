namespace Comm.Interface
{
    public class UserData
    {
        public string strUserID;
        public string strUserPW;
        public string strAuthKey;
        public string strServiceEnddate;
        public string productLevel;
        public string isFree;// 유료 : N, 체험판 : Y

        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }

        /// <summary>
        /// Strings start empty rather than null. isFree starts as "Y", the trial value in its own
        /// comment.
        /// </summary>
        public UserData()
        {
            strUserID = string.Empty;
            strUserPW = string.Empty;
            strAuthKey = string.Empty;
            strServiceEnddate = string.Empty;
            productLevel = string.Empty;
            isFree = "Y";
        }
    }


}
