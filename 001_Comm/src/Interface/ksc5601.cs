using System.Collections.Generic;

namespace Comm.Interface
{
    public partial class ksc5601
    {
        //https://unicode.org/Public/MAPPINGS/OBSOLETE/EASTASIA/KSC/KSC5601.TXT
        private static Dictionary<char, char> unicode2ksc = new Dictionary<char, char>();
    }
}
