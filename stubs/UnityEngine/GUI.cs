// Stand-in for the Unity engine's screen, pointer input and immediate-mode GUI. Nothing is drawn.
namespace UnityEngine {
	public static class Screen {
		public static int width = 480, height = 320;
	}

	// The one pointer, set by the host: in pixels from the bottom left, and whether it is held.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		internal static bool heldLastFrame;
		public static bool GetMouseButton(int button) { return mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return mouseHeld && !heldLastFrame; }
	}

	public static class GUI {
		public static Matrix4x4 matrix;

		// True in the frame the pointer goes down inside the rect, as mapped through GUI.matrix.
		public static bool Button(Rect position, string text, GUIStyle style) {
			Vector3 p = Input.mousePosition;
			Vector2 gui = new Vector2((p.x - matrix.m03) / matrix.m00, (Screen.height - p.y - matrix.m13) / matrix.m11);
			return Input.GetMouseButtonDown(0) && position.Contains(gui);
		}
		public static void DrawTexture(Rect position, Texture2D image) {}
	}

	public static class GUIUtility {
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) {}
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class Texture2D {
		public Texture2D(int width, int height) {}
	}
}
