using UnityEngine;

/// <summary>
/// A hand: its trigger reaches as far as grabRadius. It grabs a wall or block that it meets through
/// the Launcher, and a grabbing hand lets go when it leaves that wall.
/// </summary>
public class Grabber : MonoBehaviour
{
    [SerializeField]
    private Launcher launcher;

    public bool grabbing;
    public float grabRadius = .5f;
    public float originalGrabRadius;
    public bool collidingWithWall;
    public Rigidbody2D collidingWall;
    public HingeJoint2D grabJoint;
    public FixedJoint2D grabFixedJoint;
    private CircleCollider2D trigger;

    // Start is called before the first frame update
    void Start()
    {
        originalGrabRadius = grabRadius;
        grabJoint = GetComponent<HingeJoint2D>();
        grabFixedJoint = GetComponent<FixedJoint2D>();
        trigger = GetComponent<CircleCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        trigger.radius = grabRadius;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        Rigidbody2D wall = collision.GetComponent<Rigidbody2D>();
        if ((collision.tag == "wall" || collision.tag == "block") && wall != null)
        {
            collidingWithWall = true;
            collidingWall = wall;
            launcher.Grab(gameObject, wall);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collidingWithWall && collision.GetComponent<Rigidbody2D>() == collidingWall)
        {
            collidingWithWall = false;
            if (grabbing)
            {
                launcher.Ungrab(this);
            }
        }
    }
}
