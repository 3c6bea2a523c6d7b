/*
 * Keeps a bounded log of timestamped lines in a list owned by the caller and writes it to a file
 * under the data path. When an Add pushes the count past BaseParams.MaxLogLines, the list is saved
 * to the default log file and emptied.
 */
using System.Collections;
using System.Text;
using System.IO;

using Util;
using System.Collections.Generic;


namespace TelteRex
{
	/// <summary>
	/// Summary description for Logger.
	/// </summary>
	public class Logger
	{
		private readonly string LogPath;

		private IList m_Logs;
		private StringBuilder m_LogStr;

		public Logger(IList _LogList, string _LogName)
		{
			LogPath = Globals.TelteRexDataPath(_LogName);
			Init(_LogList);
		}

		internal void Init(IList _LogList)
		{
			m_LogStr = new StringBuilder(BaseParams.MaxLogStr);
			// The caller's list is kept by reference, so entries added here appear in it directly.
			m_Logs = _LogList;
		}

		internal void Add(string _LogStr)
		{
			// One builder is reused for every entry; it is emptied first so each line holds only
			// the current time, a dash and the message.
			m_LogStr.Remove(0, m_LogStr.Length);
			m_LogStr.Append(Globals.NowTimeToString());
			m_LogStr.Append("-");
			m_LogStr.Append(_LogStr);
			m_Logs.Add(m_LogStr.ToString());

			if (m_Logs.Count > BaseParams.MaxLogLines)
				Clear();
		}

		internal void Clear()
		{
			Save(string.Empty);
			m_Logs.Clear();
		}

		public void Save(string _FileName)
		{
			string filePath = string.Empty;
			// An empty name selects the log path given at construction; any other name is resolved
			// under the data path.
			if (_FileName != string.Empty)
			{
				filePath = Globals.TelteRexDataPath(_FileName);
			}
			else
			{
				filePath = LogPath;
			}
			// The file is written only when Globals.DeleteFile reports true, with each entry ended
			// by "\n".
			if (Globals.DeleteFile(filePath))
			{
				StreamWriter sw = new StreamWriter(filePath);
				try 
				{
					foreach (string s in m_Logs)
					{
						sw.Write(s);
						sw.Write("\n");
					}
				}
				catch (EndOfStreamException)
				{
				}
				finally
				{
					sw.Close();
				}
			}
		}
	}
}
