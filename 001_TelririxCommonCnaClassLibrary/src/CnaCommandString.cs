/*
 * Plain data holder pairing one CommandId with a string and two integers, without validation.
 */
namespace Telririx.Common.CnaClassLibrary
{
	public class CnaCommandString
	{
		public CommandId CmdID { get; set; }

		public string BesideList { get; set; }
		public int PacketListNumber { get; set; }

		public int PacketCount { get; set; }
	}
}
