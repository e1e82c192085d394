using UnityEngine;

/// <summary>
/// The board rock's timings, which the jewels' rock animations read. BoardRockSFX.cs holds the rest
/// and joins the build with the hero skills.
/// </summary>
public partial class BoardRockSFX : MonoBehaviour {

	public static float Time_Rock_In = 0.4f;
	public static float Time_Rock_Out = 1.4f;
}
