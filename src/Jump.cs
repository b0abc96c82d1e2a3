using UnityEngine;

/// <summary>
/// The player's jump: steps from the jump button, and what each hit does to health, landing and
/// crashing. It sits on the player prefab.
/// </summary>
public class Jump : MonoBehaviour
{
    //body parts
    public GameObject NeckChest;
    public GameObject backFoot;
    public GameObject frontFoot;
    public Rigidbody midBody;
    public Rigidbody lowerBody;

    //jump state
    public bool facingRight = true;
    public bool isReadyToJump;
    public bool isLanding;
    public bool isCrashing;
    public int step;
    public float normalAngle;

    //set by the jump button
    public bool jumpclicked;
    public bool jumpclickedup;

    Game game;

    void Awake()
    {
        game = FindObjectOfType<Game>();
    }

    /// <summary>
    /// Down at step 0 crouches (1) and up at 1 takes off (2). In the air, down and up go through
    /// the trick poses: 3, 4, then 5, 6. Any other press does nothing.
    /// </summary>
    void Update()
    {
        if (jumpclicked)
        {
            jumpclicked = false;
            if (step == 0 || step == 2 || step == 4)
            {
                step = step + 1;
            }
        }
        if (jumpclickedup)
        {
            jumpclickedup = false;
            if (step == 1 || step == 3 || step == 5)
            {
                step = step + 1;
                isReadyToJump = true;
            }
        }
    }

    /// <summary>
    /// Every hit costs health. A hit of the head or chest is a crash; a hit of any other part after
    /// take-off is a landing.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        string part = collision.contacts[0].thisCollider.gameObject.name;
        game.MoveHealth(collision.relativeVelocity.magnitude, part);

        if (part == "Head" || part == "NeckChest")
        {
            isCrashing = true;
        }
        else if (isReadyToJump)
        {
            isLanding = true;
        }
    }

    public void GetNormalAngle()
    {
        if (facingRight)
        {
            normalAngle = 0;
        }
        else
        {
            normalAngle = 180;
        }
    }

    public void SetInitialFootRotation()
    {
        backFoot.transform.rotation = Quaternion.Euler(0, normalAngle, 0);
        frontFoot.transform.rotation = Quaternion.Euler(0, normalAngle, 0);
    }

    /// <summary>
    /// Turning round brings the far limbs near, so the feet swap their sorting order.
    /// </summary>
    public void SwitchSortingLayerBody()
    {
        SpriteRenderer back = backFoot.GetComponent<SpriteRenderer>();
        SpriteRenderer front = frontFoot.GetComponent<SpriteRenderer>();
        int order = back.sortingOrder;
        back.sortingOrder = front.sortingOrder;
        front.sortingOrder = order;
    }
}
