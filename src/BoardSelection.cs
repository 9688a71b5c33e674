using UnityEngine;

/// <summary>
/// The chosen board, one-based; 1 until a board is chosen.
/// </summary>
public class BoardSelection : MonoBehaviour {
	public static int board = 1;
}
