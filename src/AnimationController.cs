/*
 * Watches what lies ahead of the ball's child transform in every late frame and acts on the ball
 * and its owner. A forearm hit close in front stops the parent body's horizontal motion. When the
 * owner plays action blend 4, 5 or 6 near the baseline trigger or the board, player speed is
 * zeroed and the ball's dunk-shot flag is cleared. isAnimOn and AnimTurnOn read and set the
 * Animator's bool-plus-Blend pairs. Start must run before LateUpdate so that the parent's Sphere
 * is cached.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {
    public Animator anim;

	RaycastHit hit;
    int layerName;
    /// <summary>
    /// Static, so one flag is shared by every instance; it stays false during the 3-second cooldown
    /// after a block effect.
    /// </summary>
    public static bool blockEffect = true;
    int frameCount;
    Sphere sphere;
	// Use this for initialization
	void Start () {
        // The parent object must carry a Sphere, because LateUpdate reads sphere.owner every
        // frame.
        sphere = transform.parent.gameObject.GetComponent<Sphere>();
	}
	
	// Update is called once per frame
	void Update () {
    }
    /// <summary>
    /// True only when the bool is set and Blend matches exactly: with action true and Blend 5,
    /// (anim, "action", 5) matches but (anim, "action", 4) does not.
    /// </summary>
    public bool isAnimOn(Animator animm, string name, float blend)
    {
        if (animm.GetBool(name) && animm.GetFloat("Blend")==blend)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Blend is written first, then the four known state bools are cleared, so only the named state
    /// stays on when name is one of them.
    /// </summary>
    public void AnimTurnOn(Animator animm, string name, float blend)
    {
        animm.SetFloat("Blend", blend);
        animm.SetBool("walk", false);
        animm.SetBool("idle", false);
        animm.SetBool("jump", false);
        animm.SetBool("action", false);

        animm.SetBool(name, true);
    }
    void specialblockEffects()
    {
        GameObject go = Instantiate(Resources.Load("Prefabs/BlockExplosive")) as GameObject;
        go.transform.position = gameObject.transform.position;
        blockEffect = false;
        // Invoke finds its target by the method-name string, so renaming enableBlockEffect stops
        // the flag from ever coming back.
        Invoke("enableBlockEffect", 3f);
    }
    void enableBlockEffect()
    {
        blockEffect = true;
    }
	void LateUpdate()
	{        
		// The hit is kept in the field and reused by the owner checks below; with nothing within 5
		// units ahead, the frame does nothing.
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward),out hit,5f))
		{
            if (hit.collider.name == "Bip001 L Forearm" && hit.distance <0.95f)
            {
                if (blockEffect)
                {
                }
                // Keeps the vertical velocity so gravity still acts while horizontal motion stops.
                transform.parent.GetComponent<Rigidbody>().velocity = new Vector3(0, transform.parent.GetComponent<Rigidbody>().velocity.y, 0);

            }
            if (sphere.owner != null)
            {
                anim = sphere.owner.GetComponent<Animator>();
                // The owner's Animator is fetched again each frame, because the owner can change.
                if (isAnimOn(anim, "action", 4) || isAnimOn(anim, "action", 5) || isAnimOn(anim, "action", 6))
                {
                    if (hit.collider.name.Equals("Baseline_Trigger") || hit.collider.name.Equals("Board"))
                    {
                        if (hit.distance < 1.2f)
                        {
                            // Static, so this zeroes the speed factor for every Player that reads
                            // it.
                            Player.playerSpeedFactor = 0;
                            if (isAnimOn(anim, "action", 4))
                            {
                                sphere.isdunkShoot = false;
                            }
                            else if (isAnimOn(anim, "action", 5))
                            {
                                sphere.isdunkShoot = false;
                            }
                            else if (isAnimOn(anim, "action", 6))
                            {
                                sphere.isdunkShoot = false;
                            }
                            else
                            {
                                AnimTurnOn(anim, "idle", 0);
                            }
                        }
                    }

                }
            }
		}
	}
}
