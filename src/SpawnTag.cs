using UnityEngine;

/// <summary>
/// A marker on each spawn point of a level.
/// </summary>
public class SpawnTag : MonoBehaviour
{
}
