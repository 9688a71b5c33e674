/*
 * Shows the character picked in CharacterSelection and sets its child named board to the chosen
 * BoardSelection texture. Both statics are 1-based, hence the minus one.
 */
using UnityEngine;

public class InGamePlayer : MonoBehaviour {

	public GameObject[] player;
	public Texture[] boards;
	void Start () {
		print ("Boardselected:" + BoardSelection.board);
		
		CheckPlayerSelected();
		BoardSelected();
	}
	
	void CheckPlayerSelected(){
		player[CharacterSelection.player-1].gameObject.SetActive(true);
	}
	
	void BoardSelected(){
		foreach(Transform child in player[CharacterSelection.player-1].gameObject.transform) {
				if(child.name == "board"){
					child.renderer.material.mainTexture = boards[BoardSelection.board -1];
				}
			}	
		
	}
	
}
