using UnityEngine;

public class gameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartApp.StartAppWrapper.loadAd();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision col){
		// Only a collider on a GameObject named exactly "engel" restarts the level.
		if (col.gameObject.name == "engel")
		{
			Application.LoadLevel(Application.loadedLevel);
			StartApp.StartAppWrapper.showAd();
		}
	}
}
