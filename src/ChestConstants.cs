/*
 * Maps the name of each chest type, as given by ChestType's ToString, to the name of its icon.
 * Only the nine listed types are keys, so any other type, such as MAX, has no entry and must be
 * checked before indexing.
 */
using System.Collections.Generic;

public class ChestConstants {

    public static Dictionary<string, string> ChestImages = new Dictionary<string, string>
            {
                { ChestType.FREE.ToString(), "free chest icon"},
                { ChestType.STAR.ToString(), "star chest icon"},
                { ChestType.WOODEN.ToString(), "battle chest 1 icon"},
                { ChestType.SILVER.ToString(), "battle chest 2 icon"},
                { ChestType.GOLD.ToString(), "battle chest 3 icon"},
                { ChestType.EMERALD.ToString(), "battle chest 4 icon"},
                { ChestType.SUPER.ToString(), "store chest 1 icon"},
                { ChestType.MEGA.ToString(), "store chest 2 icon"},
                { ChestType.DREAM.ToString(), "store chest 3 icon"},
            };
}
