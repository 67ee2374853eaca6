namespace Comm.Interface
{
    /// <summary>
    /// Only ID, 카테고리, 기존순위 and 변경순위 are sent by MakeXML_RankSMS.
    /// </summary>
    public class RankData
    {
        public int ID { get; set; }

        public string 카테고리 { get; set; }
        public string 키워드 { get; set; }

        public string 정보 { get; set; }

        public string 메모 { get; set; }

        public int 기존순위 { get; set; }
        public int 변경순위 { get; set; }

        public string 결과 { get; set; }


    }
}
