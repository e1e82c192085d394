using UnityEngine;

/// <summary>
/// The part of HeroBrigade the board reads (a broken jewel of the leader's colour also sends a trail
/// to the leader's bar). HeroBrigade.cs holds the rest and joins the build with the battle flow.
/// </summary>
public partial class HeroBrigade : MonoBehaviour
{
    public JewelType leaderJewel;
}
