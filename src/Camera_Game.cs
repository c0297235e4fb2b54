/*
 * Moves the main camera to follow the ball, or its owner while the ball is held, using an offset
 * picked by the static CameraState. updateCameraStates turns a state into targetOffsetPos and a
 * near clip distance, and copies the x and y offsets into two UI sliders. Update reads those
 * sliders back every frame, so after a state change the sliders decide x and y. Every state except
 * BEHIND eases the position and look target toward goals by a fixed fraction per frame. BEHIND
 * places the camera directly, guided by flags and InGameState. raycastCamera makes geometry
 * between the ball and the camera transparent.
 */
using UnityEngine;

public class Camera_Game : MonoBehaviour 
{
	public enum CameraState {ABOVE, NORMAL,FAR,BEHIND,LOW_CAMERA}
	
	public InGameState inGame;
	/// <summary>
	/// Static and shared by every Camera_Game; after changing it, call updateCameraStates to apply
	/// the new offsets.
	/// </summary>
	public static CameraState state;
	
	public UISlider camX;
	public UISlider camY;
	
	public bool isPassing;	
	public bool isScored;
	
	public bool isShooting = true;
	public Vector3 targetOffsetPos;
	 
	Transform mainCam;	
	Transform ball;
	Transform ballOwner;
	
	Camera thisCamera;
	
	GameObject playerRing;
	GameObject opponentRing;

	Vector3 target;
		
	Vector3 oldPos;
	Vector3 oldTarget;
	
	public Sphere sphere;		
	/// <summary>
	/// Fraction of the remaining rotation applied each frame in the throw-in chase view, so the
	/// turn eases instead of snapping.
	/// </summary>
	float  smoothTime = 0.1f;
		
	void  Start () 
	{
		mainCam = transform;		
		thisCamera = this.gameObject.GetComponent<Camera>();
		// sphere must be assigned before Start runs, or this line throws.
		ball = sphere.transform;
		
		if(sphere.owner != null)
		{
			ballOwner = sphere.owner.transform;
		}

		target = ball.position;

		// Start always resets to NORMAL, whatever value the static field held before.
		state = CameraState.NORMAL;
		updateCameraStates();
	
	}

	public void updateCameraStates()
	{
		switch (state)
		{
		case CameraState.ABOVE:
			targetOffsetPos = new Vector3 (0,30,0);
			break;
		case CameraState.NORMAL:
			targetOffsetPos = new Vector3 (-18,17,0);
			thisCamera.nearClipPlane=4f;
			break;
		case CameraState.LOW_CAMERA:
			targetOffsetPos = new Vector3 (-18,14,0);
			thisCamera.nearClipPlane=4f;
			break;
		case CameraState.FAR:
			targetOffsetPos = new Vector3 (-40,20,0);
			break;
		
		case CameraState.BEHIND:
			targetOffsetPos = new Vector3 (0,6,20);
			thisCamera.nearClipPlane=8f;
			break;
		}
		// Sliders hold magnitudes divided by 100: NORMAL's (-18, 17, 0) gives camX 0.18 and camY
		// 0.17, which Update turns back into x -18 and y 17. The z offset never goes through the
		// sliders.
		camX.value = Mathf.Abs(targetOffsetPos.x)/100;
		camY.value = Mathf.Abs(targetOffsetPos.y)/100;
	}
	
	void  Update () 
	{	
		// x is negated on read because the slider holds its absolute value; this overwrites what
		// updateCameraStates set, every frame.
		targetOffsetPos.x = -camX.value*100;
		targetOffsetPos.y = camY.value*100;
		
		if(sphere.owner != null)
		{
			ballOwner = sphere.owner.transform;
		}

		// Set up the current position and rotation we want the camera
		// to move to and rotate to
		oldPos = mainCam.position;
		
		Vector3 mainCamTargetPosition = Vector3.zero;
		
		// if the state is NORMAL, ABOVE or FAR and ball is not grabbed
		if(state == CameraState.NORMAL || state == CameraState.ABOVE || state == CameraState.FAR)
		{
			if(!sphere.owner)
			{
				// Builds the goal from the previous frame's target before refreshing it to the
				// ball, so the position goal trails the ball by one frame.
				mainCamTargetPosition = 
					new Vector3(
						target.x + targetOffsetPos.x,
						(target.y + targetOffsetPos.y), 
						target.z + targetOffsetPos.z);
				
				target = ball.position;
			}
			else
			{
				raycastCamera();
				
				mainCamTargetPosition = 
					new Vector3(
						ballOwner.position.x + targetOffsetPos.x,
						ballOwner.position.y + targetOffsetPos.y,
						ballOwner.position.z + targetOffsetPos.z);
				
				target = ballOwner.position;
			}

		}
		
		// if the state is LOW_CAMERA and ball is not grabbed
		if (state == CameraState.LOW_CAMERA)
		{
			
			if(!sphere.owner)
			{
				// With no owner the height is fixed at 2 above the target, whatever the y slider
				// says.
				mainCamTargetPosition = 
					new Vector3(target.x + targetOffsetPos.x, 
                    (target.y + 2), 
                    target.z + targetOffsetPos.z);
                target = ball.position;
			}
			else
			{
				
				// Uses half the y offset and no z offset: LOW_CAMERA's 14 puts the goal 7 above
				// the owner, level with the owner along z.
				mainCamTargetPosition = 
					new Vector3(ballOwner.position.x + targetOffsetPos.x, 
					(ballOwner.position.y + targetOffsetPos.y / 2), 
					ballOwner.position.z);
				
				target = ballOwner.position;
			}

		}

		// if the state is BEHIND
		if (state == CameraState.BEHIND)
		{
			// While time is paused, the BEHIND camera stays where it is.
			if(Time.timeScale == 0)
			{
			}
			else
			{
			if(!sphere.owner)
            {
                if (inGame.lastTouched == null)
				{					
					mainCamTargetPosition = 
						new Vector3(target.x -15, 
							(target.y + 5), 
							target.z); 					
					target = ball.position;
                thisCamera.nearClipPlane = 4f;
                Vector3 newtarget = Vector3.Lerp(oldTarget, target, 0.04f);
                mainCam.position = Vector3.Lerp(oldPos, mainCamTargetPosition, 0.04f);
                mainCam.LookAt(newtarget);
                oldTarget = newtarget;	
				}
				else if(isShooting)
				{
					target = new Vector3(ball.position.x, mainCam.position.y, ball.position.z);
						
					// Sets the camera (z offset + 5) units behind the ball along its own current
					// facing, and 1 up; BEHIND's z of 20 gives 25 units back.
					mainCam.position = mainCam.rotation * Vector3.back * (targetOffsetPos.z+5) + 
						ball.position + Vector3.up;
						
					Vector3 newtarget = Vector3.Lerp(oldTarget, target, 0.04f);
				}
                else if (isScored)
                {
                    thisCamera.nearClipPlane = 4f;
                    Transform actualring;
                    // Faces the ring opposite the team that last touched the ball; lastTouched is
                    // non-null here because the first branch took the null case.
                    if (inGame.lastTouched.tag == "PlayerTeam")
                    {
                        actualring = GameObject.FindGameObjectWithTag("OponentRing").transform;
                    }
                    else
                    {
                        actualring = GameObject.FindGameObjectWithTag("PlayerRing").transform;
                    }
                    target = actualring.position;
                    Vector3 newtarget = Vector3.Lerp(oldTarget, target, 0.05f);
                    mainCam.LookAt(newtarget);
                    oldTarget = newtarget;
                    // Lerping 10% toward a point 2 units away moves the camera 0.2 units per frame
                    // along z, in the direction opposite the ring's side of z = 0.
                    if (target.z < 0)
                    {
                        mainCamTargetPosition = new Vector3(mainCam.position.x, mainCam.position.y, mainCam.position.z + 2f);
                    mainCam.position = Vector3.Lerp(mainCam.position, mainCamTargetPosition, 0.1f);
                    }
                    else
                    {
                        mainCamTargetPosition = new Vector3(mainCam.position.x, mainCam.position.y, mainCam.position.z - 2f);
                        mainCam.position = Vector3.Lerp(mainCam.position, mainCamTargetPosition, 0.1f);
                    }

                }
				else if (isPassing && inGame.state!=InGameState.GameState.THROW_IN_DOING)
				{

                    thisCamera.nearClipPlane = 4f;
					
					target = new Vector3(ball.position.x, mainCam.position.y, ball.position.z);
					
					mainCam.position = mainCam.rotation * Vector3.back * (targetOffsetPos.z) + 
						ball.position + Vector3.up*3;
					
					Vector3 newtarget = Vector3.Lerp(oldTarget, target, 0.04f);
					
				}
				}
			else
			{
				// A held ball uses a deeper near clip (8) than the loose-ball views (4).
				thisCamera.nearClipPlane = 8f;
                            if (inGame.state != InGameState.GameState.THROW_IN_CHASING)
                            {
                                Transform actualring;
                                if (sphere.owner.tag == "PlayerTeam")
                                {
                                    actualring = GameObject.FindGameObjectWithTag("OponentRing").transform;
                                }
                                else
                                {
                                    actualring = GameObject.FindGameObjectWithTag("PlayerRing").transform;
                                }
                                // The look point sits 3 units below the target ring.
                                target = new Vector3(actualring.position.x, actualring.position.y -3, actualring.position.z);
                                mainCam.position = mainCam.rotation * Vector3.back * (targetOffsetPos.z) +
                                      ballOwner.position + Vector3.up * 3;
                                Vector3 newtarget = Vector3.Lerp(oldTarget, target, 0.05f);

                                mainCam.LookAt(newtarget);
                                oldTarget = newtarget;
                            }
                            else
                            {
                                // Turns the camera 10% of the way toward the owner's facing each
                                // frame. It then places the camera behind the owner along that
                                // rotation, (z offset - 1) back and 4 up.
                                mainCam.rotation = Quaternion.Slerp(mainCam.rotation, ballOwner.rotation, smoothTime);
								oldTarget = new Vector3(mainCam.rotation.x, mainCam.rotation.y, mainCam.rotation.z);
								raycastCamera();  
                                mainCam.position = mainCam.rotation * Vector3.back * (targetOffsetPos.z - 1) +
                                    ballOwner.position + Vector3.up * 4;
                        }

						}
			}
		}
		
		// Move the camera along the transition direction with slight ease in ease out
		// apply the same smoothly to rotation
		if (state != CameraState.BEHIND)
		{
			// Each frame the position closes 5% and the look target 4% of the remaining gap. At 60
			// fps about 95% of a fixed gap closes in one second (0.95^60 ≈ 0.046), so the speed
			// depends on frame rate.
			Vector3 newtarget = Vector3.Lerp(oldTarget, target, 0.04f);
			mainCam.position = Vector3.Lerp(oldPos, mainCamTargetPosition, 0.05f);
			
			mainCam.LookAt(newtarget);
			oldTarget = newtarget;
		}
	}

	void raycastCamera()
	{

		Vector3 origin = new Vector3(0,0,0);
		// Searches the scene for the ball on every call instead of using the sphere field; with no
		// Sphere the ray starts at the world origin.
		Sphere ball = (Sphere) FindObjectOfType(typeof(Sphere));
		if(ball)
		{
			origin = ball.transform.position;
		}

		Vector3 delta = GetComponent<Camera>().transform.position - origin;
		
		// Cast all the objects hit by the ray.
		RaycastHit[] hits;
		// The ray runs from the ball through the camera out to 2000 units, so objects behind the
		// camera are hit too.
		hits = Physics.RaycastAll(origin, delta.normalized, 2000f);         
		foreach (RaycastHit hit in hits)
		{
			// Switch the hit renderers to a transparent shader.
			if(hit.collider.GetComponent<Renderer>() != null)
			{
				Renderer rend = hit.collider.GetComponent<Renderer>();
				
				// Reading material gives each renderer its own material instance. Nothing in this
				// class restores the old shader, so hit objects stay transparent.
				rend.material.shader = Shader.Find("Transparent/Diffuse");
				
				Color newColor = rend.material.color;
				rend.material.color = newColor;
			}
		}
	}

}
