using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Game analytics events. No analytics service is connected, so every event is recorded locally as
/// a log line. Design churns are kept in PlayerPrefs as a JSON object of churn name to "already
/// logged", created once with every churn unlogged, so each churn is logged only once per device.
/// </summary>
public class AnalyticsUtil {

    const string LOG_PREFIX = "Analytics: ";

    public static void LogDesignChurn(AnalyticsDesignChurns designChurn) {
        Dictionary<string, object> designChurns = getDesignChurns();
        string churnName = designChurn.ToString();

        if (isDesignChurnLogged(designChurns, churnName)) {
            return;
        }

        logEvent("design churn " + churnName);
        designChurns[churnName] = true;
        UserPreferenceManager.SetDesignChurnJSON(APIJson.Serialize(designChurns));
    }

    /// <summary>
    /// Marks every design churn as logged without logging it, for a device that took over an
    /// account which has already been through them.
    /// </summary>
    public static void SkipDesignChurnEvents() {
        Dictionary<string, object> designChurns = getDesignChurns();

        foreach (AnalyticsDesignChurns designChurn in Enum.GetValues(typeof(AnalyticsDesignChurns))) {
            designChurns[designChurn.ToString()] = true;
        }
        UserPreferenceManager.SetDesignChurnJSON(APIJson.Serialize(designChurns));
    }

    public static void ChestStateUpdated(ChestType chestType, AnalyticsChestState chestState) {
        logEvent(string.Format("chest {0} {1}", chestType, chestState));
    }

    public static void ChestPurchased(ChestType chestType) {
        logEvent(string.Format("chest purchased {0}", chestType));
    }

    public static void CardPurchased(int heroId) {
        logEvent(string.Format("card purchased {0}", heroId));
    }

    public static void ItemPurchased(string productId, AnalyticsItemType itemType, AnalyticsCartType cartType) {
        logEvent(string.Format("item purchased {0} {1} {2}", productId, itemType, cartType));
    }

    /// <summary>
    /// amount is what flows in (Source) or out (Sink) of the player's currency; itemId names the
    /// store item, chest or hero involved.
    /// </summary>
    public static void LogResource(AnalyticsFlowType flowType, AnalyticsCurrencyType currencyType, int amount, AnalyticsResourceItemType itemType, string itemId) {
        logEvent(string.Format("resource {0} {1} {2} {3} {4}", flowType, currencyType, amount, itemType, itemId));
    }

    public static void ChallengeGuild(AnalyticsGuildChallengeType challengeType) {
        logEvent(string.Format("challenge {0}", challengeType));
    }

    /// <summary>
    /// The price of an in-app product as the store lists it, in cents; 0 while the store is not
    /// ready or does not list the product.
    /// </summary>
    public static int GetItemPriceInCents(string productId) {
        if (!UnityIABPurchaser.IsInitialized()) {
            return 0;
        }
        UnityEngine.Purchasing.Product product = UnityIABPurchaser.StoreController.products.WithID(productId);
        return product == null ? 0 : (int)Math.Round(product.metadata.localizedPrice * 100);
    }

    #region Private Methods

    static void logEvent(string eventDescription) {
        Debug.Log(LOG_PREFIX + eventDescription);
    }

    static Dictionary<string, object> getDesignChurns() {
        if (!UserPreferenceManager.IsDesignChurnJSONCreated()) {
            Dictionary<string, object> designChurns = new Dictionary<string, object>();
            foreach (AnalyticsDesignChurns designChurn in Enum.GetValues(typeof(AnalyticsDesignChurns))) {
                designChurns[designChurn.ToString()] = false;
            }
            UserPreferenceManager.SetDesignChurnJSON(APIJson.Serialize(designChurns));
            UserPreferenceManager.SetIsDesignChurnJSONCreated(true);
            return designChurns;
        }
        return (Dictionary<string, object>)APIJson.Deserialize(UserPreferenceManager.GetDesignChurnJSON());
    }

    static bool isDesignChurnLogged(Dictionary<string, object> designChurns, string churnName) {
        object isLogged;
        return designChurns.TryGetValue(churnName, out isLogged) && Convert.ToBoolean(isLogged);
    }

    #endregion
}
