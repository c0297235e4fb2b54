/*
 * Tests drive the match scene with a stepped host and check the behaviour that the assertions
 * expect. The camera follows the ball or the ball's holder at an offset that depends on its state,
 * and fades a wall that stands in its way. Tests also cover blocking on colliders just ahead of a
 * player, stopping a dunk at the board, leaving an area, throw-ins at the baseline, and the flags
 * set by the animation helpers. The camera state is a static field, so each test sets it and then
 * calls updateCameraStates before stepping the host.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchSceneTests : GameTest
{
	/// <summary>
	/// Despite its name, this returns the cosine of the angle between the two vectors, as the dot
	/// product of their normalized forms. The check "&gt; 0.999" used below therefore means the
	/// vectors are within about 2.6 degrees of each other.
	/// </summary>
	private static float Angle(Vector3 a, Vector3 b) { a = a.normalized; b = b.normalized; return a.x * b.x + a.y * b.y + a.z * b.z; }

	[Fact]
	public void CameraFollowsTheBallAndItsHolder()
	{
		Sphere ball = Obj("Ball").AddComponent<Sphere>();
		ball.transform.position = new Vector3(10, 0, 5);
		Camera_Game camera = MatchCamera(ball);
		Host.Step(400);
		Assert.Equal(Camera_Game.CameraState.NORMAL, Camera_Game.state);
		// With no holder, the NORMAL offset (-18, 17, 0) is added to the ball's position (10, 0,
		// 5), which gives (-8, 17, 5).
		Assert.True(Vector3.Distance(camera.transform.position, new Vector3(-8, 17, 5)) < 0.1f);
		Assert.True(Angle(camera.transform.TransformDirection(Vector3.forward), ball.transform.position - camera.transform.position) > 0.999f);

		GameObject holder = Obj("Holder", "PlayerTeam");
		holder.transform.position = new Vector3(-10, 0, 0);
		// Once the ball has an owner, the camera's anchor moves from the ball to that owner.
		ball.owner = holder;
		GameObject wall = Obj("Wall");
		wall.AddComponent<BoxCollider>();
		wall.AddComponent<MeshRenderer>();
		wall.transform.position = new Vector3(8, 2, 5);
		Host.Step(400);
		// The holder at (-10, 0, 0) plus the NORMAL offset gives (-28, 17, 0). The wall between
		// the camera and the ball is expected to switch to a see-through shader.
		Assert.True(Vector3.Distance(camera.transform.position, new Vector3(-28, 17, 0)) < 0.1f);
		Assert.Equal("Transparent/Diffuse", wall.GetComponent<MeshRenderer>().material.shader.name);
	}

	[Fact]
	public void EachCameraStateHasItsOffset()
	{
		Camera_Game camera = MatchCamera(Obj("Ball").AddComponent<Sphere>());
		// One step comes first, so that the camera is set up before its state is changed by hand.
		Host.Step();
		var states = new (Camera_Game.CameraState state, Vector3 offset, float near)[]
		{
			(Camera_Game.CameraState.BEHIND, new Vector3(0, 6, 20), 8), (Camera_Game.CameraState.ABOVE, new Vector3(0, 30, 0), 8),
			(Camera_Game.CameraState.LOW_CAMERA, new Vector3(-18, 14, 0), 4), (Camera_Game.CameraState.FAR, new Vector3(-40, 20, 0), 4),
			(Camera_Game.CameraState.NORMAL, new Vector3(-18, 17, 0), 4),
		};
		foreach (var s in states)
		{
			Camera_Game.state = s.state;
			camera.updateCameraStates();
			Assert.Equal(s.offset, camera.targetOffsetPos);
			Assert.Equal(s.near, camera.GetComponent<Camera>().nearClipPlane);
			// The two sliders carry the offset scaled down by 100, with x taken as an absolute
			// value. For NORMAL that is (0.18, 0.17).
			Assert.Equal((System.Math.Abs(s.offset.x) / 100, s.offset.y / 100), (camera.camX.value, camera.camY.value));
		}
	}

	[Fact]
	public void FarLowAndBehindCamerasFollowTheirOwnRules()
	{
		Sphere ball = Obj("Ball").AddComponent<Sphere>();
		ball.transform.position = new Vector3(0, 4, 0);
		Camera_Game camera = MatchCamera(ball);
		Host.Step();
		Camera_Game.state = Camera_Game.CameraState.FAR;
		camera.updateCameraStates();
		Host.Step(400);
		// FAR uses plain offset addition: (-40, 20, 0) plus the ball at (0, 4, 0) gives (-40, 24,
		// 0).
		Assert.True(Vector3.Distance(camera.transform.position, new Vector3(-40, 24, 0)) < 0.1f);

		Camera_Game.state = Camera_Game.CameraState.LOW_CAMERA;
		camera.updateCameraStates();
		Host.Step(400);
		// Unlike FAR, the expected height of 6 is not the ball's 4 plus the LOW_CAMERA offset's
		// 14, so this state places the camera by a rule of its own.
		Assert.True(Vector3.Distance(camera.transform.position, new Vector3(-18, 6, 0)) < 0.1f);

		Obj("OponentRing", "OponentRing").transform.position = new Vector3(0, 3, 14);
		GameObject holder = Obj("Holder", "PlayerTeam");
		ball.owner = holder;
		Camera_Game.state = Camera_Game.CameraState.BEHIND;
		camera.updateCameraStates();
		Host.Step(400);
		Assert.Equal(8, camera.GetComponent<Camera>().nearClipPlane);
		// BEHIND aims at the ground point under the opponent ring, which is (0, 0, 14), rather
		// than at the ring's own height of 3.
		Assert.True(Angle(camera.transform.TransformDirection(Vector3.forward), new Vector3(0, 0, 14) - camera.transform.position) > 0.999f);
		// The distance is measured from a point 3 units above the holder, and it is checked to
		// three decimal places.
		Assert.Equal(20, (camera.transform.position - holder.transform.position - Vector3.up * 3).magnitude, 3);

		holder.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
		// While the game is chasing a throw-in, the camera should face along the holder's own
		// forward direction, which here has been turned to +x.
		camera.inGame.state = InGameState.GameState.THROW_IN_CHASING;
		Host.Step(200);
		Assert.True(Angle(camera.transform.TransformDirection(Vector3.forward), new Vector3(1, 0, 0)) > 0.999f);
	}

	/// <summary>
	/// Builds a moving player with a Rigidbody whose velocity is (3, 1, 4) and a Sphere, plus a
	/// child object that carries the AnimationController, so that the controller acts on its
	/// parent's body and ball.
	/// </summary>
	private static (AnimationController controller, Rigidbody body, Sphere sphere) Blocker()
	{
		GameObject player = Obj("Player");
		Rigidbody body = player.AddComponent<Rigidbody>();
		body.velocity = new Vector3(3, 1, 4);
		Sphere sphere = player.AddComponent<Sphere>();
		AnimationController controller = Obj("Animation", "Untagged", player.transform).AddComponent<AnimationController>();
		return (controller, body, sphere);
	}

	/// <summary>
	/// The box is 0.1 units deep and its centre is placed at distance + 0.05, so its near face sits
	/// exactly at the given distance along +z.
	/// </summary>
	private static void ColliderAhead(string name, float distance)
	{
		GameObject go = Obj(name);
		go.AddComponent<BoxCollider>();
		go.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		go.transform.position = new Vector3(0, 0, distance + 0.05f);
	}

	[Fact]
	public void AForearmCloseAheadBlocksThePlayer()
	{
		var (controller, body, _) = Blocker();
		ColliderAhead("Bip001 L Forearm", 1.0f);
		Host.Step();
		// With the forearm's near face at 1.0, the velocity is left unchanged.
		Assert.Equal(new Vector3(3, 1, 4), body.velocity);
		Find("Bip001 L Forearm").transform.position = new Vector3(0, 0, 0.9f);
		Host.Step();
		// With the forearm moved closer, so that its near face is at 0.85, the horizontal parts of
		// the velocity go to zero while the vertical 1 is kept.
		Assert.Equal(new Vector3(0, 1, 0), body.velocity);

		Animator animator = Obj("Anim").AddComponent<Animator>();
		controller.AnimTurnOn(animator, "jump", 2);
		Assert.True(controller.isAnimOn(animator, "jump", 2));
		// Only the exact value that was passed counts as on, and turning on "jump" also leaves
		// "idle" false.
		Assert.False(controller.isAnimOn(animator, "jump", 1) || animator.GetBool("idle"));
	}

	[Fact]
	public void ADunkStopsAtTheBoard()
	{
		var (controller, _, sphere) = Blocker();
		GameObject dunker = Obj("Dunker");
		Animator animator = dunker.AddComponent<Animator>();
		controller.AnimTurnOn(animator, "action", 5);
		sphere.owner = dunker;
		sphere.isdunkShoot = true;
		Player.playerSpeedFactor = 1;
		ColliderAhead("Board", 1.3f);
		Host.Step();
		// At 1.3 the board is still far enough away that the dunk goes on.
		Assert.True(sphere.isdunkShoot);
		Find("Board").transform.position = new Vector3(0, 0, 1.1f);
		Host.Step();
		Assert.False(sphere.isdunkShoot);
		// Reaching the board ends the dunk and also sets the shared player speed factor to zero.
		Assert.Equal(0, Player.playerSpeedFactor);
	}

	[Fact]
	public void LeavingTheAreaClearsInArea()
	{
		Area area = Script<Area>();
		Player player = Obj("Player").AddComponent<Player>();
		Collider collider = player.gameObject.AddComponent<BoxCollider>();
		// The flag is set beforehand, so this test does not show whether entering the area sets
		// it. It only shows that entering keeps it and that exiting clears it.
		player.inArea = true;
		area.SendMessage("OnTriggerEnter", collider);
		Assert.True(player.inArea);
		area.SendMessage("OnTriggerExit", collider);
		Assert.False(player.inArea);
	}

	[Fact]
	public void BallOutStartsAThrowInAtTheLastRingWithinTwelve()
	{
		InGameState inGame = InGame();
		Sphere ball = Obj("Ball").AddComponent<Sphere>();
		ball.gameObject.AddComponent<MeshRenderer>().enabled = false;
		ball.owner = Obj("Holder");
		ball.transform.position = new Vector3(2, 1.5f, 0);
		// The rings sit at z 5, 11.9 and 12.1. Only the first two are within 12 of the detector's
		// position at the origin.
		foreach (float z in new[] { 5f, 11.9f, 12.1f }) Obj("Ring", "GoalRings").transform.position = new Vector3(0, 0, z);
		BallDetection detection = Script<BallDetection>(b => b.baseLine = true);
		Host.Step();
		detection.transform.position = new Vector3(0, 0, 40);
		detection.SendMessage("OnTriggerEnter", ball.gameObject.AddComponent<BoxCollider>());
		// With the detector at z 40, no ring is within range, so the ball going out changes
		// nothing.
		Assert.Equal(InGameState.GameState.PLAYING, inGame.state);
		detection.transform.position = Vector3.zero;
		detection.SendMessage("OnTriggerEnter", ball.gameObject.AddComponent<BoxCollider>());
		Assert.True(ball.GetComponent<MeshRenderer>().enabled);
		Assert.Null(ball.owner);
		Assert.Equal(InGameState.GameState.THROW_IN, inGame.state);
		// The throw-in spot takes its x and z from the ring at 11.9 and its y of 1.5 from the
		// ball's height.
		Assert.Equal(new Vector3(0, 1.5f, 11.9f), inGame.positionSide);
		Assert.True(inGame.baseLine);
	}

	[Fact]
	public void AnimationStatesEndInIdleAndClearTheirFlags()
	{
		Animator animator = Obj("Anim").AddComponent<Animator>();
		SMB smb = new SMB();
		smb.OnStateEnter(animator, new AnimatorStateInfo("Action", 0), 0);
		animator.SetBool("action", true);
		// At a normalized time of 0.5 the state has not yet finished, so idle is not set.
		smb.OnStateUpdate(animator, new AnimatorStateInfo("Action", 0.5f), 0);
		Assert.False(animator.GetBool("idle"));
		smb.OnStateUpdate(animator, new AnimatorStateInfo("Action", 1), 0);
		// Finishing the Action state sets idle and clears action.
		Assert.Equal((true, false), (animator.GetBool("idle"), animator.GetBool("action")));

		animator.SetBool("idle", false);
		animator.SetBool("walk", true);
		smb.OnStateUpdate(animator, new AnimatorStateInfo("Walk", 1), 0);
		// A finished Walk state does not fall back to idle.
		Assert.False(animator.GetBool("idle"));

		animator.SetBool("jump", true);
		animator.SetBool("action", true);
		smb.OnStateExit(animator, new AnimatorStateInfo("Jump", 1), 0);
		// Exiting a state clears only that state's own flag.
		Assert.Equal((false, true), (animator.GetBool("jump"), animator.GetBool("action")));
		smb.OnStateExit(animator, new AnimatorStateInfo("Action", 1), 0);
		Assert.False(animator.GetBool("action"));
	}

	[Fact]
	public void AnimationPanelSwitchesPosesAndCyclesBlends()
	{
		Animator animator = Obj("Anim").AddComponent<Animator>();
		UI panel = Script<UI>(u => u.anim = animator);
		string[] poses = { "walk", "idle", "jump", "action" };
		panel.action_change();
		// The action pose sets Blend to 5 and leaves only "action" true among the four poses.
		Assert.Equal(5, animator.GetFloat("Blend"));
		Assert.Equal(new[] { "action" }, poses.Where(animator.GetBool));

		panel.idle_change();
		Assert.Equal(0, animator.GetFloat("Blend"));
		Assert.Equal(new[] { "idle" }, poses.Where(animator.GetBool));
		for (int i = 0; i < 3; i++) panel.idle_change();
		// Repeated idle presses step Blend through 0, 1, 2 and 3. After the first press it is 0,
		// and three more bring it to 3.
		Assert.Equal(3, animator.GetFloat("Blend"));
		panel.idle_change();
		// One more press wraps it back to 0.
		Assert.Equal(0, animator.GetFloat("Blend"));

		panel.walk_change();
		panel.walk_change();
		// The first walk press gives Blend 0 and the second gives 1, as with idle.
		Assert.Equal((1f, true), (animator.GetFloat("Blend"), animator.GetBool("walk")));
		panel.jump_change();
		Assert.Equal(0, animator.GetFloat("Blend"));
		Assert.Equal(new[] { "jump" }, poses.Where(animator.GetBool));
	}
}
