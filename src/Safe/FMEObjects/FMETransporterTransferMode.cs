/*
 * Lists transfer modes; the members are implicitly numbered 0, 1 and 2.
 */
namespace Safe.FMEObjects
{
	public enum FMETransporterTransferMode
	{
		TCPIP,
		TCPIPAttribute,
		File
	}
}
