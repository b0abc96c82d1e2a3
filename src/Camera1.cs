using UnityEngine;

/// <summary>
/// The game camera's targets: the player, the finish, the point of interest and the cones.
/// </summary>
public class Camera1 : MonoBehaviour
{
    public GameObject player;
    public GameObject finish;
    public GameObject interest;
    public GameObject[] cone;
    public bool isCrashing;
    public float conex;

    public void conexaverage()
    {
        conex = 0;
        for (int i = 0; i < cone.Length; i++)
        {
            conex = conex + cone[i].transform.position.x;
        }
        conex = conex / cone.Length;
    }
}
