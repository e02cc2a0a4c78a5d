/*
 * Applies a saved or default display mode after a half-second delay and lets a caller flip between
 * native-resolution fullscreen and a 1280×720 window. The choice is stored under the "fullscreen"
 * PlayerPrefs key as 1 or 0. On Android and iOS the object deactivates itself and changes nothing.
 */
using UnityEngine;

public class WindowModeToggle : MonoBehaviour
{
    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so the wait delays only this setup, not the
    /// frame.
    /// </summary>
    System.Collections.IEnumerator Start()
    {
        // Wait a moment for platform to finish initializing.
        yield return new WaitForSeconds(0.5f);

        if (Application.platform == RuntimePlatform.Android ||
            Application.platform == RuntimePlatform.IPhonePlayer)
        {
            gameObject.SetActive(false);
            yield break;
        }

        // Restore saved preference or apply defaults.
        if (!PlayerPrefs.HasKey("fullscreen"))
        {
            // Default: start fullscreen.
            Resolution native = Screen.currentResolution;
            Screen.SetResolution(native.width, native.height, true);
            Screen.fullScreen = true;
            // Storing 1 right away means the next launch takes the restore branch.
            PlayerPrefs.SetInt("fullscreen", 1);
            PlayerPrefs.Save();
        }
        else
        {
            // Restore previous state. Restore both resolution and mode.
            bool wasFullscreen = PlayerPrefs.GetInt("fullscreen") == 1;
            // Any stored value other than 1 counts as windowed.
            if (wasFullscreen)
            {
                Resolution native = Screen.currentResolution;
                Screen.SetResolution(native.width, native.height, true);
            }
            else
            {
                Screen.SetResolution(1280, 720, false);
            }
            Screen.fullScreen = wasFullscreen;
        }
    }

    public void ToggleFullscreen()
    {
        // The new mode comes from the current screen state rather than the stored value, so a mode
        // changed elsewhere is still flipped correctly.
        bool willBeFullscreen = !Screen.fullScreen;

        // Apply resolution change first, then mode.
        if (willBeFullscreen)
        {
            Resolution native = Screen.currentResolution;
            Screen.SetResolution(native.width, native.height, true);
        }
        else
        {
            Screen.SetResolution(1280, 720, false);
        }

        Screen.fullScreen = willBeFullscreen;

        // Persist preference.
        PlayerPrefs.SetInt("fullscreen", willBeFullscreen ? 1 : 0);
        // Save writes the preference to disk at once instead of waiting for the application to
        // quit.
        PlayerPrefs.Save();
    }
}
