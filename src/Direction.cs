using UnityEngine;

/// <summary>
/// The on-screen steering wheel. While the pointer is held on it, dragging around its centre turns
/// it up to full lock; let go, it returns to centre. CarController reads GetAngle() every step.
/// </summary>
public class Direction : MonoBehaviour {
	public Texture2D direksiyonResmi;
	// In the same 480×320 GUI units that vites uses
	public Rect alan = new Rect(20, 170, 130, 130);
	// Degrees the wheel turns at full lock
	public float maxAngle = 180f;
	private float angle;
	private float sonAci;
	private bool tutuluyor;

	void Update () {
		// Pointer relative to the wheel centre, in GUI units with y up
		float x = Input.mousePosition.x * 480f / Screen.width - alan.center.x;
		float y = Input.mousePosition.y * 320f / Screen.height - (320f - alan.center.y);
		float aci = Mathf.Atan2(y, x) * Mathf.Rad2Deg;
		if (Input.GetMouseButtonDown(0)) {
			tutuluyor = x * x + y * y <= alan.width * alan.width / 4;
		} else if (Input.GetMouseButton(0) && tutuluyor) {
			angle = Mathf.Clamp(angle + Mathf.DeltaAngle(sonAci, aci), -maxAngle, maxAngle);
		} else {
			tutuluyor = false;
			angle = 0;
		}
		sonAci = aci;
	}

	// The turn as a fraction of full lock, counter-clockwise positive
	public float GetAngle() {
		return angle / maxAngle;
	}

	void OnGUI() {
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(Screen.width/480f,Screen.height/320f,1));
		// GUI angles run clockwise
		GUIUtility.RotateAroundPivot(-angle, alan.center);
		GUI.DrawTexture(alan, direksiyonResmi);
	}
}
