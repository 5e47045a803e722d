// Replacement for the on-screen input package CnControls: its virtual sticks and buttons are not here,
// so the axes and buttons are read from the Input device stand-in.
namespace CnControls
{
    public static class CnInputManager
    {
        public static float GetAxis(string axisName) { return UnityEngine.Input.GetAxis(axisName); }
        public static bool GetButton(string buttonName) { return UnityEngine.Input.GetButton(buttonName); }
    }
}
