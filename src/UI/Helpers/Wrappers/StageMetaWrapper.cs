using DB.Meta;

namespace UI.Helpers.Wrappers
{
	/// <summary>
	/// A stage meta as the race lists read it.
	/// </summary>
	public class StageMetaWrapper
	{
		private readonly StageMetaGrom m_meta;

		public int id => m_meta.id;

		public StageMetaWrapper(StageMetaGrom meta)
		{
			m_meta = meta;
		}
	}
}
