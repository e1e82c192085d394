using FIZZJSON;

namespace PELRERO.Database.Model
{
	/// <summary>
	/// Base for stored records. Each subclass must supply its own JSON form.
	/// </summary>
	abstract class FIZZDBObject
	{
		private string s_className;
		public string ClassName {
			get {
				if(s_className == null)
				{
					s_className = GetType().Name;
				}
				return s_className;
			}
		}
        public abstract JSONClass ToJson();
	}
}
