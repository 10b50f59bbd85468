// Stand-in for the standard assets' cross-platform input, which isn't part of this project: it hands
// on to the engine stand-in's virtual buttons.
namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		public static bool GetButtonDown(string name) { return UnityEngine.Input.GetButtonDown(name); }
	}
}
