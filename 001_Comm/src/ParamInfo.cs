/*
 * A plain data holder pairing a boolean flag with a message string.
 */
namespace comm
{
	public class ParamInfo
	{
		public bool Flag { get; set; }
		public string Message { get; set; }
	}
}
