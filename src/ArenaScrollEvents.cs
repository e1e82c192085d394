/*
 * Passes the panel's close action on to the scroll controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArenaScrollEvents : MonoBehaviour {

    public ArenaScrollController controller;

    public void Hide(){
        controller.Hide ();
    }
}
