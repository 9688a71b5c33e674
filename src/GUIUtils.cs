using UnityEngine;

public class GUIUtils : MonoBehaviour {
	static float heightdivisor;
	static float aspect;
	static float scaledwidth;
	static float widthdivisor;
	public static float buttonwidth;
	public static float buttonheight;
	public static float pageres;
	public static float minscreen;
	
	static void SetAspect(float buttonwidth, float buttonheight){
		aspect = buttonwidth/buttonheight;
	}
	static void SetScaledWidth (float buttonwidth, float pageres, float minscreen){
		scaledwidth = buttonwidth * minscreen /pageres;
	}
	static void SetWidthDivisor (float minscreen, float scaledwidth){
		widthdivisor = minscreen / scaledwidth;
	}
	
	static void SetHeightDivisor(){
		heightdivisor = aspect * widthdivisor;	
	}


	/// <summary>
	/// Scales a named GUITexture from its inset size against a 800 reference over 1280. Example:
	/// 200×100 gives scaled width 320, width divisor 4 and height divisor 8, so on a 720 wide
	/// screen the inset is 180×90 and keeps its aspect ratio. A zero inset width or height divides
	/// by zero.
	/// </summary>
	public static GUITexture FindAndFit(string buttonName)
		{
		    float pageres = 800, minscreen = 1280;
			GUITexture button = GameObject.Find(buttonName).guiTexture;
			float buttonwidth = button.gameObject.guiTexture.pixelInset.width;
			float buttonheight =  button.gameObject.guiTexture.pixelInset.height;
			SetAspect(buttonwidth, buttonheight);
			SetScaledWidth(buttonwidth, pageres, minscreen);
			SetWidthDivisor (minscreen, scaledwidth);
			SetHeightDivisor();
			button.pixelInset = new Rect (0, 0, Screen.width/widthdivisor, Screen.width/heightdivisor);
			return button;
		}		
}
