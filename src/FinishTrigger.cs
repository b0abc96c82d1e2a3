using UnityEngine;

/// <summary>
/// On each finish: the player entering it is on the finish.
/// </summary>
public class FinishTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        FindObjectOfType<Game>().onFinishTrigger = true;
    }
}
