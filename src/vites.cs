/*
 * Draws a button that flips the car's geri flag, which makes CarController subtract drive torque
 * instead of adding it, and swaps the button texture to match.
 */
using UnityEngine;

public class vites : MonoBehaviour {
	public Texture2D ileri;
	public Texture2D geri;
	public CarController car;
	public GUIStyle vitesstyle;	
	
	void Start () {
		if (!car.geri) {
			vitesstyle.normal.background = ileri;
		}
		
	}

		
	
	void OnGUI() {
		
		// Scales a 480 by 320 layout to the screen, so the button rect uses those units.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(Screen.width/480f,Screen.height/320f,1));
		
		
		if (GUI.Button( new Rect(400, 55, 50, 100),string.Empty,vitesstyle))
			
		{
			// Gidiyoruz
			if (car.geri == false) {
				car.geri = true;
				vitesstyle.normal.background = geri;
			} else {
				// GERİ mi
				car.geri = false;
				vitesstyle.normal.background = ileri;
			}
		}
		
		
	}
	
}
