/*
 * Sets the animator's playerNear flag while any collider is inside this trigger; it starts cleared
 * and is cleared again on exit.
 */
using UnityEngine;

public class Popper : MonoBehaviour
{
    [SerializeField]
    private Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        animator.SetBool("playerNear", false);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        animator.SetBool("playerNear", true);
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        animator.SetBool("playerNear", false);
    }
}
