/*
 * Holds application directory and product names as static strings.
 */
namespace SolroVik
{
	class UserInput
	{
		internal static string AppDirname = "Prinovex";
		internal static string m_StrProductName = "USB_Restriction";
	}
}
