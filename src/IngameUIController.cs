/*
 * Toggles the file view between shown and hidden.
 */
using UnityEngine;

public class IngameUIController : MonoBehaviour
{
    public RegisterableGameobjectData File;

    public UI_View_Reference Blur;
    public UI_View_Reference FileUI;

    /// <summary>
    /// This flag only reflects calls made through this class, so ToggleFile decides from it alone.
    /// </summary>
    bool FileShown = false;

    public void ToggleFile()
    {
        if (FileShown)
        {
            HideFile();
            return;
        }
        ShowFile();
    }

    public void ShowFile()
    {
        FileShown = true;
        FileUI.Show();
    }
    public void HideFile()
    {
        FileShown = false;
        FileUI.Hide();
    }
}
