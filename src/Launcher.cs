/*
 * Controls a two-handed player body: each frame it handles spin or swinging, checks whether the
 * body has stopped or holds with both hands so aiming can begin, reads the Ungrab button, and pins
 * both hands once both grab. Grab and Latch turn each hand's world position into an anchor in the
 * held body's rotated frame and attach it through that hand's joints. Launch counts jumps and
 * falls, sets the velocity and releases every hand. The public launching, grabbing, walking and
 * latching flags are shared by these steps and decide which branch runs each frame.
 */
using System.Collections;
using UnityEngine;

public class Launcher : MonoBehaviour
{
    [SerializeField]
    private GameStatus gameStatus;
    [SerializeField]
    private HitSlider hitSlider;
    [SerializeField]
    private Grabber hand;
    [SerializeField]
    private Grabber hand1;
    [SerializeField]
    private float powerMultiplier = 10f;
    [SerializeField]
    private float torqueMultipler = 10f;
    [SerializeField]
    private float walkingSpeed = 1;

    /// <summary>
    /// Mode flags read each frame by Rotate, CheckForGround and Latch; Launch sets launching,
    /// CheckForGround clears it, and FullUngrab or Ungrab clear grabbing and latching.
    /// </summary>
    public bool launching;
    public bool grabbing;
    public bool walking;
    public bool latching;
    
    /// <summary>
    /// Height recorded at each launch; the next Launch compares the height at that moment with it
    /// to decide whether the last jump was a fall. It is 0 before the first launch.
    /// </summary>
    private float startHeight;
    private float endHeight;
    /// <summary>
    /// Hand that last went through Grab; the swinging branch of Rotate pivots around it.
    /// </summary>
    private Grabber grabHand;
    /// <summary>
    /// Grab radius both hands switch to once Latch pins them; FullUngrab and Ungrab restore each
    /// hand's originalGrabRadius.
    /// </summary>
    [SerializeField] private float latchedGrabRadius;

    // Start is called before the first frame update
    void Start()
    {
        // timeScale is global, so this sets normal speed for every script from here on.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // Order within a frame matters: Rotate may grab with both hands and zero the velocity,
        // which CheckForGround then reads in the same frame to start aiming.
        Rotate();
        CheckForGround();
        CheckUngrab();
        Latch();
    }

    public void SetPlayerPos(float[] pos,float rot)
    {
        // pos must hold at least three values, read as x, y, z; rotation is set about z only.
        transform.position = new Vector3(pos[0], pos[1], pos[2]);
        transform.eulerAngles = new Vector3(0,0,rot);
        
    }

    void Latch()
    {
        // Runs once per double grab: latching stays true until FullUngrab or Ungrab clears it, so
        // the joints are not rebuilt every frame.
        if (hand.grabbing && hand1.grabbing && !latching)
        {
            latching = true;
            hand.grabRadius = latchedGrabRadius;
            Rigidbody2D block = hand.collidingWall;
            hand.grabFixedJoint.connectedBody = block;
            // Same conversion as in Grab: the offset from the block becomes a radius and angle,
            // rotated back by the block's z angle to give the anchor in the block's own axes.
            Vector2 dif = new Vector2(hand.transform.position.x - block.GetComponent<Transform>().position.x,
                hand.transform.position.y - block.GetComponent<Transform>().position.y);

            float radius = Vector2.Distance(Vector2.zero, dif);
            Debug.Log("Radius = " + radius);
            float angle = Mathf.Atan2(hand.transform.position.y - block.GetComponent<Transform>().position.y,
                hand.transform.position.x - block.GetComponent<Transform>().position.x);
            Debug.Log("Angle = " + angle*Mathf.Rad2Deg);
            Debug.Log("Block angle = " + block.transform.eulerAngles.z);

            hand.grabFixedJoint.connectedAnchor = new Vector2(radius * Mathf.Cos((angle-block.transform.eulerAngles.z*Mathf.Deg2Rad)),
                radius * Mathf.Sin((angle - block.transform.eulerAngles.z * Mathf.Deg2Rad)));
            hand.grabFixedJoint.enabled = true;

            Debug.Log("Setting connect anchor to " + hand.grabFixedJoint.connectedAnchor);
            
            hand1.grabRadius = latchedGrabRadius;
            block = hand1.collidingWall;
            hand1.grabFixedJoint.connectedBody = block;
            dif = new Vector2(hand1.transform.position.x - block.GetComponent<Transform>().position.x,
                hand1.transform.position.y - block.GetComponent<Transform>().position.y);

            radius = Vector2.Distance(Vector2.zero, dif);
            Debug.Log("Radius = " + radius);
             angle = Mathf.Atan2(hand1.transform.position.y - block.GetComponent<Transform>().position.y,
                hand1.transform.position.x - block.GetComponent<Transform>().position.x);
            Debug.Log("Angle = " + angle * Mathf.Rad2Deg);
            Debug.Log("Block angle = " + block.transform.eulerAngles.z);

            hand1.grabFixedJoint.connectedAnchor = new Vector2(radius * Mathf.Cos((angle - block.transform.eulerAngles.z * Mathf.Deg2Rad)),
                radius * Mathf.Sin((angle - block.transform.eulerAngles.z * Mathf.Deg2Rad)));
            hand1.grabFixedJoint.enabled = true;

            Debug.Log("Setting connect anchor to " + hand1.grabFixedJoint.connectedAnchor);

            // With the fixed joints holding, the ordinary grab joints are switched off and cleared
            // so only the fixed joints carry each hand.
            hand.grabJoint.enabled = false;
            hand.grabJoint.connectedBody = null;
            hand.grabJoint.connectedAnchor = Vector2.zero;

            hand1.grabJoint.enabled = false;
            hand1.grabJoint.connectedBody = null;
            hand1.grabJoint.connectedAnchor = Vector2.zero;
            
            // block now refers to hand1's wall, so the player follows that body.
            transform.parent = block.transform;
        }
    }

    void CheckUngrab()
    {
        if (Input.GetButtonDown("Ungrab"))
        {
            FullUngrab();
        }
    }
    
    void Walk()
    {
        // Walking moves the transform directly, and only when neither launching nor grabbing.
        if (walking && !launching && !grabbing)
        {
            if (Input.GetAxis("Horizontal") > 0)
            {
                transform.position = Vector2.MoveTowards(transform.position, new Vector2(transform.position.x + 10, transform.position.x), walkingSpeed * Time.deltaTime);
            }
            else if (Input.GetAxis("Horizontal") < 0)
            {
                transform.position = Vector2.MoveTowards(transform.position, new Vector2(transform.position.x - 10, transform.position.x), walkingSpeed * Time.deltaTime);
            }
        }
        
        
    }

    public void Grab(GameObject h, Rigidbody2D wall)
    {
        
        Grabber g = h.GetComponent<Grabber>();
        // A hand that is already grabbing keeps its joint as it is; only grabHand and the flags
        // below are set again.
        if (!g.grabbing)
        {
            Debug.Log("Changing anchor");
            g.grabJoint.connectedBody = wall;
            // Example: hand at (2,0) from the wall centre, wall turned 90 degrees: radius 2, angle
            // 0, anchor (2cos(-90°), 2sin(-90°)) = (0,-2), the same point in the wall's rotated
            // frame.
            Vector2 dif = new Vector2(h.transform.position.x - wall.GetComponent<Transform>().position.x,
                h.transform.position.y - wall.GetComponent<Transform>().position.y);

            float radius = Vector2.Distance(Vector2.zero, dif);
            Debug.Log("Radius = " + radius);
            float angle = Mathf.Atan2(h.transform.position.y - wall.GetComponent<Transform>().position.y,
                h.transform.position.x - wall.GetComponent<Transform>().position.x);
            Debug.Log("Angle = " + angle*Mathf.Rad2Deg);
            Debug.Log("Block angle = " + wall.transform.eulerAngles.z);

            g.grabJoint.connectedAnchor = new Vector2(radius * Mathf.Cos((angle-wall.transform.eulerAngles.z*Mathf.Deg2Rad)),
                radius * Mathf.Sin((angle - wall.transform.eulerAngles.z * Mathf.Deg2Rad)));
            g.grabJoint.enabled = true;

            Debug.Log("Setting connect anchor to " + g.grabJoint.connectedAnchor);
        }
        
        // Set on every call, so Rotate pivots around the most recently grabbing hand.
        grabHand = h.GetComponent<Grabber>();
        grabbing = true;
        grabHand.grabbing = true;
        Debug.Log(h.name + " is grabbing");
    }

    void FullUngrab()
    {
        // Goes over every Grabber found in the scene, not only this player's two hands, clearing
        // both joints and restoring each grab radius.
        foreach (Grabber h in FindObjectsOfType<Grabber>())
        {
            h.grabJoint.enabled = false;
            h.grabJoint.connectedBody = null;
            h.grabJoint.connectedAnchor = Vector2.zero;
            
            h.grabFixedJoint.enabled = false;
            h.grabFixedJoint.connectedBody = null;
            h.grabFixedJoint.connectedAnchor = Vector2.zero;
            
            h.grabbing = false;
            h.grabRadius = h.originalGrabRadius;

        }
        grabbing = false;
        latching = false;
        // Unparenting stops the player following a block it latched onto or stood on.
        transform.parent = null;
        Debug.Log("UYngrabbing" + gameObject.name);
    } 

    public void Ungrab(Grabber h)
    {

        // Releases hand h alone, yet clears the player-wide grabbing and latching flags; the
        // parent is left as it is.
        h.grabJoint.enabled = false;
        h.grabJoint.connectedBody = null;
        h.grabJoint.connectedAnchor = Vector2.zero;

        h.grabFixedJoint.enabled = false;
        h.grabFixedJoint.connectedBody = null;
        h.grabFixedJoint.connectedAnchor = Vector2.zero;

        h.grabbing = false;
        h.grabRadius = h.originalGrabRadius;

        grabbing = false;
        latching = false;
    }

    IEnumerator GrabTimer() // Delayed ungrabbing
    {
        // After three seconds, releases everything unless both hands are holding.
        yield return new WaitForSeconds(3);
        if (!hand.grabbing || !hand1.grabbing)
        {
            FullUngrab();
        }
    }
    void Rotate()
    {
        // In the air, positive Horizontal input adds negative torque and negative input adds
        // positive torque. Angular velocity is in degrees per second, so torque is added only
        // while spin in that direction stays under 360, and each push is scaled by frame time.
        if (launching && !grabbing)
        {
            if (Input.GetAxis("Horizontal") > 0)
            {
                if (GetComponent<Rigidbody2D>().angularVelocity > -360)
                {
                    GetComponent<Rigidbody2D>().AddTorque(-torqueMultipler * Time.deltaTime);
                }
            }
            else if (Input.GetAxis("Horizontal") < 0)
            {
                if (GetComponent<Rigidbody2D>().angularVelocity < 360)
                {
                    GetComponent<Rigidbody2D>().AddTorque(torqueMultipler * Time.deltaTime);
                }
            }
        }
        else
        {
            if (launching && grabbing)
            {
                // Launching while holding: input swings the whole body around grabHand by one
                // degree per frame, until both hands touch walls.
                if (!(hand.collidingWithWall && hand1.collidingWithWall))
                {
                    if (Input.GetAxis("Horizontal") > 0)
                    {
                        transform.RotateAround(grabHand.transform.position,Vector3.forward,1);
                    } else if (Input.GetAxis("Horizontal") < 0)
                    {
                        transform.RotateAround(grabHand.transform.position, Vector3.forward, -1);
                    }
                }
            }

            // When both hands touch walls but are not both holding, both grab and the body is
            // stopped, which CheckForGround reads as a chance to aim.
            if (hand.collidingWithWall && hand1.collidingWithWall)
            {
                if (!(hand.grabbing && hand1.grabbing))
                {
                    Debug.Log("Trying secondary grab");
                    if (hand.collidingWithWall && hand1.collidingWithWall)
                    {
                        Grab(hand.gameObject, hand.collidingWall.GetComponent<Rigidbody2D>());
                        Grab(hand1.gameObject, hand1.collidingWall.GetComponent<Rigidbody2D>());
                        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    }

                }    
            }
        }

    }

    void CheckForGround()
    {
        // Exactly zero velocity counts as standing: launching is cleared, walking set and aiming
        // begun.
        if (GetComponent<Rigidbody2D>().velocity == Vector2.zero)
        {
            launching = false;
            walking = true;
            StartLaunch();
        }
        else if (hand.grabbing && hand1.grabbing)
        {
            // Holding with both hands also begins aiming, even while still moving.
            walking = false;
            launching = false;
            StartLaunch();
        }
    }
    void StartLaunch()
    {
        // Called every frame from CheckForGround; it saves the position and opens the slider only
        // when hitSlider is not already aiming.
        if (!hitSlider.aiming)
        {
            Debug.Log("Starting launch");
            gameStatus.SetPlayerPos(transform);
            hitSlider.gameObject.SetActive(true);
            hitSlider.StartAiming();
        }
    }

    public void Launch(float power,float direction)
    {
        // A jump is a fall when the player is more than fallSafety below the last launch point:
        // from 5.0, a height of 4.4 is under 4.5 and counts, while 4.6 does not.
        float fallSafety = .5f;
        gameStatus.AddJump();
        Debug.Log("The player jumped");
        endHeight = transform.position.y;
        if (endHeight < startHeight - fallSafety)
        {
            gameStatus.AddFall();
            Debug.Log("The player fell last jump");
        }
        
        // direction is in degrees from +x: power 1, powerMultiplier 10 and direction 90 give
        // velocity (0, 10).
        GetComponent<Rigidbody2D>().velocity = power * powerMultiplier * new Vector2(Mathf.Cos(direction * Mathf.Deg2Rad),Mathf.Sin(direction * Mathf.Deg2Rad));
        launching = true;
        hitSlider.gameObject.SetActive(false);
        // Every hand is released, then the launch height is kept for the next fall check.
        FullUngrab();
        startHeight = transform.position.y;
    }

    private void OnCollisionStay2D(Collision2D collision)
    {
        // Touching a body tagged block makes the player its child, so it is carried along while
        // the contact lasts.
        if (collision.gameObject.tag == "block")
        {
            transform.parent = collision.transform;
        }
        
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        // Ending any collision, tagged or not, removes the parent, including one set by Latch.
        transform.parent = null;
    }
}
