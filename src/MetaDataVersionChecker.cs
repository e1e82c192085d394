/*
 * Polls the server for meta info every MetaRefreshTime seconds and compares the returned database
 * hash with the one StoreManager holds. On a mismatch it shows a reload alert, where both the
 * button and the second callback restart the game, and stops polling. The response arrives in a
 * callback, so continueWhile is shared with the loop through the lambda's closure.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MetaDataVersionChecker : MonoBehaviour
{
    Coroutine StartCheckingCoroutine;

    void Start()
    {
        StartCheckingCoroutine = StartCoroutine(StartChecking());
    }

    IEnumerator StartChecking()
    {
        bool continueWhile = true;

        while (continueWhile)
        {
            // The interval is read on each pass, so a changed server value applies from the next
            // wait.
            yield return new WaitForSeconds(ServerConfigurableValues.Instance.MetaRefreshTime);
            WebAPIManager.GetMetaInfo(delegate(Dictionary<string, System.Object> response)
            {
                if (APIResponseManager.IsValidResponse(response))
                {
                    string DBPath = string.Empty;
                    string DBHash = string.Empty;
                    APIResponseManager.ParseMetaInfoResponse(response, ref DBPath, ref DBHash);

                    if (!StoreManager.Instance.CheckDatabaseHash(DBHash))
                    {
                        string message = "We have updated game, please reload your game";

                        AlertPopup alert = null;
                        alert = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), "Update Available!", message, "Reload Game", () => ReloadCallBack(), () => ReloadCallBack());
                        alert.Show();
                        continueWhile = false;

                        // StopCoroutine ends the loop during its current wait; clearing
                        // continueWhile alone would stop it only after that wait and one more
                        // request.
                        if (StartCheckingCoroutine != null)
                            StopCoroutine(StartCheckingCoroutine);
                    }
                }
            });
        }
    }

    private static void ReloadCallBack()
    {
        M3Utils.Instance.RestartGame();
    }
}
