/*
 * Base for the row types: it exposes the runtime type name, cached on first read, and requires
 * ToJson.
 */
using FIZZJSON;

namespace PELRERO.Database.Model
{
	abstract class FIZZDBObject
	{
		private string m_className;
		public string ClassName {
			get {
				if(m_className == null)
				{
					m_className = GetType().Name;
				}
				return m_className;
			}
		}
        public abstract JSONClass ToJson();
	}
}
