using UnityEngine;

/// <summary>
/// The menu camera's script, switched on and off by enabled.
/// </summary>
public class MenuCamera : MonoBehaviour
{
}
