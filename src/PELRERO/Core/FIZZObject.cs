using FIZZJSON;
using PELRERO.Managers;

namespace PELRERO
{
	/// <summary>
	/// Base of the chat library's objects: each belongs to one signed-in user, named by its internal
	/// FIZZ id, and reaches that user's FIZZManager through it.
	/// </summary>
	public abstract class FIZZObject
	{
		protected int m_internalFizzId;

		protected FIZZObject(int internalFizzId)
		{
			m_internalFizzId = internalFizzId;
		}

		public string ClassName
		{
			get { return GetType().Name; }
		}

		internal FIZZManager GetFizzManager()
		{
			return FIZZUserManager.Instance.GetFizzManagerForUser(m_internalFizzId);
		}

		public virtual JSONClass ToJson()
		{
			return new JSONClass();
		}
	}
}
