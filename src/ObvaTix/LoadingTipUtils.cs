using System.Collections.Generic;
using UnityEngine;


namespace ObvaTix {
    public class LoadingTipUtils {
        static int _loadingTipIndex = -1;
        public static string GetNextLoadingTip() {
            Dictionary<int, string> gameTips = DBManager.GetGameTips();

            while (true) {
                // Int Random.Range excludes the upper bound: with 5 tips, 1 to 5 is drawn. Draws
                // again until it differs from the previous tip, when there is more than one.
                int randomTipIndex = Random.Range(1, gameTips.Count + 1);
                if (randomTipIndex != _loadingTipIndex || gameTips.Count < 2) {
                    _loadingTipIndex = randomTipIndex;
                    break;
                }
            }

            string loadingTip = gameTips[_loadingTipIndex];
            return loadingTip;
        }
    }
}
