/*
 * While the static magnet flag is on, each coin within 50 units of the Player-tagged object lerps
 * toward it every frame.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
	GameObject player;
	public static bool magnet = false;
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	void Update () {
		if(magnet == true){
			if(Vector3.Distance (transform.position , player.transform.position) < 50){
				transform.position = Vector3.Lerp(transform.position , player.transform.position, 40f*Time.smoothDeltaTime);	
			}
		}
		
	}
}
