/*
 * Drives a door's HingeJoint2D motor: OpenDoor sets the open speed once until CloseDoor runs, and
 * CloseDoor always sets the close speed.
 */
using UnityEngine;

public class SwingingDoor : MonoBehaviour
{
    private HingeJoint2D hinge;

    [SerializeField]
    private float openSpeed;
    [SerializeField]
    private float closeSpeed;

    private bool open;

    // Start is called before the first frame update
    void Start()
    {
        hinge = GetComponent<HingeJoint2D>();
    }

    public void OpenDoor()
    {
        if (!open)
        {
            open = true;
            // JointMotor2D is a struct, so it is copied, changed and assigned back for the hinge
            // to pick up the new speed.
            JointMotor2D jointMotor2D = hinge.motor;
            jointMotor2D.motorSpeed = openSpeed;

            hinge.motor = jointMotor2D;
            Debug.Log("Opening " + gameObject.name);
            Debug.Log("Setting motor speed to " + hinge.motor.motorSpeed);
        }
    }

    public void CloseDoor()
    {
        open = false;
        JointMotor2D jointMotor2D = hinge.motor;
        jointMotor2D.motorSpeed = closeSpeed;

        hinge.motor = jointMotor2D;
        Debug.Log("Close " + gameObject.name);
        Debug.Log("Setting motor speed to " + hinge.motor.motorSpeed);

    }
}
