using UnityEngine;

public class GUIUtils : MonoBehaviour {
	static float zval;
	static float xval;
	static float xdashval;
	static float ydashval;
	public static float buttonwidth;
	public static float buttonheight;
	public static float pageres;
	public static float minscreen;
	
	static void xfun(float buttonwidth, float buttonheight){
		xval = buttonwidth/buttonheight;
	}
	static void xdashfun (float buttonwidth, float pageres, float minscreen){
		xdashval = buttonwidth * minscreen /pageres;
	}
	static void ydashfun (float minscreen, float xdashval){
		ydashval = minscreen / xdashval;
	}
	
	static void zfun(){
		zval = xval * ydashval;	
	}


	/// <summary>
	/// Scales a named GUITexture from its inset size against a 800 reference over 1280. Example:
	/// 200×100 gives xdash 320, ydash 4, z 8, so on a 720 wide screen the inset is 180×90 and keeps
	/// its aspect ratio. A zero inset width or height divides by zero.
	/// </summary>
	public static GUITexture FindAndFit(string buttonName)
		{
		    float pageres = 800, minscreen = 1280;
			GUITexture button = GameObject.Find(buttonName).guiTexture;
			float buttonwidth = button.gameObject.guiTexture.pixelInset.width;
			float buttonheight =  button.gameObject.guiTexture.pixelInset.height;
			xfun(buttonwidth, buttonheight);
			xdashfun(buttonwidth, pageres, minscreen);
			ydashfun (minscreen, xdashval);
			zfun();
			button.pixelInset = new Rect (0, 0, Screen.width/ydashval, Screen.width/zval);
			return button;
		}		
}
