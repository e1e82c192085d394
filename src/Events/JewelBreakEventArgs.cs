using System;

namespace Events
{
	public class JewelBreakEventArgs : EventArgs
	{
		JewelType _type;
		public JewelBreakEventArgs(JewelType type)
		{
			this._type = type;
		}

		public JewelType Type
		{
			get { return this._type; }
		}
	}
}
