using UnityEngine;

/// <summary>
/// Sound on or off, kept across screens; on at first.
/// </summary>
public class Menu : MonoBehaviour {
	public static bool sound = true;
}
