/*
 * Holds a ChestsManager reference that is assigned on a scene object.
 */
using UnityEngine;

public class ChestEvents : MonoBehaviour
{
    public ChestsManager chestManager;
}
