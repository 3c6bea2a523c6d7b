// Stand-in for Microsoft.WindowsMobile.Status.SystemState (Windows Mobile, not on this machine):
// the device is in its cradle while a file named Cradle is in the program folder.
using System.IO;
using Util;

namespace Microsoft.WindowsMobile.Status
{
	public static class SystemState
	{
		public static bool CradlePresent
		{
			get { return File.Exists(Globals.TelteRexPath("Cradle")); }
		}
	}
}
