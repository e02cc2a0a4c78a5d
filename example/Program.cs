// Does the host's part: makes the objects, runs a second of frames, then presses the toggle once.
using UnityEngine;

var wind = new GameObject().AddComponent<Wind>();
wind.setParams(130, 113, 90);
var toggle = new GameObject().AddComponent<WindowModeToggle>();
for (int frame = 1; frame <= 60; frame++)
{
    Engine.Frame();
    if (frame % 20 == 0)
    {
        Debug.Log("wind yaw " + wind.transform.localEulerAngles.y);
    }
}
Show();
toggle.ToggleFullscreen();
Show();

void Show()
{
    Debug.Log((Screen.fullScreen ? "fullscreen " : "window ") + Screen.width + "x" + Screen.height +
        ", saved fullscreen=" + PlayerPrefs.GetInt("fullscreen"));
}
