using UnityEngine;

/// <summary>
/// The classic result panel: its next button box and the spot panels slide into.
/// </summary>
public class LandedPanel : MonoBehaviour
{
    public GameObject NextMultiplierButtonBox;
    public GameObject InSpot;
}
