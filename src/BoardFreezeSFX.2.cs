using UnityEngine;

/// <summary>
/// The board freeze's timings, which the jewels' frost animations read. BoardFreezeSFX.cs holds the
/// rest and joins the build with the hero skills.
/// </summary>
public partial class BoardFreezeSFX : MonoBehaviour {

	public static float Time_Frost_In = 0.4f;
	public static float Time_Frost_Out = 1.4f;
}
