using UnityEngine;

/// <summary>
/// On the camera's parent: portrait while the screen is taller than wide.
/// </summary>
public class SwitchForAspect : MonoBehaviour
{
    public bool isPortrait;

    void Update()
    {
        isPortrait = Screen.height > Screen.width;
    }
}
