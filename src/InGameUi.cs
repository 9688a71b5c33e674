/*
 * Runs the in-game HUD. Start sizes the widgets and shows a help overlay, which StopHelp hides
 * after two seconds while setting Player.forwardspeed. Each frame, Update copies score, distance
 * and coins from Player into labels. It also tests a tap against the camera toggle and pause
 * buttons, and, while paused, against the sound, continue and home buttons. Pausing sets
 * Time.timeScale to 0, and both continue and home restore it to 1. The static instance lets other
 * scripts call SaveScore and the multiplier label methods.
 */
using UnityEngine;

public class InGameUi : MonoBehaviour {
	
	public Texture help1;
	public Texture help2;
	GUITexture helpbg;
	
	public GameObject pausemenu;
	
	public GameObject gameui;
	GUITexture cam;
	GameObject camera;
	public bool changecam;
	GUITexture pause;
	GUITexture distancebg;
	GUIText distance;
	public GameObject player;
	
	GUITexture scorebg;
	GUIText score;
	
	GUITexture x_disply;
	GUIText coinmultiplier;
	
	GUITexture coinsbg;
	GUIText tcoins;
	
	GUITexture pause_bg;
	GUITexture continue_btn;
	GUITexture home_btn;
	
	GUITexture soundbutton;
	public Texture soundon;
	public Texture soundoff;
	public bool sound;

	public bool paused;
	public int scores;
	
	public static InGameUi instance;
	
	void Start () {
	
		helpbg = GameObject.Find("helpbg").guiTexture;
		// The negative half-screen offset centres a screen-sized rect on the texture's position.
		helpbg.pixelInset = new Rect(-Screen.width/2,-Screen.height/2, Screen.width,Screen.height);
		instance = this;
		// Sound state is taken from Menu.sound and written back by CheckSound.
		sound = Menu.sound;
		print(sound);
		soundbutton = GUIUtils.FindAndFit("soundbutton");
		pause_bg = GUIUtils.FindAndFit("pause_bg");
		continue_btn = GUIUtils.FindAndFit("continue_btn");
		home_btn = GUIUtils.FindAndFit("home_btn");
		
		coinmultiplier = GameObject.Find("coinmultiplier").guiText;
		x_disply = GUIUtils.FindAndFit("x_disply");
		
		cam = GUIUtils.FindAndFit("cam");
		camera = GameObject.FindGameObjectWithTag("MainCamera");
		print(camera.transform.rotation);
		
		coinsbg = GUIUtils.FindAndFit("coinsbg");
		pause = GUIUtils.FindAndFit("pause");
		distancebg = GUIUtils.FindAndFit("distancebg");
		player = GameObject.FindWithTag("Player");	
		scorebg = GUIUtils.FindAndFit("scorebg");

		distance = GameObject.Find("distance").guiText;
		score = GameObject.Find("score").guiText;
		tcoins = GameObject.Find("tcoins").guiText;
		
		// Distance is half the z position, truncated: a z of 101.6 shows 50.
		distance.guiText.text = ((int)(player.gameObject.transform.position.z*0.5f)).ToString();
		distance.guiText.fontSize = (int)(Screen.width*0.05f);
		
		score.guiText.text = Player.score.ToString();
		score.guiText.fontSize = distance.guiText.fontSize;
		
		coinmultiplier.guiText.fontSize = distance.guiText.fontSize;
		coinmultiplier.guiText.text = "1 X";
		
		tcoins.guiText.fontSize = distance.guiText.fontSize;
		CheckSound();
		
		pausemenu.gameObject.SetActive(false);
		
		// Invoke uses scaled time, so a pause during these two seconds delays StopHelp.
		Invoke("StopHelp", 2f);
	}
	
	void StopHelp(){
		print("helpstopped");
		helpbg.gameObject.guiTexture.enabled = false;
		Player.forwardspeed = 8;
	}
	
	void Update () {
		score.guiText.text = Player.score.ToString();
		distance.guiText.text = ((int)(player.gameObject.transform.position.z*0.5f)).ToString();
		tcoins.guiText.text = Player.tcoins.ToString();
		if(Input.GetMouseButtonDown(0)) {
				if (cam.GetScreenRect().Contains(Input.mousePosition)) { 
					changecam = !changecam;
					if(changecam){
						// Toggles between a yawed camera and the identity rotation, and
						// tells SmoothFollow2D which mode is active.
						camera.transform.rotation = new Quaternion(camera.transform.rotation.x, -0.25f, camera.transform.rotation.z, 0.9f);
						SmoothFollow2D.cam = true;
					}
					if(!changecam){
						camera.transform.rotation = new Quaternion(0,0,0,1);
						SmoothFollow2D.cam = false;
					}
					
			}
				// A timeScale of 0 freezes scaled time and physics until continue or home sets it
				// back.
				if (pause.GetScreenRect().Contains(Input.mousePosition)) { 
					gameui.gameObject.SetActive(false);
					paused = true;
					pausemenu.gameObject.SetActive(true);
					Time.timeScale = 0;
					
				}
				// The pause-menu buttons only respond while paused is set.
				if(paused == true){
					if(soundbutton.GetScreenRect().Contains(Input.mousePosition)) { 
						sound  = !sound;
						CheckSound();
					}	
					if (continue_btn.GetScreenRect().Contains(Input.mousePosition)) { 
						Debug.Log("continue");
						paused = false;
						pausemenu.gameObject.SetActive(false);
						Time.timeScale = 1;
						gameui.gameObject.SetActive(true);
					}
					if(home_btn.GetScreenRect().Contains(Input.mousePosition)) { 
						// timeScale persists across scene loads, so it is reset before going to
						// the menu.
						Time.timeScale = 1;
						Application.LoadLevel("menu");
					}
				}
		} 
	}
	
	
	/// <summary>
	/// An AudioListener volume of 0 or 1 mutes or restores all game audio, and the choice is stored
	/// in Menu.sound.
	/// </summary>
	void CheckSound(){
		if(sound == true ){
			Menu.sound = sound;			
			soundbutton.guiTexture.texture  = soundon;
			AudioListener.volume = 1;
		}
		if(sound == false ){
			Menu.sound = sound;	
			AudioListener.volume = 0;
			soundbutton.guiTexture.texture  = soundoff;
		}	
	}
	/// <summary>
	/// Adds this run's Player.score to the saved score total, which is the same key
	/// CharacterSelection spends coins from.
	/// </summary>
	public void SaveScore(){
		scores =  PlayerPrefs.GetInt("score") +Player.score;
		PlayerPrefs.SetInt("score",scores);
	}
	/// <summary>
	/// Only changes the label text.
	/// </summary>
	public void CoinMultiper2X(){
		coinmultiplier.guiText.text = "2 X";
	}
	
	public void CoinMultiper1X(){
		coinmultiplier.guiText.text = "1 X";
		print("called 1x");
	}
	
}
