/*
 * Drives an Animator through two triggers, Open and Close, and uses the Animator on the same
 * GameObject when none is assigned in the inspector.
 */
using UnityEngine;

public class BotAnimationControl : MonoBehaviour
{

    public Animator anim;

    void Start()
    {
        if (!anim)
        {
            anim = GetComponent<Animator>();
        }
    }




    public void Close()
    {
        // Both triggers are cleared before one is set, so a pending opposite trigger cannot fire
        // after this call.
        anim.ResetTrigger("Open");
        anim.ResetTrigger("Close");
        anim.SetTrigger("Close");

    }

    public void Open()
    {
        anim.ResetTrigger("Close");
        anim.ResetTrigger("Open");
        anim.SetTrigger("Open");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
