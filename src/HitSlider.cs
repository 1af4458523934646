using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// While aiming, Horizontal turns the aim (degrees: 0 is right, 90 is up) and the power runs back
/// and forth between 0 and 1 on the slider; Fire1 hits with the power shown.
/// </summary>
public class HitSlider : MonoBehaviour
{
    [SerializeField]
    private Launcher launcher;
    [SerializeField]
    private Slider slider;
    [SerializeField]
    private float powerSpeed = 1;
    [SerializeField]
    private float turnSpeed = 90;
    [SerializeField]
    private float direction = 90;

    public bool aiming;
    private float swing;

    public void StartAiming()
    {
        aiming = true;
        swing = 0;
        slider.value = 0;
        Debug.Log("Aiming");
    }

    // Update is called once per frame
    void Update()
    {
        if (aiming)
        {
            // Right turns the aim clockwise, as it turns the player in the air.
            direction -= Input.GetAxis("Horizontal") * turnSpeed * Time.deltaTime;
            swing += powerSpeed * Time.deltaTime;
            slider.value = Mathf.PingPong(swing, 1);
            if (Input.GetButtonDown("Fire1"))
            {
                aiming = false;
                Debug.Log("Hit with power " + slider.value + " at " + direction + " degrees");
                launcher.Launch(slider.value, direction);
            }
        }
    }
}
