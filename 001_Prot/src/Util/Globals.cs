using System;
using System.IO;
using System.Text;

namespace Util
{
	public static class Globals
	{
		/// <summary>
		/// A file in the program folder
		/// </summary>
		public static string TelteRexPath(string _Name)
		{
			return Path.Combine(Path.GetDirectoryName(typeof(Globals).Assembly.Location), _Name);
		}

		/// <summary>
		/// A file in the data folder under the user's documents, created on use
		/// </summary>
		public static string TelteRexDataPath(string _Name)
		{
			string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "TelteRex");
			Directory.CreateDirectory(dir);
			return Path.Combine(dir, _Name);
		}

		public static string NowTimeToString()
		{
			return DateTime.Now.ToString("HH:mm:ss");
		}

		/// <summary>
		/// true when the file is gone afterwards
		/// </summary>
		public static bool DeleteFile(string _Path)
		{
			try
			{
				File.Delete(_Path);
			}
			catch (Exception)
			{
			}
			return !File.Exists(_Path);
		}

		public static bool IsEqual(byte[] _First, byte[] _Second)
		{
			if (_First == null || _Second == null)
				return _First == _Second;
			if (_First.Length != _Second.Length)
				return false;
			for (int i = 0; i < _First.Length; i++)
			{
				if (_First[i] != _Second[i])
					return false;
			}
			return true;
		}

		/// <summary>
		/// The bytes of a text as the server takes them
		/// </summary>
		public static byte[] Cnvrt2SrvrEncoding(string _Str)
		{
			return Encoding.UTF8.GetBytes(_Str == null ? string.Empty : _Str);
		}
	}
}
