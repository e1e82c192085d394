using System.Collections.Generic;
using UnityEngine;

namespace ObvaTix
{
    /// <summary>
    /// The game's texts by key, read once from the strings file: the Resources text asset
    /// "Localization/strings", a JSON object of key and text. Texts with {0} are format strings.
    /// </summary>
    public class LocalizationManager
    {
        const string STRINGS_PATH = "Localization/strings";

        static LocalizationManager _instance;

        Dictionary<string, object> _strings;

        public static LocalizationManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LocalizationManager();
                }
                return _instance;
            }
        }

        LocalizationManager()
        {
            TextAsset stringsAsset = Resources.Load<TextAsset>(STRINGS_PATH);
            _strings = (Dictionary<string, object>)APIJson.Deserialize(stringsAsset.text);
        }

        /// <summary>
        /// A key the file does not hold comes back as it is, so a label whose text is no key keeps
        /// its text.
        /// </summary>
        public string GetString(string key)
        {
            object text;
            if (_strings.TryGetValue(key, out text))
            {
                return (string)text;
            }
            return key;
        }
    }
}
