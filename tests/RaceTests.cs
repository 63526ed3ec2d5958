/*
 * Drives the race scene end to end. BuildRace assembles the templates, camera, level control,
 * input and overlay by hand and instantiates the player; each test then steps frames or sends
 * trigger messages and checks the camera target, game-over menu, respawn and physics results. Key
 * input goes through Host.Key and only takes effect across Frames. The aerodynamic and billboard
 * tests skip BuildRace and build just the objects they need.
 */
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The race scene joined as a level holds it, the player made from its prefab.
/// </summary>
public class RaceTests : SceneTest
{
	/// <summary>
	/// Set only by BuildRace; in the two tests that skip it these stay null.
	/// </summary>
	GameObject player;
	ACPlayer rider;
	SmoothFollowNew follow;
	ranking rank;
	GameObject gameOver;
	GameObject waypoint;

	void BuildRace()
	{
		// Templates sit under this inactive root; the player used by the tests is an instantiated
		// copy of the Player template.
		GameObject prefabs = Make("Prefabs");
		prefabs.SetActive(false);
		GameObject ragdoll = Make("Ragdoll", prefabs);
		GameObject body = Make("RagdollBody", ragdoll);
		body.tag = "ragdoll rigidbody";
		body.AddComponent<Rigidbody>();
		body.AddComponent<SkinnedMeshRenderer>();
		GameObject stillBike = Make("StillBike", prefabs);
		Make("Frame", stillBike).AddComponent<Rigidbody>();
		GameObject prefab = Make("Player", prefabs);
		ACPlayer prefabRider = prefab.AddComponent<ACPlayer>();
		prefabRider.isHonda = true;
		prefabRider.m_HondaRagdoll = ragdoll.transform;
		prefabRider.m_HondaStaticBike = stillBike.transform;
		prefabRider.ragdollMaterial = new Material();
		prefabRider.bikeMaterial = new Material();
		prefabRider.cameraPos = new[] { Make("Cam0", prefab).transform, Make("Cam1", prefab).transform, Make("Cam2", prefab).transform };
		prefab.AddComponent<Car>();
		prefab.AddComponent<VehicleControl>();
		prefab.AddComponent<SoundController>();
		prefab.AddComponent<Rigidbody>();
		// Started here so the crash test can check that the sound is muted and stopped.
		prefab.AddComponent<AudioSource>().Play();

		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		follow = camera.AddComponent<SmoothFollowNew>();
		follow.playerPrefab = prefab;
		GameObject control = Make("LevelControl");
		control.tag = "level control";
		rank = control.AddComponent<ranking>();
		waypoint = Make("Waypoint1");
		waypoint.AddComponent<Collider>();
		// The checkpoint sits at z 50, the position the crash test expects the respawned player to
		// take.
		waypoint.transform.position = new Vector3(0, 0, 50);
		rank.waypoints = new[] { waypoint.transform };
		gameOver = Make("GameOverMenu");
		gameOver.SetActive(false);
		control.AddComponent<pauseMenu>().gameOverMenu = gameOver;
		Make("Input").AddComponent<ACInput>();
		GameOverlayObject overlay = Make("Overlay").AddComponent<GameOverlayObject>();
		overlay.bonusVision = Make("BonusVision");
		overlay.soulEscapePrefab = Make("SoulEscape", prefabs);
		overlay.bloodPoolPrefab = Make("BloodPool", prefabs);
		overlay.respawnEffect = Make("RespawnEffect");
		overlay.respawnEffect.SetActive(false);
		// Found by this name in the bounds test.
		Make("bounds").AddComponent<Collider>();

		player = (GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		rider = player.GetComponent<ACPlayer>();
		// One frame lets the new components run before any test asserts on them.
		Frames(1);
	}

	/// <summary>
	/// Holds the key down for one frame, then releases it for one, so a press counts as a single
	/// down and up.
	/// </summary>
	void Press(string key)
	{
		Host.Key(key, true);
		Frames(1);
		Host.Key(key, false);
		Frames(1);
	}

	[Fact]
	public void CameraCyclesZeroOneZeroAndTheReverseKeyHoldsViewTwo()
	{
		BuildRace();
		Assert.Same(rider.cameraPos[0], follow.target);
		Assert.Equal("Cam0", follow.target.name);
		// Each "c" press toggles between views 0 and 1 and stores the index under
		// "CameraPosition".
		Press("c");
		Assert.Same(rider.cameraPos[1], follow.target);
		Assert.Equal(1, PlayerPrefs.GetInt("CameraPosition"));
		Press("c");
		Assert.Same(rider.cameraPos[0], follow.target);
		Assert.Equal(0, PlayerPrefs.GetInt("CameraPosition"));
		// Holding "r" shows view 2 only while the key is down; on release the target goes back to
		// view 0 and the stored preference stays 0.
		Host.Key("r", true);
		Frames(2);
		Assert.Same(rider.cameraPos[2], follow.target);
		Host.Key("r", false);
		Frames(1);
		Assert.Same(rider.cameraPos[0], follow.target);
		Assert.Equal(0, PlayerPrefs.GetInt("CameraPosition"));
	}

	[Fact]
	public void BoundsEndTheGameAndOtherTriggersDoNot()
	{
		BuildRace();
		// A waypoint trigger must leave the menu hidden; only the bounds collider shows it and
		// sets timeScale to 0.
		player.SendMessage("OnTriggerEnter", waypoint.GetComponent<Collider>());
		Assert.False(gameOver.activeSelf);
		player.SendMessage("OnTriggerEnter", GameObject.Find("bounds").GetComponent<Collider>());
		Assert.True(gameOver.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void CrashWithLivesLeftRespawnsAtTheCheckpointWithTheSameNitro()
	{
		BuildRace();
		player.SendMessage("OnTriggerEnter", waypoint.GetComponent<Collider>());
		player.GetComponent<Car>().SetNitro(3);
		player.rigidbody.velocity = new Vector3(0, 0, 10);
		// Called with a nonzero argument, unlike the zero in the no-lives test.
		rider.Ragdoll(2);

		GameObject body = GameObject.FindWithTag("ragdoll rigidbody");
		Rigidbody bike = GameObject.Find("Frame").rigidbody;
		// The ragdoll body is expected to move at 50 on z while the bike frame keeps the player's
		// 10.
		Assert.Equal(50f, body.rigidbody.velocity.z);
		Assert.Equal(10f, bike.velocity.z);
		Assert.False(player.activeSelf);
		Assert.True(player.GetComponent<AudioSource>().mute && !player.GetComponent<AudioSource>().isPlaying);
		Assert.Same(body.transform.parent, follow.target);
		Assert.True(follow.isTargetRagdolling);

		Frames(300);
		Assert.NotNull(GameObject.Find("SoulEscape"));
		Assert.NotNull(GameObject.Find("BloodPool"));
		// Waits just over two seconds of real time, because the frames stepped so far are not
		// enough to bring about the respawn.
		Thread.Sleep(2100);
		Frames(2);
		GameObject respawned = Object.FindObjectOfType(typeof(ACPlayer)) is ACPlayer next ? next.gameObject : null;
		Assert.NotNull(respawned);
		Assert.Equal(50f, respawned.transform.position.z);
		Assert.Equal(3, respawned.GetComponent<Car>().GetNitro());
		// The original player, ragdoll body and bike must all be destroyed by now, so Unity's
		// equality check reports them as null.
		Assert.True(player == null && body == null && bike == null);
		Assert.Same(respawned.GetComponent<ACPlayer>().cameraPos[0], follow.target);
		Assert.False(follow.isTargetRagdolling);
		Assert.True(GameObject.Find("RespawnEffect").activeSelf);
	}

	[Fact]
	public void CrashWithNoLivesLeftStaysOnTheRagdoll()
	{
		BuildRace();
		rider.Ragdoll(0);
		// A zero argument creates no respawner, so the camera stays on the ragdoll.
		Assert.Null(Object.FindObjectOfType(typeof(ACPlayerRespawner)));
		Frames(5);
		Assert.Null(Object.FindObjectOfType(typeof(ACPlayer)));
		Assert.True(follow.isTargetRagdolling);
	}

	[Fact]
	public void AerodynamicForceAtForwardSpeedTenIsMinusOneHundred()
	{
		GameObject bike = Make("Bike");
		bike.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
		bike.AddComponent<AerodynamicResistance>();
		Frames(1);
		// One step decelerates by speed squared, 100 at speed 10. With a step of 0.02 that gives
		// 10 - 2 = 8, and the next step gives 8 - 64 × 0.02 = 6.72.
		float speed = 10f - 100f * Host.step;
		Assert.Equal(speed, bike.rigidbody.velocity.z, 3);
		// Paused frames run no physics step, so they add no drag.
		Time.timeScale = 0f;
		Frames(3);
		Time.timeScale = 1f;
		Frames(1);
		Assert.Equal(speed - speed * speed * Host.step, bike.rigidbody.velocity.z, 3);
	}

	[Fact]
	public void LevelTrailsItsParentAndBillboardFacesAwayFromTheCamera()
	{
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		GameObject target = Make("Player");
		ACLevel level = Make("Sky").AddComponent<ACLevel>();
		level.parent = target.transform;
		GameObject sign = Make("Sign");
		sign.AddComponent<Billboard>();
		// With the camera at the origin and the sign at x 10, facing away means its forward axis
		// must point along +x.
		sign.transform.position = new Vector3(10, 0, 0);
		target.transform.position = new Vector3(0, 0, 20);
		Frames(1);

		// After one frame the level has moved toward z 20 but not reached it; three more frames
		// bring it within 0.05 of z 20.
		Assert.InRange(level.transform.position.z, 10f, 19.99f);
		Vector3 forward = sign.transform.TransformDirection(new Vector3(0, 0, 1));
		Vector3 up = sign.transform.TransformDirection(new Vector3(0, 1, 0));
		Assert.Equal(1f, forward.x, 3);
		Assert.Equal(-1f, up.y, 3);
		Frames(3);
		Assert.InRange(level.transform.position.z, 19.95f, 20f);
	}
}
