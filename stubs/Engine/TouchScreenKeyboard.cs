// Stands in for UnityEngine.TouchScreenKeyboard, the device's on-screen keyboard. Open shows it as
// the object "TouchScreenKeyboard" holding an InputField: ending the edit there (the host's `type`)
// gives the keyboard its text, marks it done and closes it.
using UnityEngine.UI;

namespace UnityEngine
{
	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

	public class TouchScreenKeyboard
	{
		public string text { get; set; }
		public bool done { get; private set; }
		public bool active { get; set; }

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default)
		{
			var keyboard = new TouchScreenKeyboard { text = text, active = true };
			var view = new GameObject("TouchScreenKeyboard");
			InputField field = view.AddComponent<InputField>();
			field.text = text;
			field.onEndEdit.AddListener(typed =>
			{
				keyboard.text = typed;
				keyboard.done = true;
				keyboard.active = false;
				Object.Destroy(view);
			});
			return keyboard;
		}
	}
}
