/*
 * Wraps the store's server calls: each public method sends a request through WebAPIManager, and
 * its response callback checks the response with APIResponseManager, updates the local UserProfile
 * or cache, logs analytics and then calls the caller's callback. Results arrive only through these
 * callbacks. Chest purchases go through ParseGenericOpenChest. In-app verification is the one call
 * also registered with OfflineRequestManager, and it removes itself there once any response comes
 * back.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class StoreAPI
{
		/// <summary>
		/// The server profile is set before the reward is parsed and its heroes cached, so
		/// UpdateBarAndProfile at the end shows the post-purchase state.
		/// </summary>
		private	static ChestReward ParseGenericOpenChest (Dictionary<string, System.Object> response, ChestType chestType)
		{
				UserProfile profile = APIResponseManager.ParseUserProfileResponse (response);
				UserProfile.SetUserProfile (profile);
				ChestReward reward = APIResponseManager.ParseOpenChest (response);
				M3GameCache.AddUserHeros (reward.UserHeroList);
				TopCurrencyBar.UpdateBarAndProfile ();
				return reward;
		}

		public static void InappVerifyAndReward (string transId, string prodId, string receipt, Action callBack)
		{
				// Declared as null first so the lambda below can refer to the request it belongs
				// to; the closure sees the value assigned on this line.
				JSONRequestObject jsonRequest = null;
				jsonRequest = WebAPIManager.InappVerifyAndReward (transId, prodId, receipt, delegate(System.Collections.Generic.Dictionary<string, object> response) {
						if (APIResponseManager.IsValidResponse (response)) {
								AnalyticsUtil.ItemPurchased (prodId, AnalyticsItemType.Gems, AnalyticsCartType.Shop);
								AnalyticsUtil.LogResource (AnalyticsFlowType.Source, AnalyticsCurrencyType.Gems, AnalyticsUtil.GetItemPriceInCents (prodId), AnalyticsResourceItemType.GemsPurchased, prodId);
								// The backup is taken before SetUserProfile replaces the profile
								// with the server's.
								M3GameCache.BackupUserProfile ();
								UserProfile profile = APIResponseManager.ParseUserProfileResponse (response);
								UserProfile.SetUserProfile (profile);
								TopCurrencyBar.UpdateBarAndProfile ();
						}
						//don't allow request twice even there is error
						OfflineRequestManager.Instance.RemoveRequest (jsonRequest);

						// The callback runs for valid and invalid responses alike and carries no
						// result.
						if (callBack != null)
								callBack ();
				});
				OfflineRequestManager.Instance.AddRequest (jsonRequest);
		}

		#region All the Shop Offers


		public  static void GetHeroOffers (Action<Dictionary<string, StoreHero>, int> callBack)
		{
				UserProfile profile = UserProfile.GetUserProfile ();
				Debug.Log ("userId: " + profile.UserId);
				// The callback fires only on a valid response; on an invalid one the caller is not
				// called back.
				WebAPIManager.GetHeroOffers (delegate(Dictionary<string, object> response) {
						if (APIResponseManager.IsValidResponse (response)) {
								Dictionary<string,StoreHero> heros = APIResponseManager.ParseGetStoreHeroOffersResponse (response);
								int remainingDays = APIResponseManager.ParseDateStoreHeroOffersResponse (response);
								if (callBack != null) {
										callBack (heros, remainingDays);
								}
						}
				});
		}
	
		public static void PurchaseChest (int storeId, int chestType, int gemPrice, Action<ChestReward> callbackSuccess, Action
               callbackFailed)
		{
				UserProfile profile = UserProfile.GetUserProfile ();
				// Passes -1 for both hero arguments, where PurchaseCard passes its heroId and
				// heroCount.
				WebAPIManager.PurchaseFromStore (profile.UserId, storeId, -1, -1, delegate(Dictionary<string, object> response) {

						if (APIResponseManager.IsValidResponse (response)) {

								AnalyticsUtil.LogResource (AnalyticsFlowType.Sink, AnalyticsCurrencyType.Gems, gemPrice, AnalyticsResourceItemType.ChestPurchased, chestType.ToString ());	
								ChestReward reward = ParseGenericOpenChest (response, (ChestType)chestType);
								AnalyticsUtil.LogResource (AnalyticsFlowType.Source, AnalyticsCurrencyType.Chest, gemPrice, AnalyticsResourceItemType.ChestPurchased, storeId.ToString ());
								AnalyticsUtil.ChestPurchased ((ChestType)chestType);
								callbackSuccess (reward);
						} else {
								callbackFailed ();
						}
				});
		}


		public	static void PurchaseGold (int storeId, int gold, int gems, Action callbackSuccess)
		{
				UserProfile profile = UserProfile.GetUserProfile ();
				WebAPIManager.PurchaseFromStore (profile.UserId, storeId, -1, -1, delegate(Dictionary<string, object> response) {
						// Both analytics entries are logged only for a purchase the server took.
						if (APIResponseManager.IsValidResponse (response)) {
								// The sink entry logs -gems while AddGems below receives gems as
								// given; for example, gems = 20 logs -20 and calls AddGems(20).
								AnalyticsUtil.LogResource (AnalyticsFlowType.Sink, AnalyticsCurrencyType.Gems, -gems, AnalyticsResourceItemType.GoldPurchased, storeId.ToString ());	
								AnalyticsUtil.LogResource (AnalyticsFlowType.Source, AnalyticsCurrencyType.Gold, gold, AnalyticsResourceItemType.GoldPurchased, storeId.ToString ());	
								profile.AddGems (gems);
								M3GameCache.BackupUserProfile ();
								profile.AddGold (gold);
								TopCurrencyBar.UpdateBarAndProfile ();
						}

						// Runs for valid and invalid responses alike.
						callbackSuccess ();

				});
		}

		public static void PurchaseCard (int price, int  storeId, int heroId, int heroCount, Action<int,int,int> callBack)
		{
				UserProfile profile = UserProfile.GetUserProfile ();
				WebAPIManager.PurchaseFromStore (profile.UserId, storeId, heroId, heroCount, delegate(Dictionary<string, object> response) {
						if (APIResponseManager.IsValidResponse (response)) {
								// The data sits under the "response" key, and the parameter is
								// reused to hold that inner dictionary; a missing key or another
								// value type throws from the indexer or the cast.
								response = (Dictionary<string, System.Object>)response ["response"];
								
								Dictionary<string,System.Object> heroResp = (Dictionary<string, System.Object>)response ["hero"];
								// The first callBack argument is taken from the hero entry's "id"
								// field.
								int remainingHeroNum = (int)heroResp ["id"];
								//update remaining hero count locally
								callBack (remainingHeroNum, heroId, heroCount);

								// These analytics calls run after callBack returns, so an
								// exception thrown inside callBack skips them.
								AnalyticsUtil.LogResource (AnalyticsFlowType.Sink, AnalyticsCurrencyType.Gold, price, AnalyticsResourceItemType.CardPurchased, storeId.ToString ());	
								AnalyticsUtil.LogResource (AnalyticsFlowType.Source, AnalyticsCurrencyType.Card, price, AnalyticsResourceItemType.CardPurchased, heroId.ToString ());	
								AnalyticsUtil.CardPurchased (heroId);
						}
				});
		}
		#endregion
}
