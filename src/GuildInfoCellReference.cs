/*
 * Holds the text fields and avatar image of one guild member row.
 */
using UnityEngine;
using UnityEngine.UI;
    public class GuildInfoCellReference : MonoBehaviour
    {
        public Text memberName;
        public Text role;
        public Text rank;
        public Text trophies;
        public Image avatar;
    }
