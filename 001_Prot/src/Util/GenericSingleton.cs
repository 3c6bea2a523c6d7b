using System.IO;
using System.Xml.Serialization;

namespace Util
{
	/// <summary>
	/// One instance per type, created on first use, loaded from and saved to xml files
	/// </summary>
	public class GenericSingleton<T> where T : GenericSingleton<T>, new()
	{
		private static T m_UniqueInstance;

		public static T UniqueInstance
		{
			get
			{
				if (m_UniqueInstance == null)
				{
					m_UniqueInstance = new T();
					m_UniqueInstance.OnInit();
				}
				return m_UniqueInstance;
			}
		}

		protected virtual void OnInit()
		{
		}

		public static void Load(string _FileName)
		{
			using (FileStream fs = new FileStream(_FileName, FileMode.Open, FileAccess.Read))
			{
				m_UniqueInstance = (T)new XmlSerializer(typeof(T)).Deserialize(fs);
			}
		}

		public static void Save(string _FileName)
		{
			// the instance first: creating it may load the very file
			T instance = UniqueInstance;
			using (FileStream fs = new FileStream(_FileName, FileMode.Create, FileAccess.Write))
			{
				new XmlSerializer(typeof(T)).Serialize(fs, instance);
			}
		}
	}
}
