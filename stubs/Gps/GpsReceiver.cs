// Stand-in for the device's GPS receiver (not on this machine): its fix is the first line of
// GpsFix.txt in the program folder ("latitude, longitude"); no file, no fix.
using System.IO;
using Util;

namespace Gps
{
	public static class GpsReceiver
	{
		public static string Fix
		{
			get
			{
				string path = Globals.TelteRexPath("GpsFix.txt");
				return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
			}
		}
	}
}
