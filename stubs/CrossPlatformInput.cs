// Stand-in for Standard Assets' CrossPlatformInput: the on-screen joystick and the hardware feed
// the same axes, which the host sets through UnityEngine.Input.
namespace UnityStandardAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager {
		public enum ActiveInputMethod { Hardware, Touch }

		public static void SwitchActiveInputMethod (ActiveInputMethod activeInputMethod) { }
		public static float GetAxis (string name) => UnityEngine.Input.GetAxis (name);
	}
}
