using UnityEngine;

/// <summary>
/// The camera mode flag that InGameUi's camera button sets.
/// </summary>
public class SmoothFollow2D : MonoBehaviour {
	public static bool cam;
}
