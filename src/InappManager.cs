/*
 * Routes an in-app purchase from a tap through the platform store, then to the server for
 * verification, showing a loading view while it runs.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class InappManager : MonoBehaviour
{
	public ScrollRect scrollRect;

	private static LoadingView loading;
    /// <summary>
    /// True from the start of a store purchase until the store reports success or failure.
    /// </summary>
    public static bool HasCauseAppPause = false;

	void Start ()
	{
		loading = FindObjectOfType<LoadingView> ();
	}

	public void SetConflictScroll ()
	{
		ScrollConflictManager.SetConflictedScroll (scrollRect);
	}

	/// <summary>
	/// Static, but uses the loading view found in Start, so a manager must have started first.
	/// </summary>
	public static void Purchase (string pId)
	{
		loading.StartLoading ("Purchasing..");
        HasCauseAppPause = true;
		UnityIABPurchaser.Purchase (pId);
	}

	public static void InappSuccessOnStore (string transactionId, string pId, string receipt)
	{
        HasCauseAppPause = false;
		// On store success the loading view stays up until the server verification callback hides
		// it.
		StoreAPI.InappVerifyAndReward (transactionId, pId, receipt, InappCompleteOnServer);
	}

	public static void InappCompleteOnServer ()
	{
		loading.HideLoading ();

	}

	public static void InappFailOnStore ()
	{
        HasCauseAppPause = false;
		loading.HideLoading ();
	}
}
