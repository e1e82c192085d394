using System.Collections.Generic;
using UnityEngine;


namespace ObvaTix {
    public class LoadingTipUtils {
        static int _loadingTipIndex = -1;
        public static string GetNextLoadingTip() {
            Dictionary<int, string> gameTips = DBManager.GetGameTips();

            while (true) {
                // Int Random.Range excludes the upper bound: with 5 tips, 1 to 4 is drawn. Draws
                // again until it differs from the previous tip, when two or more tips can be drawn.
                int randomTipIndex = Random.Range(1, gameTips.Count);
                if (randomTipIndex != _loadingTipIndex || gameTips.Count < 3) {
                    _loadingTipIndex = randomTipIndex;
                    break;
                }
            }

            string loadingTip = gameTips[_loadingTipIndex];
            return loadingTip;
        }
    }
}
