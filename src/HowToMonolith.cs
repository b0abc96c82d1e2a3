using UnityEngine;

/// <summary>
/// The tutorial monolith. spot1 is where it goes when dismissed.
/// </summary>
public class HowToMonolith : MonoBehaviour
{
    public Vector3 spot1;
}
