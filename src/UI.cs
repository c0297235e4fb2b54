/*
 * Lets buttons switch an Animator between four modes named by bool parameters, with the Blend
 * float picking a variant inside a mode. Pressing the button for the mode already on steps Blend
 * through 0 to 3. Pressing a different mode's button resets Blend to 0 and calls turnon, which
 * makes that mode the only true flag. Action sets Blend to 5 and does not cycle.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI : MonoBehaviour
{
    public Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void action_change() {
        // Five lies outside the 0 to 3 range that the other modes cycle through.
        anim.SetFloat("Blend", 5);
        turnon("action");
    }
    public void idle_change()
    {
        // Cycles variants. For example, Blend 3 becomes 4, which is above 3, so it wraps to 0.
        if (anim.GetBool("idle"))
        {
            float blend = anim.GetFloat("Blend");
            blend += 1;
            if (blend > 3)
            {
                blend = 0;
            }
            anim.SetFloat("Blend", blend);
        }
        else
        {
            // Blend is reset before switching, so the new mode starts at variant 0.
            anim.SetFloat("Blend", 0);
            turnon("idle");
        }
    }
    public void walk_change()
    {
        if (anim.GetBool("walk"))
        {
            float blend = anim.GetFloat("Blend");
            blend += 1;
            if (blend > 3)
            {
                blend = 0;
            }
            anim.SetFloat("Blend", blend);
        }
        else
        {
            anim.SetFloat("Blend", 0);
            turnon("walk");
        }
    }
    public void jump_change()
    {
        if (anim.GetBool("jump"))
        {
            float blend = anim.GetFloat("Blend");
            blend += 1;
            if (blend > 3)
            {
                blend = 0;
            }
            anim.SetFloat("Blend", blend);
        }
        else
        {
            anim.SetFloat("Blend", 0);
            turnon("jump");
        }
    }
    /// <summary>
    /// Clears all four flags before setting the requested one, so at most one of them stays true.
    /// </summary>
    public void turnon(string name) {
        anim.SetBool("walk", false);
        anim.SetBool("idle", false);
        anim.SetBool("jump", false);
        anim.SetBool("action", false);
        anim.SetBool(name, true);

    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
