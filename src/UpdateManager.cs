using System;
using UnityEngine;

/// <summary>
/// The server's gates, as the last meta info set them in ServerConfigurableValues: maintenance,
/// a forced update, and the notice before maintenance; and the dialogs that tell the player. The
/// maintenance and forced update dialogs have no way back into the game.
/// </summary>
public class UpdateManager {

    const string MAINTENANCE_TITLE = "Maintenance";
    const string FORCE_UPDATE_TITLE = "Update Required";
    const string FORCE_UPDATE_MESSAGE = "A new version of the game is available. Please update to keep playing.";
    const string UPDATE_BUTTON_TEXT = "Update";
    const string PRE_MAINTENANCE_TITLE = "Maintenance Soon";
    const string FEATURE_OFF_MESSAGE = "This feature is off during maintenance. Please try again later.";

    /// <summary>
    /// With includePreMaintenance, the time of the notice before maintenance counts as maintenance
    /// too, for what should not start right before the server goes down.
    /// </summary>
    public static bool IsMaintenanceAvailable(bool includePreMaintenance = false) {
        ServerConfigurableValues values = ServerConfigurableValues.Instance;
        return values.IsMaintenance || (includePreMaintenance && values.IsPreMaintenance);
    }

    public static bool IsForceUpdateAvailable() {
        return ServerConfigurableValues.Instance.IsForceUpdate;
    }

    public static bool IsInformBeforeMaintenanceAvailable() {
        return ServerConfigurableValues.Instance.IsPreMaintenance;
    }

    /// <summary>
    /// The server's maintenance message; its button, or closing it, quits the game.
    /// </summary>
    public static void ShowMaintenanceDialog(GameObject parent) {
        Action quit = () => {
            Application.Quit();
        };
        AlertPopup.GetAlertPopup(parent, MAINTENANCE_TITLE, ServerConfigurableValues.Instance.MaintenanceMessage, M3Constants.OK_BUTTON_TEXT, quit, quit, false).Show();
    }

    /// <summary>
    /// Its button, or closing it, opens the server's update URL; the dialog stays.
    /// </summary>
    public static void ShowForceUpdateDialog(GameObject parent) {
        Action openUpdateUrl = () => {
            Application.OpenURL(ServerConfigurableValues.Instance.UpdateUrl);
        };
        AlertPopup.GetAlertPopup(parent, FORCE_UPDATE_TITLE, FORCE_UPDATE_MESSAGE, UPDATE_BUTTON_TEXT, openUpdateUrl, openUpdateUrl, false).Show();
    }

    /// <summary>
    /// The server's notice of coming maintenance; its button, or closing it, closes the dialog and
    /// runs completion.
    /// </summary>
    public static void ShowPreMaintenanceDialog(GameObject parent, Action completion) {
        AlertPopup popup = null;
        Action closeAndContinue = () => {
            popup.HideAndDestroy();
            completion();
        };
        popup = AlertPopup.GetAlertPopup(parent, PRE_MAINTENANCE_TITLE, ServerConfigurableValues.Instance.PreMaintenanceMessage, M3Constants.OK_BUTTON_TEXT, closeAndContinue, closeAndContinue, false);
        popup.Show();
    }

    /// <summary>
    /// Tells the player a feature is off for maintenance; its button closes it.
    /// </summary>
    public static void ShowTemporaryFeatureOffDialog() {
        AlertPopup popup = null;
        popup = AlertPopup.GetAlertPopup(M3Utils.Instance.GetMainCanvasContainer(), M3Constants.WAIT, FEATURE_OFF_MESSAGE, M3Constants.OK_BUTTON_TEXT, () => {
            popup.HideAndDestroy();
        }, null, false);
        popup.Show();
    }
}
