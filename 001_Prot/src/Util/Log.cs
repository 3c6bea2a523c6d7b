using System;
using System.Collections.Generic;

namespace Util
{
	/// <summary>
	/// Where a log line belongs: the Srv tab or the Log tab
	/// </summary>
	public enum LogSource
	{
		Engine,
		Server
	}

	public interface ILogListener
	{
		void Report(LogSource _Source, string _Msg);
	}

	/// <summary>
	/// Formats the log lines and hands them to the registered listeners
	/// </summary>
	public static class Log
	{
		private static List<ILogListener> m_Listeners = new List<ILogListener>();

		public static void RegisterListener(ILogListener _Listener)
		{
			lock (m_Listeners)
			{
				m_Listeners.Add(_Listener);
			}
		}

		public static void SrvrLog(string _Format, params object[] _Args)
		{
			Report(LogSource.Server, string.Format(_Format, _Args));
		}

		public static void SrvrLogTNSprtd(string _Msg, Type _Type)
		{
			Report(LogSource.Server, string.Format("{0}: type {1} not supported", _Msg, _Type));
		}

		public static void DbgLog(string _Format, params object[] _Args)
		{
			Report(LogSource.Engine, string.Format(_Format, _Args));
		}

		public static void DbgLog(bool _Error, string _Format, params object[] _Args)
		{
			Report(LogSource.Engine, (_Error ? "ERR " : string.Empty) + string.Format(_Format, _Args));
		}

		public static void NotImp(string _Name)
		{
			DbgLog("{0} not implemented", _Name);
		}

		private static void Report(LogSource _Source, string _Msg)
		{
			ILogListener[] listeners;
			lock (m_Listeners)
			{
				listeners = m_Listeners.ToArray();
			}
			foreach (ILogListener listener in listeners)
			{
				try
				{
					listener.Report(_Source, _Msg);
				}
				catch (Exception)
				{
					// a listener that cannot take the line must not stop the caller
				}
			}
		}
	}
}
