namespace Util
{
	public interface IObjCreatorEx
	{
		object CreateNew();
	}

	/// <summary>
	/// A fixed pool of objects made by a creator; FreeAll hands them out again
	/// </summary>
	public class StatesObjPool
	{
		private object[] m_Objs;
		private int m_Used;
		private IObjCreatorEx m_Creator;

		public StatesObjPool(int _Size, IObjCreatorEx _Creator)
		{
			m_Objs = new object[_Size];
			m_Creator = _Creator;
		}

		public object GetNew()
		{
			if (m_Used == m_Objs.Length)
				return m_Creator.CreateNew();
			if (m_Objs[m_Used] == null)
				m_Objs[m_Used] = m_Creator.CreateNew();
			return m_Objs[m_Used++];
		}

		public void FreeAll()
		{
			m_Used = 0;
		}
	}
}
