/*
 * Drives a six-character selection screen. The arrow buttons step a 1-based static index through
 * the players array. The play button either starts the chosen character, buys it with saved coins,
 * or opens the store. Ownership is kept in the PlayerPrefs keys player2buyed to player6buyed, with
 * static fields as fallback, and coins are kept in the score key. CheckLocks must run after each
 * index change so the buy overlay and play button texture match the current character. The chosen
 * index stays in the static player for later scenes to read.
 */
using UnityEngine;
using System.Collections;

public class CharacterSelection : MonoBehaviour {

	GUITexture plus;
	
	public Texture play;
	public Texture buy;
	
	GUITexture left;
	GUITexture right;
	GUITexture back;
	
	public GameObject[] players;
	
	/// <summary>
	/// Indexed by character number minus one: character 1 is free and character 4 costs
	/// playerprice[3], which is 50000 coins.
	/// </summary>
	public static int[] playerprice = new int[]{0,30000,40000,50000,60000,70000};
		
	GUITexture coins;
	GUITexture play_btn;
	GUIText coinstext;
	
	GUITexture buy1;
	GUITexture buy2;
	GUITexture buy3;
	GUITexture buy4;
	GUITexture buy5;
	GUITexture buy6;
	
	public int tcoins;
	
	/// <summary>
	/// Fallback ownership flags, where 1 means owned. CheckLocks only uses them when no PlayerPrefs
	/// value exists, and a purchase sets the matching one to 1.
	/// </summary>
	public static int player1buyed = 1;
	public static int player2buyed = 0;
	public static int player3buyed = 0;
	public static int player4buyed = 0;	
	public static int player5buyed = 0;
	public static int player6buyed = 0;
	
	/// <summary>
	/// Current character, 1 to 6, reset to 1 in Start. It also indexes players as player-1.
	/// </summary>
	public static int player = 1;
	public bool pressed;
	float xdiff;
	float initx;
	
	public AudioClip swipesound;
	/// <summary>
	/// Each named object must exist in the scene for GUIUtils.FindAndFit to size it. The coin label
	/// font is 5% of screen width, so 36 on a 720 wide screen.
	/// </summary>
	void Start () {
		
		plus = GUIUtils.FindAndFit("plus");	
		
		player = 1;	
		left = GUIUtils.FindAndFit("left");
		right = GUIUtils.FindAndFit("right");
		back = GUIUtils.FindAndFit("back");
		
		buy1 = GUIUtils.FindAndFit("buy1");
		buy2 = GUIUtils.FindAndFit("buy2");
		buy3 = GUIUtils.FindAndFit("buy3");
		buy4 = GUIUtils.FindAndFit("buy4");
		buy5 = GUIUtils.FindAndFit("buy5");
		buy6 = GUIUtils.FindAndFit("buy6");
		
		coins = GUIUtils.FindAndFit("coins");
		play_btn = GUIUtils.FindAndFit("play_btn");
		coinstext = GameObject.Find("coinstext").guiText;
		coinstext.guiText.text = PlayerPrefs.GetInt("score").ToString();
		coinstext.guiText.fontSize = (int)(Screen.width*0.05f);
		// Runs with player at 1, so it hides every buy overlay and shows the play texture.
		CheckLocks();
		
		// Cached coin count used for purchases. The label, by contrast, re-reads PlayerPrefs each
		// frame.
		tcoins = PlayerPrefs.GetInt("score");
		
	}
	void Update () {
		
		coinstext.guiText.text = PlayerPrefs.GetInt("score").ToString();
          
		if(Input.GetMouseButtonDown(0)) {
				if (left.GetScreenRect().Contains(Input.mousePosition)) { 
					Left();
				}
				if (right.GetScreenRect().Contains(Input.mousePosition)) { 
					Right();
				}
				if (back.GetScreenRect().Contains(Input.mousePosition)) { 
					Application.LoadLevel("menu");
				}
				if (plus.GetScreenRect().Contains(Input.mousePosition)) { 
					Application.LoadLevel("store");
				}
				if (play_btn.GetScreenRect().Contains(Input.mousePosition)) { 
					if(player == 1){
						Debug.Log("Player1Selected");
						StartCoroutine("BoardLevel");
					}
					if(player == 2){
						// Order matters here. The owned test runs before the purchase, so a tap
						// that buys the character only hides the overlay and swaps in the play
						// texture, and a second tap starts the level. '!active == true' reads as
						// not active.
						if(!buy2.gameObject.active == true){
							StartCoroutine("BoardLevel");
							Debug.Log("Player2Selected");
						}
						// With 40000 coins, buying character 2 for 30000 leaves 10000. That amount
						// is written back to the score key along with the ownership flag.
						if(buy2.gameObject.active == true && tcoins >= playerprice[1]){
							play_btn.guiTexture.texture = play;
							buy2.gameObject.SetActive(false);
							player2buyed = 1;
							PlayerPrefs.SetInt("player2buyed",player2buyed);
							tcoins -= playerprice[1];
							PlayerPrefs.SetInt("score",tcoins);
							print("reduce second price value");
						}
						// If the character is still locked and coins are short, the store scene
						// opens. The overlay is checked again after a possible purchase has hidden
						// it, so a successful buy never falls through to this branch.
						if(buy2.gameObject.active == true && tcoins < playerprice[1]){
							Application.LoadLevel("store");
							print("No money");
						}
					}
					if(player == 3){
						if(!buy3.gameObject.active == true){
							StartCoroutine("BoardLevel");	
							Debug.Log("Player3Selected");
						}
						if(buy3.gameObject.active == true && tcoins >= playerprice[2]){
							play_btn.guiTexture.texture = play;
							buy3.gameObject.SetActive(false);
							player3buyed = 1;
							PlayerPrefs.SetInt("player3buyed",player3buyed);
							tcoins -= playerprice[2];
							PlayerPrefs.SetInt("score",tcoins);
							print("reduce third price value");
						}
						if(buy3.gameObject.active == true && tcoins < playerprice[2]){
							Application.LoadLevel("store");
							print("No money");
						}
					}
					if(player == 4){
						if(!buy4.gameObject.active == true){
							StartCoroutine("BoardLevel");
							Debug.Log("Player4Selected");
						}
						if(buy4.gameObject.active == true && tcoins >= playerprice[3]){
							play_btn.guiTexture.texture = play;
							buy4.gameObject.SetActive(false);
							player4buyed = 1;
							PlayerPrefs.SetInt("player4buyed",player4buyed);
							tcoins -= playerprice[3];
							PlayerPrefs.SetInt("score",tcoins);
							print("reduce fourth price value");
						}
						if(buy4.gameObject.active == true && tcoins < playerprice[3]){
							Application.LoadLevel("store");
							print("No money");
						}
					}
					if(player == 5){
						if(!buy5.gameObject.active == true){
							StartCoroutine("BoardLevel");
							Debug.Log("Player5Selected");	
						}
						if(buy5.gameObject.active == true && tcoins >= playerprice[4]){
							play_btn.guiTexture.texture = play;
							buy5.gameObject.SetActive(false);
							player5buyed = 1;
							PlayerPrefs.SetInt("player5buyed",player5buyed);
							tcoins -= playerprice[4];
							PlayerPrefs.SetInt("score",tcoins);
							print("reduce fifth price value");
						}
						if(buy5.gameObject.active == true && tcoins < playerprice[4]){
							Application.LoadLevel("store");
							print("No money");
						}
					}
					if(player == 6){
						if(!buy6.gameObject.active == true){
							StartCoroutine("BoardLevel");
							Debug.Log("Player6Selected");
						}
						if(buy6.gameObject.active == true && tcoins >= playerprice[5]){
							play_btn.guiTexture.texture = play;
							buy6.gameObject.SetActive(false);
							player6buyed = 1;
							PlayerPrefs.SetInt("player6buyed",player6buyed);
							tcoins -= playerprice[5];
							PlayerPrefs.SetInt("score",tcoins);
							print("reduce second price value");
						}
						if(buy6.gameObject.active == true && tcoins < playerprice[5]){
							Application.LoadLevel("store");
							print("No money");
						}
					}
				}
		} 
	}

	
	/// <summary>
	/// Hides the current model and shows the next one: from 3, players[2] goes off, players[3]
	/// comes on and player becomes 4. At 6 nothing moves, but locks are still rechecked.
	/// </summary>
	void Right(){
		if(player < 6){
			players[player-1].gameObject.SetActive(false);
			players[player].gameObject.SetActive(true);
			player ++;
			PlaySwipeSound();
		}
		CheckLocks();
		
	}
	
	/// <summary>
	/// Mirror of Right: from 3, players[1] is shown, players[2] hidden and player becomes 2. At 1
	/// it only rechecks locks.
	/// </summary>
	void Left(){
		if(player > 1){
			players[player-2].gameObject.SetActive(true);
			players[player-1].gameObject.SetActive(false);
			player --;
			PlaySwipeSound();
		}
		CheckLocks();
	}
	
	/// <summary>
	/// Hides all six buy overlays. CheckLocks calls it first, then re-shows only the current
	/// character's overlay if that character is locked.
	/// </summary>
	void UnlockAll(){
		buy1.gameObject.SetActive(false);
		buy2.gameObject.SetActive(false);
		buy3.gameObject.SetActive(false);
		buy4.gameObject.SetActive(false);	
		buy5.gameObject.SetActive(false);	
		buy6.gameObject.SetActive(false);

	}
	
	/// <summary>
	/// Handles only the current character. Owned shows the play texture with no overlay, while
	/// locked shows the buy texture and its overlay.
	/// </summary>
	void CheckLocks(){
		if(player == 1){
			UnlockAll();
			play_btn.guiTexture.texture = play;
		}
		if(player == 2){
			// The static flag is the default, so until a purchase is saved this returns 0 and the
			// character shows as locked.
			if(PlayerPrefs.GetInt("player2buyed", player2buyed) == 1){
					UnlockAll();
					buy2.gameObject.SetActive(false);
					play_btn.guiTexture.texture = play;
					print("Player2Unlocked");	
			}else{
					UnlockAll();
					play_btn.guiTexture.texture = buy;
					buy2.gameObject.SetActive(true);
					print("Player2Locked");
			}
		}
		if(player == 3){
			if(PlayerPrefs.GetInt("player3buyed", player3buyed) == 1){
					UnlockAll();
					play_btn.guiTexture.texture = play;
					buy3.gameObject.SetActive(false);
					print("Player3Unlocked");
			}else{
					UnlockAll();
					play_btn.guiTexture.texture = buy;
					buy3.gameObject.SetActive(true);
					print("Player3Locked");
			}
		}
		if(player == 4){
			if(PlayerPrefs.GetInt("player4buyed", player4buyed) == 1){
					UnlockAll();
					play_btn.guiTexture.texture = play;
					buy4.gameObject.SetActive(false);
					print("Player4Unlocked");
			}else{
					UnlockAll();
					play_btn.guiTexture.texture = buy;
					buy4.gameObject.SetActive(true);
					print("Player4Locked");
			}
		}
		if(player == 5){
			if(PlayerPrefs.GetInt("player5buyed", player5buyed) == 1){
					UnlockAll();
					play_btn.guiTexture.texture = play;
					buy5.gameObject.SetActive(false);
					print("Player5Unlocked");
			}else{
					UnlockAll();
					play_btn.guiTexture.texture = buy;
					buy5.gameObject.SetActive(true);
					print("Player5Locked");
			}
		}
		if(player == 6){
			if(PlayerPrefs.GetInt("player6buyed", player6buyed) == 1){
					UnlockAll();
					play_btn.guiTexture.texture = play;
					buy6.gameObject.SetActive(false);
					print("Player6Unlocked");
			}else{
					UnlockAll();
					play_btn.guiTexture.texture = buy;
					buy6.gameObject.SetActive(true);
					print("Player6Locked");
			}
		}
	}
	
	void PlaySwipeSound(){
		audio.clip = swipesound;
		audio.Play();
	}

	/// <summary>
	/// Waits half a second of scaled time before loading the board selection scene. It is started
	/// by name from the play button.
	/// </summary>
	IEnumerator BoardLevel() {
		yield return new WaitForSeconds(.5f);
		Application.LoadLevel("boardselection");  
	}
	

}
