/*
 * Handles the player's camera anchors, trigger checks and crashes. ACPlayer cycles the follow
 * camera between assigned anchor points, reports triggers to the ranking script, and ends the game
 * on touching bounds. On a crash it spawns a ragdoll and a static bike that inherit the player's
 * motion, and it hides the player. When lives remain, it attaches an ACPlayerRespawner that needs
 * its fields set before PlayCrashSound is called. The respawner waits for the ragdoll to settle,
 * then waits totalSeconds more, respawns at a checkpoint and destroys the old objects.
 * ranking.isRagdolling is true from the respawner's Start until the respawn.
 */
using UnityEngine;
using System.Collections.Generic;

public class ACPlayer : MonoBehaviour {
  public VehicleControl vehicle;
	public Transform m_HondaRagdoll;
	public Transform m_HarleyRagdoll;
	public Material ragdollMaterial;
	public Texture ragdollTexture;

	public Transform m_HondaStaticBike;
	public Transform m_HarleyStaticBike;
	public Material bikeMaterial;
	public Texture bikeTexture;
	public GameObject rightEnemy;
	public GameObject leftEnemy;
	public bool isHonda;
  
  public float m_CrashVelocity = 50f;
  public float crashSlopeLimit = 60f;
  public float m_DeathVelocity = 40.28f;

  public Transform[] cameraPos;
  private Camera m_Camera; // main camera
  private pauseMenu m_PauseMenu; // location of the pauseMenu
  /// <summary>
  /// Starting at -1 means the first setCamPos call, with index 0, is never skipped by the early
  /// return.
  /// </summary>
  private int actualCamPos = -1; // used to check if we should update the camera

  private ACAttack m_Attack;


  public AudioClip bikeCrashClip;
  public AudioClip bodyCrashClip;
  private Car car;
  private int camPos = 0;
  private ACInput input;
  private ranking rankScript;

  /// <summary>
  /// Anchor positions in the player's local space, recorded at Start and indexed like cameraPos, so
  /// they stay valid as the player moves.
  /// </summary>
  private List<Vector3> origCamPos = new List<Vector3>();

  public void Start() {
    vehicle = GetComponent<VehicleControl>();
    // locate the main camera
    m_Camera = GameObject.FindWithTag("MainCamera").camera;
    // throw error if error
    if (m_Camera == null) { 
      print("Could not find object with tag \"MainCamera\""); 
    }

    // locate the pauseMenu in level.cs
    m_PauseMenu = GameObject.FindWithTag("level control").GetComponent<pauseMenu>();

    // set attack component
    m_Attack = GetComponentInChildren<ACAttack>();
    car = GetComponentInChildren<Car>();
    
    if(cameraPos.Length == 0) {
      Debug.LogError("ACPlayer: No camera positions assigned to Camera Pos");
    }else {
      origCamPos.Clear();
      foreach (Transform camTransform in cameraPos) {
        origCamPos.Add(transform.InverseTransformPoint(camTransform.position));
      }

      camPos = 0;
      setCamPos(camPos);   
    }

    input = FindObjectOfType(typeof(ACInput)) as ACInput;
    rankScript = GameObject.Find("LevelControl").GetComponent<ranking>();
  }
  /// <summary>
  /// Changes both the cycling index and the applied anchor. setCamPos alone only changes the
  /// applied anchor, and the next Update reapplies camPos.
  /// </summary>
  public void setFullCamPos(int i) {
    camPos = i;
    setCamPos(i);
  }
  // sets the camera position
  public void setCamPos(int i) {
    // check if we need to change camera position
    if (actualCamPos == i) {
      return;
    }
    actualCamPos = i;

    // throw error there are no camera positions
    if (cameraPos.Length == 0) {
      Debug.LogError("ACPlayer: No camera positions assigned to Camera Pos");
    }else if (i < cameraPos.Length) {

      // get the SmoothFollow in the camera
      SmoothFollowNew sF = m_Camera.GetComponentInChildren<SmoothFollowNew>();

      // Add on the new target
      Transform newCameraPos = cameraPos[i];

      // variables for fixing the old target to the new target position
      Vector3 oldTargetPosInWorld = transform.TransformPoint(origCamPos[i]);
      Vector3 diffOfPos = newCameraPos.position - oldTargetPosInWorld;
      diffOfPos = transform.InverseTransformDirection(diffOfPos);

      // Only the follow script's target changes; the camera then follows the anchor transform
      // itself.
      sF.target = newCameraPos;
    }
  }

  public void Update() {
    // check if user pressed the c key
    if (input.GetReverseCamera()) {
      setCamPos(2);
    }else if(input.GetCamera()) {
      camPos++;
      // Index 2 is reserved for the reverse view, so cycling skips it. With four anchors the order
      // runs 0, 1, 3, 0. With three anchors, 1 moves to 3, which is out of range, so it wraps to
      // 0.
      if(camPos == 2) {
        camPos++;
      }
      if (camPos >= cameraPos.Length) {
        camPos = 0;
      }
      setCamPos(camPos);

      PlayerPrefs.SetInt("CameraPosition", camPos);
    }else {
      setCamPos(camPos);
    }
  }

  public void OnTriggerEnter(Collider other) {
    // Looks up the ranking script again if it is missing when a trigger fires.
    if (!rankScript) {
      rankScript = GameObject.Find("LevelControl").GetComponent<ranking>();
    }

    // Checks if emtering Waypoint, if there is one
    rankScript.CheckForWaypointTrigger(other);

    // Touching an object named "bounds" ends the game through the pause menu.
    if (other.name == "bounds") {
      m_PauseMenu.OnGameOver();
    }
  }

  /// <summary>
  /// Returns before spawning anything if the prefabs for the current bike type are missing; audio
  /// triggers are already cleared by then.
  /// </summary>
  public void Ragdoll(int livesLeft) {
    car.ClearAudioTriggers();

    if (isHonda) {
      if(m_HondaRagdoll == null || m_HondaStaticBike == null) {
        return;
      } 
    }else {
      if(m_HarleyRagdoll == null || m_HarleyStaticBike == null) {
        return;
      }
    }
    
    // The motion is captured here because the player object is deactivated at the end.
    Vector3 velocity = rigidbody.velocity;
    Vector3 angVelocity = rigidbody.angularVelocity;

    //spawn player ragdoll
    Vector3 positionPlus = transform.position - new Vector3(0,0,0);
    // The ragdoll spawns at the player's position, tilted 45 degrees about x.
    Quaternion rotation = Quaternion.Euler(transform.rotation.eulerAngles + new Vector3(45,0,0));
    Transform ragdoll = null;
    if (isHonda) {
      ragdoll = Instantiate(m_HondaRagdoll, positionPlus, rotation) as Transform;
    }else {
      ragdoll = Instantiate(m_HarleyRagdoll, positionPlus, rotation) as Transform;
    }

    // su shininguah da ragdoll textua'
    foreach (SkinnedMeshRenderer renderer in ragdoll.GetComponentsInChildren<SkinnedMeshRenderer >()) {
      // Reading renderer.material gives each renderer its own material instance, so setting the
      // texture on the next line affects only that renderer.
      renderer.material = ragdollMaterial;
      renderer.material.mainTexture = ragdollTexture;
    }
    foreach (MeshRenderer renderer in ragdoll.GetComponentsInChildren<MeshRenderer >()) {
      renderer.material = ragdollMaterial;
      renderer.material.mainTexture = ragdollTexture;
    }


    //spawn plater bike
    Vector3 bikePositionPlus = transform.position - new Vector3(0, 1.25f, 0);
    Transform bike = null;
    if (isHonda) {
      bike = Instantiate(m_HondaStaticBike, bikePositionPlus, transform.rotation) as Transform;
    }else {
      bike = Instantiate(m_HarleyStaticBike, bikePositionPlus, transform.rotation) as Transform;
    }
    foreach (SkinnedMeshRenderer renderer in bike.GetComponentsInChildren<SkinnedMeshRenderer >()) {
      renderer.material = bikeMaterial;
      renderer.material.mainTexture = bikeTexture;
    }
    foreach (MeshRenderer renderer in bike.GetComponentsInChildren<MeshRenderer >()) {
      renderer.material = bikeMaterial;
      renderer.material.mainTexture = bikeTexture;
    }

    //update ragdoll velocity
    Rigidbody ragdollBody = GameObject.FindWithTag("ragdoll rigidbody").GetComponent<Rigidbody>();
    Rigidbody bikeBody = bike.GetComponentInChildren<Rigidbody>();

    if (ragdollBody && bikeBody) {
      // The ragdoll gets five times the player's velocity and the bike gets the same velocity, so
      // 10 m/s forward becomes 50 and 10. Both keep the player's angular velocity.
      ragdollBody.velocity = 5 * velocity;
      bikeBody.velocity = 1 * velocity;
      ragdollBody.angularVelocity = angVelocity;
      bikeBody.angularVelocity = angVelocity;

      // A drag of 1 on every ragdoll body and on the bike slows them so they can settle.
      foreach (Rigidbody body in ragdoll.GetComponentsInChildren<Rigidbody >()) {
        body.drag = 1;
      }
      bikeBody.drag = 1;

      // With no lives left, no respawner is attached and the player stays hidden.
      if (livesLeft > 0) {
        gameObject.GetComponent<SoundController>().Mute(true);
        ACPlayerRespawner respawner = ragdollBody.gameObject.AddComponent<ACPlayerRespawner>();
        respawner.oldTransform = gameObject.transform;
        respawner.bike = bike.gameObject;
        respawner.ragdoll = ragdoll.gameObject;
        respawner.bikeBody = bikeBody.gameObject;
        respawner.ragdollBody = ragdollBody.gameObject;
        respawner.bikeCrashClip = bikeCrashClip;
        respawner.bodyCrashClip = bodyCrashClip;
        // The respawn comes 2 seconds after the ragdoll settles.
        respawner.totalSeconds = 2;
        // The nitro count is carried over to the respawned bike.
        respawner.nitroCount = gameObject.GetComponent<Car>().GetNitro();

        // This runs before the respawner's Start, so it depends only on the fields assigned above.
        respawner.PlayCrashSound();
      }
    }else {
      print("Error could not find rigidbody in ragdoll or bike");
    }

    // set ragdoll to follow main camera
    setCamPos(1);
    SmoothFollowNew sF = m_Camera.GetComponentInChildren<SmoothFollowNew>();
    if (sF) {
      sF.target = ragdoll.transform;
      sF.targetLook =  ragdollBody.transform;       
      sF.isTargetRagdolling = true;
    }

    // Hide player
    gameObject.SetActive(false);
  }
}

/// <summary>
/// This causes the player respawn after the ragdoll goes its course.
/// </summary>
public class ACPlayerRespawner : MonoBehaviour {
  /// <summary>
  /// The hidden player's transform. It is handed to the checkpoint lookup and the respawn, and then
  /// its object is destroyed.
  /// </summary>
  public Transform oldTransform;
  public GameObject bike;
  public GameObject ragdoll;
  public GameObject bikeBody;
  public GameObject ragdollBody;

  public float totalSeconds;
  public int nitroCount;

  public AudioClip bikeCrashClip;
  public AudioClip bodyCrashClip;
  private AudioSource bikeSource;
  private AudioSource bodySource;

  /// <summary>
  /// Overwritten when the ragdoll settles, so the delay counts from that moment.
  /// </summary>
  private float startTime;
  private bool isRespawned = false;
  private bool soulEscaped = false;

  private ranking rankScript;
  private GameOverlayObject gameOverlay;

  public void Start() {
    rankScript = GameObject.Find("LevelControl").GetComponent<ranking>();
    rankScript.isRagdolling = true;
    gameOverlay = FindObjectOfType(typeof(GameOverlayObject)) as GameOverlayObject;

    // Hide bonus vision
    gameOverlay.HideBonusVision();
    // realtimeSinceStartup ignores Time.timeScale, so the delay runs in real seconds.
    startTime = Time.realtimeSinceStartup;
  }

  public void PlayCrashSound() {
    // Both crash clips loop on the spawned bodies until those objects are destroyed.
    bikeSource = bikeBody.AddComponent<AudioSource >();
    bikeSource.loop = true;
    bikeSource.clip = bikeCrashClip;
    bikeSource.Play();

    bodySource = ragdollBody.AddComponent<AudioSource >();
    bodySource.loop = true;
    bodySource.clip = bodyCrashClip;
    bodySource.Play();
  }

  public void Update() {
    if (!isRespawned) {
      if (!soulEscaped) {
        // The ragdoll counts as settled once its speed drops below 1 unit per second; the effects
        // then appear once.
        if (ragdollBody.rigidbody.velocity.magnitude < 1) {
          gameOverlay.ShowSoulEscape(ragdollBody);
          gameOverlay.ShowBloodPool(ragdollBody);

          soulEscaped = true;
          startTime = Time.realtimeSinceStartup;
        }
      }

      // For example, if the ragdoll settles at 10.0 s with totalSeconds of 2, the respawn happens
      // on the first frame after 12.0 s.
      if (soulEscaped && Time.realtimeSinceStartup - startTime > totalSeconds) { // respawn after n seconds after soul has escaped
        // Setting this first ensures the respawn block runs only once.
        isRespawned = true;
        // The ranking script receives the old player transform before the follow script respawns
        // from it.
        rankScript.GetCheckpointTransform(oldTransform);
        SmoothFollowNew sF = Camera.main.GetComponentInChildren<SmoothFollowNew>();
        GameObject newBike = sF.RespawnPlayer(oldTransform);
        newBike.GetComponent<Car>().SetNitro(nitroCount);
        gameOverlay.ShowRespawnEffect();
        rankScript.isRagdolling = false;

        // Destroy Objects
        Destroy(oldTransform.gameObject);
        Destroy(bike);
        Destroy(ragdoll);
      }
    }
  }
}
