using UnityEngine;

/// <summary>
/// Runs its object forward along z at forwardspeed units per second of game time. The run
/// starts when InGameUi.StopHelp sets the speed, so each run starts standing.
/// </summary>
public class Player : MonoBehaviour {
	public static int score;
	public static int tcoins;
	public static float forwardspeed;

	void Start () {
		forwardspeed = 0;
	}

	void Update () {
		Vector3 p = transform.position;
		transform.position = new Vector3(p.x, p.y, p.z + forwardspeed * Time.deltaTime);
	}
}
