/*
 * Ends a level once the object carrying this script passes a coordinate threshold set for that
 * level. Each frame, Update compares the level name cached in Start against each known scene. When
 * the position test passes, it shows an ad at most once, requests the next ad, writes an unlock
 * flag for the following "sahne" key to PlayerPrefs, saves it and loads the level menu.
 */
using UnityEngine;

public class finishScript : MonoBehaviour {
	/// <summary>
	/// Read once in Start, so Update checks against the level that was loaded when this object
	/// started.
	/// </summary>
	private string levelname;
	/// <summary>
	/// Starts false and is set on the first finish, so showAd runs at most once for this object
	/// even if Update runs again before the level change.
	/// </summary>
	bool isPopup;
	// Use this for initialization
	void Start () {
		levelname = Application.loadedLevelName;
		// Requests an ad up front so one is ready to show when the finish is reached.
		StartApp.StartAppWrapper.loadAd();
	}
	
	// Update is called once per frame
	void Update () {
		if (levelname == "scene1") { 
		if (transform.position.z > -409) {
			if(!isPopup){
			isPopup =true;
			StartApp.StartAppWrapper.showAd();
			// Requests a fresh ad right after showing one.
			StartApp.StartAppWrapper.loadAd();
			}
			
			// Writes 1 under the key for the following scene; Save flushes it to storage before
			// the level switch.
			PlayerPrefs.SetInt ("sahne2", 1);
			PlayerPrefs.Save ();
				Application.LoadLevel ("levelMenu");
		}
    }
		
		// 2 sahne
		if (levelname == "scene2") { 
		if (transform.position.z >= -242) {
			if(!isPopup){
			isPopup =true;
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
			}
			PlayerPrefs.SetInt ("sahne3", 1);
			PlayerPrefs.Save ();
			Application.LoadLevel ("levelMenu");
		}
    }
		
		// 4 sahne
		if (levelname == "scene4") { 
		if (transform.position.z > 19) {
			if(!isPopup){
			isPopup =true;
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
			}
			PlayerPrefs.SetInt ("sahne5", 1);
			PlayerPrefs.Save ();
			Application.LoadLevel ("levelMenu");
		}
    }
		
		// 5 sahne
		if (levelname == "scene5") { 
		if (transform.position.z > -820) {
			if(!isPopup){
			isPopup =true;
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
			}
			PlayerPrefs.SetInt ("sahne6", 1);
			PlayerPrefs.Save ();
			Application.LoadLevel ("levelMenu");
		}
    }
		
		// 6 sahne
		if (levelname == "scene6") { 
		if (transform.position.z > 200) {
			if(!isPopup){
			isPopup =true;
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
			}
			PlayerPrefs.SetInt ("sahne7", 1);
			PlayerPrefs.Save ();
			Application.LoadLevel ("levelMenu");
		}
    }
	
		// 7 sahne
		if (levelname == "scene7") { 
		if (transform.position.z > 1040) {
			if(!isPopup){
			isPopup =true;
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
			}
			PlayerPrefs.SetInt ("sahne8", 1);
			PlayerPrefs.Save ();
			Application.LoadLevel ("levelMenu");
		}
    }
		
		// 8 sahne
		if (levelname == "scene8") { 
		if (transform.position.z > 440) {
			// Scene8 finishes only when z is past 440 and y is also past 228.
			if (transform.position.y > 228) {
					if(!isPopup){
					isPopup =true;
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
					}
				PlayerPrefs.SetInt ("sahne9", 1);
				PlayerPrefs.Save ();
				Application.LoadLevel ("levelMenu");
			}
		}
    }
		// 10 sahne
		if (levelname == "scene10") { 
			// Scene10 sets no unlock flag and returns to mainMenu instead of levelMenu.
			if (transform.position.z > 4998) {
					if(!isPopup){
					isPopup =true;
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
					}
				Application.LoadLevel ("mainMenu");
			
		}
		}
		// 3 sahne
		if (levelname == "scene3") { 
		// Scene3 is the only level tested on x, and it finishes when x drops below -220.
		if (transform.position.x <  -220) {
			if(!isPopup){
			isPopup =true;
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
			}
			PlayerPrefs.SetInt ("sahne4", 1);
			PlayerPrefs.Save ();
			Application.LoadLevel ("levelMenu");
		}
    }
		
		//9 sahne
		if (levelname == "scene9") { 
			if (transform.position.z >  2655.299) {
				if(!isPopup){
				isPopup =true;
				StartApp.StartAppWrapper.showAd();
				StartApp.StartAppWrapper.loadAd();
				}
				PlayerPrefs.SetInt ("sahne10", 1);
				PlayerPrefs.Save ();
				Application.LoadLevel ("levelMenu");
				
			}
		}
	}
}
