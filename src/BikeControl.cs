/*
 * Drives the player's bike each physics step. It reads tilt, arrow keys and touches into a shared
 * PlayerAction, pushes the Rigidbody forward toward a speed cap, and slides it between lane
 * centres. It also animates lean, lift, wheels, engine pitch and trail. Speed comes from
 * velocityModifier, which is rebuilt every step from the jet, acceleration and hold-to-boost
 * states and scaled by speedMultiplier; that multiplier starts from the player level and grows
 * every second. Powerup grants one of three pickups (cannon, magnet, jet), each run by timers and
 * coroutines that set flags on GameContext.Current. KillMe either lets an active pickup absorb a
 * crash or ends the run with an explosion and a scene change.
 */
using System.Collections;
using UnityEngine;

public class BikeControl : MonoBehaviour
{
    // bike up, down
    private const float DROP_TRAMBLEFORCE = 10000;

    // lanes
    private const float LANE_LEFT_MIN = -6.2f;
    private const float LANE_LEFT_MAX = -5.8f;
    private const float LANE_CENTER_MIN = -0.2f;
    private const float LANE_CENTER_MAX = 0.2f;
    private const float LANE_RIGHT_MIN = 5.8f;
    private const float LANE_RIGHT_MAX = 6.2f;

    private const float BIKE_BONUS_FORCE_PER_SECOND = 120;

    /// <summary>
    /// Lean limit in degrees for TiltBike. At BODY_TILT_SPEED of 75 degrees per second and a 0.02 s
    /// step the body turns 1.5 degrees per step, so a full lean takes about ten steps.
    /// </summary>
    private const float BODY_TILT = 15;
    private const float BODY_TILT_SPEED = 75;
    private const float RAISE_SPEED = 60;
    /// <summary>
    /// LiftBike pitches liftTransform toward this angle after RAISE_DELAY seconds of boosting, and
    /// back toward 0 otherwise, both at RAISE_SPEED degrees per second.
    /// </summary>
    private const float RAISE_ANGLE = -30;
    private const float RAISE_DELAY = 0.25F;
    private const float WHEEL_ROTATION = -20;

    private const float EXPLOSION_DURATION = 1.0f;
    private const float EXPLOSION_DISTANCE = 5.0f;

    private const float CONTROL_MARGIN = 0.2f;
    private const float CONTROL_MARGIN_ANDROID = 0.2f;
    /// <summary>
    /// Tolerance around the peak tilt in ProcessTilt; steering holds only while the current tilt
    /// stays this close to the largest tilt seen.
    /// </summary>
    private const float CONTROL_ERROR_MARGIN = 0.15f;
    /// <summary>
    /// Period of the idle body jitter in AnimateBody, and the base wait before MoveSideWays accepts
    /// a new direction.
    /// </summary>
    private const float MOVE_DELAY = 0.05F;

    public float AvgVelocity = 0f;
    public float Distance = 0f;
    public float speedMultiplier = 1f;
    public Renderer[] allRenderers;
    public Rigidbody body;
    public Transform bodyTransform;
    public Transform wheel1Transform;
    public Transform wheel2Transform;
    public Renderer shadowRenderer;
    public AudioSource bikeSoundNormal;
    public AudioSource bikeSoundMagnet;
    private bool isControledByPlayer = false;
    /// <summary>
    /// Per-step input shared between methods: ProcessTilt overwrites MoveDirection every physics
    /// step, and MoveSideWays moves NextLocation, an index into GameSettings.CENTERS.
    /// </summary>
    protected PlayerAction playerAction;
    private bool isAlive = false;
    private float gameDuration = 0f;
    /// <summary>
    /// These collect z-velocity samples each physics step; CalculateVelocity turns them into
    /// AvgVelocity and clears them every half second.
    /// </summary>
    private float tmpVelocity = 0f;
    private int tmpVelocityCount = 0;

    // powerups power up
    private const float POWERUP_ANIM_DURATION = 0.2f;
    private const float POWERUP_ANIM_DISTANCE = 5f;
    private const float POWERUP_ANIM_DISTANCE2 = 2f;
    private const float CANNON_POS_MAX = -0.84f;
    private const float CANNON_POS_MIN = -0.30f;
    private const float CANNON_ANIMATION_DURATION = 0.2f;
    private const float MAGNET_DURATION = 15f;
    private float teleportArrowOffset = 0f;


    // sound
    private static AudioClip cannonPowerupSound;
    private static AudioClip jetPowerupSound;
    private static AudioClip deathSound;

    private Vector3 wTorque;
    private float positionMin;
    private float positionMax;
    private Vector3 appliedForce;

    // animation
    public Transform liftTransform;
    public Transform bikeBodyTransform;
    public TrailRenderer bikeTrailRenderer;
    private float targetAngle;
    private float currentAngle;
    private float remainingAngle;
    private float duration;
    private float toRotate;
    private float bodyPositionX;
    private float velocityZ;
    private float raiseDelay;
    private Vector3 defaultBikeBodyPosition;
    public ExplodeMesh[] meshExploders;

    // steering
    private bool isTouching;
    private bool wasTouching;
    private bool allowSteering;
    private bool hasIdlePowerup;
    private Vector2 firstTouchLocation;
    private Vector2 currentTouchLocation;
    private float idleTilt;
    private float screenConst;
    private float selectedControlMargin;
    private float tiltAngle;
    private float tiltAngleMax;
    private float absTiltAngle;
    private float absTiltAngleMax;

    // powerups
    public Renderer[] jetRenderer;
    public ExplodeMesh[] jetExploder;
    public Transform jetTransform;
    public Animation jetAnimation;
    public Transform cannonHolder;
    public Transform cannon;
    public ExplodeMesh[] cannonExplosions;
    public Renderer[] cannonRenderers;
    public Transform projectileOrigin;
    public Transform projectilePrefab;
    public Renderer[] teleportRenderer;
    public Animation teleportAnimation;
    public ParticleRenderer[] teleportParticleRenderer;
    /// <summary>
    /// Cannon shots left, set to 3 on pickup; isPowerupOnCooldown blocks firing for 0.5 s after
    /// each shot.
    /// </summary>
    private int powerupCharges;
    private bool isPowerupOnCooldown;
    /// <summary>
    /// Seconds of magnet left. It counts down every live step even with no magnet, and StopMagnet
    /// sets it to -1 so the magnet sound pauses.
    /// </summary>
    private float magnetTTL;

    // controls
    private const float BIKE_VELOCITY = 25;
    private const float BIKE_VELOCITY_SIDE = 20;
    private const float BIKE_FORCE = 2000f;
    private const float BIKE_STEER_FORCE = 2000f;

    // acceleration
    private const float ACCELERATOR_BONUS = 0.5f;
    private const float ACCELERATOR_DURATION = 1.5F;
    private const float ACCELERATOR_DECAY = 0.75F;
    /// <summary>
    /// Boost phases set by Accelerate: a full bonus while accelerationDuration is above 0, then a
    /// bonus that fades as accelerationDecay runs down.
    /// </summary>
    private float accelerationDuration;
    private float accelerationDecay;

    private const float JET_SPEED_MODIFIER = 5;

    /// <summary>
    /// Rebuilt every live step by UpdateAcceleration; it scales the forward speed cap, sideways
    /// speed, engine pitch and trail width.
    /// </summary>
    public float velocityModifier;
    /// <summary>
    /// Seconds a side stays blocked after SetWallLeft or SetWallRight; EvaluateStearing counts them
    /// down.
    /// </summary>
    private float wallOnLeftDelay = 0f;
    private float wallOnRightDelay = 0f;
    private float forwardMaxVelocity;
    private const float HIT_WALL_TIME = 0.1F;

    // side movement
    private Vector3 tmpPosition;
    private float newX;
    private float increment;
    private float center;
    /// <summary>
    /// MoveSideWays uses these to delay a change of held direction.
    /// </summary>
    private PlayerMoveDirection lastDirection;
    private float moveDelay;

    // control
    private void Awake()
    {
        if (jetPowerupSound == null)
            jetPowerupSound = (AudioClip) Resources.Load("PowerUpPlane");
        if (deathSound == null)
            deathSound = (AudioClip) Resources.Load("Death");
        if (cannonPowerupSound == null)
            cannonPowerupSound = (AudioClip) Resources.Load("PowerUpCannon");

        int playerLevel = GameData.Current.GetPlayerLevel();

        // Level 10 gives 1.10. IncreaseSpeed then adds 0.005 per second, so a minute of play
        // raises that to 1.40.
        speedMultiplier = 1 + 0.01f*playerLevel;
    }

    private void Start()
    {
        GameContext.Current.Bike = this;
        // Stored so AnimateBody can jitter the body around a fixed rest position instead of
        // drifting.
        defaultBikeBodyPosition = bikeBodyTransform.localPosition;

        playerAction = new PlayerAction();
        playerAction.MoveDirection = PlayerMoveDirection.None;
        // Index 2 into GameSettings.CENTERS is the lane the bike settles toward when no direction
        // is held, until steering moves the index.
        playerAction.NextLocation = 2;
        isAlive = true;

        foreach (var jetMesh in jetRenderer)
            jetMesh.enabled = false;

        shadowRenderer.enabled = true;

        cannonRenderers[0].enabled = false;
        cannonRenderers[1].enabled = false;

        teleportRenderer[0].enabled = false;
        teleportRenderer[1].enabled = false;
        teleportParticleRenderer[0].enabled = false;
        teleportParticleRenderer[1].enabled = false;

        teleportAnimation["idle"].speed = ACCELERATOR_DECAY;

        InitSteering();
        // Started by name, so these strings must keep matching the coroutine method names. Each
        // coroutine loops as long as it runs.
        StartCoroutine("CalculateVelocity");
        StartCoroutine("IncreaseSpeed");
        StartCoroutine("AnimateBody");
    }

    private IEnumerator TestPowerup()
    {
        yield return new WaitForSeconds(5f);
        SetMagnetPowerup();
    }

    private void FixedUpdate()
    {
        // Inside FixedUpdate, Unity reports the fixed timestep as Time.deltaTime, so every timer
        // in this class advances in physics steps.
        gameDuration += Time.deltaTime;
        tmpVelocity += body.velocity.z;
        tmpVelocityCount++;

        // Input is read even after death. It comes before the movement code so that MoveDirection
        // and hasIdlePowerup are current when UpdateAcceleration and EvaluateStearing use them.
        ProcessTilt();
        ProcessTouces();

        
        // do not affect the bike if killed
        if (isAlive)
        {
            UpdatePowerups();
            UpdateAcceleration();
            MoveForward();
            EvaluateStearing();
        }

        // increase score
        if (GameContext.Current.GameStage == GameStage.Playing)
        {
            // The score distance is the bike's z position, updated only while the stage is
            // Playing.
            Distance = body.position.z;
        }
    }

    private void LateUpdate()
    {
    }

    protected void EvaluateStearing()
    {
        // Counting down here means a wall hit blocks that side for HIT_WALL_TIME, 0.1 s, before
        // MoveSideWays may push that way again.
        wallOnLeftDelay -= Time.deltaTime;
        wallOnRightDelay -= Time.deltaTime;

        MoveSideWays();
        AnimateBike();
    }

    protected void CenterBike()
    {
        if (playerAction.MoveDirection == PlayerMoveDirection.None)
        {
            var position = bodyTransform.position.x;

            // ±LANE_EDGE are the split points used to pick the left, centre or right lane bounds.
            if (position < -GameSettings.LANE_EDGE)
            {
                positionMin = LANE_LEFT_MIN;
                positionMax = LANE_LEFT_MAX;
            }
            else if (position < GameSettings.LANE_EDGE)
            {
                positionMin = LANE_CENTER_MIN;
                positionMax = LANE_CENTER_MAX;
            }
            else
            {
                positionMin = LANE_RIGHT_MIN;
                positionMax = LANE_RIGHT_MAX;
            }
        }
    }

    private IEnumerator CalculateVelocity()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            // Mean of the z velocities sampled by FixedUpdate in the last half second. With no
            // samples the average is 0 rather than a division by zero.
            AvgVelocity = tmpVelocityCount == 0 ? 0 : tmpVelocity/tmpVelocityCount;
            tmpVelocity = 0;
            tmpVelocityCount = 0;
        }
    }

    private void AnimateBike()
    {
        TiltBike();
        LiftBike();

        // Pitch and trail follow the speed factor. A velocityModifier of 1.5 gives pitch 1.5 and a
        // trail 3 wide at the start and 1.5 at the end.
        bikeSoundNormal.pitch = velocityModifier;
        bikeTrailRenderer.startWidth = 2f*velocityModifier;
        bikeTrailRenderer.endWidth = 1f*velocityModifier;
    }

    private void TiltBike()
    {
        currentAngle = GetBodyAngle();
        bodyPositionX = body.position.x;
        velocityZ = body.velocity.z;

        // Wheel spin is proportional to forward velocity; at 25 units per second each wheel turns
        // 500 degrees per second.
        wheel1Transform.Rotate(Vector3.left*Time.deltaTime*velocityZ*WHEEL_ROTATION);
        wheel2Transform.Rotate(Vector3.left*Time.deltaTime*velocityZ*WHEEL_ROTATION);

        // MoveRight leans toward -BODY_TILT, any other held direction (MoveLeft included) leans
        // toward +BODY_TILT, and None rolls back toward level. The limit is checked before
        // rotating, so the lean can pass 15 degrees by up to one step.
        switch (playerAction.MoveDirection)
        {
            case PlayerMoveDirection.None:
                if (currentAngle != 0)
                {
                    if (currentAngle < 0)
                    {
                        bodyTransform.Rotate(Vector3.forward*BODY_TILT_SPEED*Time.deltaTime);

                        // Snaps to exactly level when this step would carry the body past zero, so
                        // it does not wobble around 0.
                        if (GetBodyAngle() > 0)
                            bodyTransform.localEulerAngles = Vector3.zero;
                    }
                    else if (currentAngle > 0)
                    {
                        bodyTransform.Rotate(Vector3.forward*-1*BODY_TILT_SPEED*Time.deltaTime);

                        if (GetBodyAngle() < 0)
                            bodyTransform.localEulerAngles = Vector3.zero;
                    }
                }
                break;
            case PlayerMoveDirection.MoveRight:
                {
                    if (currentAngle > BODY_TILT*-1)
                    {
                        bodyTransform.Rotate(Vector3.forward*-1*BODY_TILT_SPEED*Time.deltaTime);
                    }
                }
                break;
            default:
                {
                    if (currentAngle < BODY_TILT)
                    {
                        bodyTransform.Rotate(Vector3.forward*BODY_TILT_SPEED*Time.deltaTime);
                    }
                }
                break;
        }
    }

    private void LiftBike()
    {
        // Raises the front while accelerating or holding the boost touch, but only when no magnet,
        // jet or cannon is active. Otherwise control falls through to the lowering block.
        if (accelerationDuration > 0f || hasIdlePowerup)
        {
            if (!GameContext.Current.PowerupMagnet && !GameContext.Current.PowerupJet && !GameContext.Current.PowerupCannon)
            {
                raiseDelay += Time.deltaTime;

                // raiseDelay grows only in this branch and survives the early return, so the lift
                // starts after 0.25 s of continuous boosting. Any step that lowers the bike resets
                // it.
                if (raiseDelay > RAISE_DELAY)
                {
                    var value = GetBodyRaiseAngle();

                    if (value > RAISE_ANGLE)
                    {
                        var angle = Vector3.right*-1*RAISE_SPEED*Time.deltaTime;
                        liftTransform.Rotate(angle);
                        value += angle.x;

                        // Clamps to exactly RAISE_ANGLE if this step overshot. At 60 degrees per
                        // second the full 30 degree lift takes half a second.
                        if (value < RAISE_ANGLE)
                        {
                            var localEulerAngles = liftTransform.localEulerAngles;
                            localEulerAngles.x = RAISE_ANGLE;
                            liftTransform.localEulerAngles = localEulerAngles;
                        }
                    }
                }
                return;
            }
        }

        {
            var value = GetBodyRaiseAngle();

            // Lowers back at the same rate and clamps at exactly 0.
            if (value < 0)
            {
                var angle = Vector3.right*RAISE_SPEED*Time.deltaTime;
                liftTransform.Rotate(angle);
                value += angle.x;

                if (value > 0)
                {
                    var localEulerAngles = liftTransform.localEulerAngles;
                    localEulerAngles.x = 0;
                    liftTransform.localEulerAngles = localEulerAngles;
                }
            }
        }

        raiseDelay = 0;
    }

    /// <summary>
    /// Maps the Euler z angle from 0..360 to -180..180, so a 345 degree lean reads as -15; TiltBike
    /// relies on the sign.
    /// </summary>
    private float GetBodyAngle()
    {
        var angle = bodyTransform.localEulerAngles.z;

        if (angle > 180)
            angle -= 360;

        return angle;
    }

    /// <summary>
    /// Same mapping for the lift pitch, so LiftBike can compare against the negative RAISE_ANGLE.
    /// </summary>
    private float GetBodyRaiseAngle()
    {
        var angle = liftTransform.localEulerAngles.x;

        if (angle > 180)
            angle -= 360;

        return angle;
    }

    private float GetBodyRaiseAngleY()
    {
        var angle = liftTransform.localEulerAngles.y;

        if (angle > 180)
            angle -= 360;

        return angle;
    }

    private IEnumerator AnimateBody()
    {
        while (true)
        {
            yield return new WaitForSeconds(MOVE_DELAY);
            // Every 0.05 s the visible body moves to a fresh random height within 0.05 of its rest
            // position. This gives a vibration that never accumulates.
            var tmpLocation = Random.Range(-0.05f, 0.05f);
            bikeBodyTransform.localPosition = defaultBikeBodyPosition + new Vector3(0f, tmpLocation);

        }
    }

    /// <summary>
    /// Crashes are absorbed in priority order: an active magnet is used up first, then the cannon
    /// with all its charges. While the jet is active a crash is ignored outright. Only when none of
    /// these is active does the bike die.
    /// </summary>
    public void KillMe(string sender)
    {
        if (!isAlive)
            return;

        if (GameContext.Current.PowerupMagnet)
        {
            ActionManager.Current.SurviceCrash();
            StopMagnet();
            return;
        }

        if (GameContext.Current.PowerupCannon)
        {
            powerupCharges = 0;
            GameContext.Current.GameGUI.SetAmmoCells(powerupCharges);

            GameContext.Current.PowerupCannon = false;
            ActionManager.Current.SurviceCrash();

            StartCoroutine("CannonFadeOut");

            return;
        }

        if (GameContext.Current.PowerupJet)
        {
            return;
        }

        Debug.Log("Killed by: " + sender);

        // Freeing all constraints lets physics tumble the wreck. Clearing isAlive stops
        // FixedUpdate from driving it.
        body.constraints = RigidbodyConstraints.None;

        bikeSoundNormal.Stop();
        isAlive = false;
        // A random push of force 2000 in the x-y plane; the value named z feeds the y component.
        // If both randoms are 0, the normalized vector is zero and no push is applied.
        var x = Random.Range(-1f, 1f);
        var z = Random.Range(-1f, 1f);

        Vector3 dir = new Vector3(x, z);
        body.AddForce(dir.normalized*2000f);

        shadowRenderer.enabled = false;

        // ShowStatistics loads EndGameScene 3 s later, after the 1 s explosion has finished.
        ActionManager.Current.FinishGame();
        StartCoroutine("ExplodeBike");
        StartCoroutine("ShowStatistics");
    }

    private IEnumerator ExplodeBike()
    {
        var ttl = 0f;

        AudioManager.PlayClip(deathSound);

        // The spread grows linearly from 0 to EXPLOSION_DISTANCE over EXPLOSION_DURATION; half a
        // second in, each exploder gets 2.5. Afterwards every renderer is hidden.
        while (ttl <= EXPLOSION_DURATION)
        {
            yield return new WaitForSeconds(Time.deltaTime);
            var amount = (ttl*EXPLOSION_DISTANCE)/EXPLOSION_DURATION;

            foreach (var exp in meshExploders)
                exp.Explode(amount);

            ttl += Time.deltaTime;
        }

        foreach (var r in allRenderers)
            r.enabled = false;
    }

    // show statistics
    private IEnumerator ShowStatistics()
    {
        yield return new WaitForSeconds(3);
        Application.LoadLevel("EndGameScene");
    }

    // bike control
    // steering
    protected void InitSteering()
    {
        // Both constants are 0.2, so Android and other platforms use the same dead zone.
        selectedControlMargin = Application.platform == RuntimePlatform.Android ? CONTROL_MARGIN_ANDROID : CONTROL_MARGIN;
    }

    protected void ProcessTilt()
    {
        // Reset every step, so a direction holds only while its input is present in that step.
        playerAction.MoveDirection = PlayerMoveDirection.None;

        if ((Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer))
        {
            // Android reads the negated y axis of the accelerometer and iPhone reads the x axis,
            // giving one signed tilt where negative means left.
            tiltAngle = Application.platform == RuntimePlatform.Android ? Input.acceleration.y*-1 : Input.acceleration.x;
            absTiltAngle = Mathf.Abs(tiltAngle);

            // Inside the dead zone the remembered peak is cleared, so the next tilt starts a fresh
            // peak.
            if (absTiltAngle < selectedControlMargin)
            {
                tiltAngleMax = float.MinValue;
                absTiltAngleMax = float.MinValue;
            }
            else
            {
                if (absTiltAngleMax < absTiltAngle)
                {
                    tiltAngleMax = tiltAngle;
                    absTiltAngleMax = Mathf.Abs(tiltAngle);
                }

                // With a peak of 0.6 the accepted range is 0.45 to 0.75. Easing back to 0.4
                // therefore stops steering before the device is level again.
                if (absTiltAngle > (absTiltAngleMax - CONTROL_ERROR_MARGIN) && absTiltAngle < (absTiltAngleMax + CONTROL_ERROR_MARGIN))
                    playerAction.MoveDirection = tiltAngle < 0 ? PlayerMoveDirection.MoveLeft : PlayerMoveDirection.MoveRight;
            }
            
        }
        else
        {
            // The left arrow wins when both arrows are held.
            if (Input.GetKey(KeyCode.LeftArrow))
                playerAction.MoveDirection = PlayerMoveDirection.MoveLeft;
            else if (Input.GetKey(KeyCode.RightArrow))
                playerAction.MoveDirection = PlayerMoveDirection.MoveRight;
        }
    }

    protected void ProcessTouces()
    {
        hasIdlePowerup = false;

        // Lifting the first touch in the lower two thirds of the screen, or releasing Space, fires
        // the current powerup. Unity touch y counts from the bottom, so on a 1080-high screen this
        // means y below 720.
        if (Input.touches.Length > 0 && ((Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled) && Input.touches[0].position.y < Screen.height/3f*2f)
            || Input.GetKeyUp(KeyCode.Space))
        {
            ExecutePowerup();
        }

        // Holding a touch there, or holding Space, is hold-to-boost. It adds 1 to velocityModifier
        // and lifts the bike, except while the cannon or jet is active.
        if (Input.touches.Length > 0 && Input.touches[0].position.y < Screen.height / 3f * 2f
            || Input.GetKey(KeyCode.Space))
        {
            if (!GameContext.Current.PowerupCannon && !GameContext.Current.PowerupJet)
            {
                hasIdlePowerup = true;
            }
        }
    }

    private bool IsTap()
    {
        return Mathf.Abs(firstTouchLocation.x - currentTouchLocation.x) < 5.0f && Mathf.Abs(firstTouchLocation.y - currentTouchLocation.y) < 5.0f;
    }

    private IEnumerator UnlockSteering()
    {
        yield return new WaitForSeconds(MOVE_DELAY);

        if (Input.touches.Length > 0 || Input.GetMouseButton(0))
        {
            allowSteering = true;
        }
    }

    public void Powerup()
    {
        // Integer Random.Range excludes the upper bound, so 0, 1 and 2 each come up a third of the
        // time.
        var powerup = Random.Range(0, 3);

        switch (powerup)
        {
            case 0:
                SetCannonPowerup();
                GameContext.Current.GameGUI.ShowGuiMessage(GuiMessage.PowerupCannon);
                break;
            case 1:
                SetMagnetPowerup();          
                GameContext.Current.GameGUI.ShowGuiMessage(GuiMessage.PowerupMagnet);
                break;
            default:
                SetJetPowerup();
                GameContext.Current.GameGUI.ShowGuiMessage(GuiMessage.PowerupJet);
                break;
        }
    }

    private void UpdatePowerups()
    {
        // Expiry while the magnet is on calls StopMagnet.
        magnetTTL -= Time.deltaTime;

        if (GameContext.Current.PowerupMagnet && magnetTTL < 0)
        {
            StopMagnet();
        }

        // The magnet sound plays while time remains and pauses once the timer is negative; at
        // exactly 0 it is left as it is.
        if (magnetTTL > 0)
        {
            if (!bikeSoundMagnet.isPlaying)
                bikeSoundMagnet.Play();
        }
        else if (magnetTTL < 0)
        {
            if (bikeSoundMagnet.isPlaying)
                bikeSoundMagnet.Pause();
        }
    }

    private void SetJetPowerup()
    {
        // The jet lasts the 3 s wait plus the 0.2 s fly-apart in ProcessJetPowerup. During that
        // time velocityModifier is 5 and crashes are ignored.
        GameContext.Current.PowerupJet = true;

        jetAnimation.Rewind();
        foreach (var jetMesh in jetRenderer)
            jetMesh.enabled = true;
        jetAnimation.Play();

        StartCoroutine("ProcessJetPowerup");
    }

    private void SetCannonPowerup()
    {
        // A new cannon refills to 3 charges and clears the cooldown, even when one is already
        // mounted.
        powerupCharges = 3;
        isPowerupOnCooldown = false;
        GameContext.Current.GameGUI.SetAmmoCells(powerupCharges);

        GameContext.Current.PowerupCannon = true;

        cannonRenderers[0].enabled = true;
        cannonRenderers[1].enabled = true;

        // The barrel starts at its rest height CANNON_POS_MAX; AnimateCannon moves it toward
        // CANNON_POS_MIN and back on each shot.
        var localPosition = cannon.localPosition;
        localPosition.y = CANNON_POS_MAX;
        cannon.localPosition = localPosition;

        StartCoroutine("CannonFadeIn");
    }

    private void SetMagnetPowerup()
    {
        GameContext.Current.PowerupMagnet = true;
        // A second magnet restarts the 15 s timer rather than adding to it.
        magnetTTL = MAGNET_DURATION;
        teleportRenderer[0].enabled = true;
        teleportRenderer[1].enabled = true;
        teleportParticleRenderer[0].enabled = true;
        teleportParticleRenderer[1].enabled = true;
    }

    private void ExecutePowerup()
    {
        // Only the cannon is fired by input; magnet and jet run on their own timers.
        if (GameContext.Current.PowerupCannon)
        {
            ProcessCannonPowerup();
        }
    }

    private void ProcessCannonPowerup()
    {
        // With 3 charges, the third shot fires and, in the same call, clears the cannon flag and
        // starts CannonFadeOut. Taps within 0.5 s of a shot are dropped by the cooldown.
        if (!isPowerupOnCooldown)
        {
            if (powerupCharges > 0)
            {
                powerupCharges--;
                isPowerupOnCooldown = true;
                GameContext.Current.GameGUI.SetAmmoCells(powerupCharges);

                var projectile = Instantiate(projectilePrefab) as Transform;
                projectile.position = projectileOrigin.position;

                AudioManager.PlayClip(cannonPowerupSound, CANNON_ANIMATION_DURATION);

                StartCoroutine("AnimateCannon");
                StartCoroutine("ResetPowerupCooldown");
            }

            if (powerupCharges <= 0)
            {
                powerupCharges = 0;
                GameContext.Current.GameGUI.SetAmmoCells(powerupCharges);
                GameContext.Current.PowerupCannon = false;
                StartCoroutine("CannonFadeOut");
            }
        }
    }

    private IEnumerator AnimateCannon()
    {
        var ttl = 0f;

        // The recoil phase lasts 3/10 of CANNON_ANIMATION_DURATION, 0.06 s, moving the barrel from
        // CANNON_POS_MAX toward CANNON_POS_MIN at 2.7 units per second (0.54 over 0.2 s). The
        // barrel is then placed at CANNON_POS_MIN.
        while (ttl < 3*CANNON_ANIMATION_DURATION/10f)
        {
            var amount = (ttl*(CANNON_POS_MAX - CANNON_POS_MIN))/CANNON_ANIMATION_DURATION;

            var localPosition = cannon.localPosition;
            localPosition.y = CANNON_POS_MAX - amount;
            cannon.localPosition = localPosition;

            yield return new WaitForSeconds(Time.deltaTime);
            ttl += Time.deltaTime;
        }

        {
            var localPosition = cannon.localPosition;
            localPosition.y = CANNON_POS_MIN;
            cannon.localPosition = localPosition;
        }

        ttl = 0;

        // The return phase moves the barrel back from -0.30 toward -0.84 at the same rate over the
        // full 0.2 s. The block after it pins the barrel exactly at CANNON_POS_MAX.
        while (ttl < CANNON_ANIMATION_DURATION)
        {
            var amount = (ttl*(CANNON_POS_MAX - CANNON_POS_MIN))/CANNON_ANIMATION_DURATION;
            var localPosition = cannon.localPosition;
            localPosition.y = CANNON_POS_MIN + amount;
            cannon.localPosition = localPosition;

            yield return new WaitForSeconds(Time.deltaTime);
            ttl += Time.deltaTime;
        }

        {
            var localPosition = cannon.localPosition;
            localPosition.y = CANNON_POS_MAX;
            cannon.localPosition = localPosition;
        }
    }

    private IEnumerator ResetPowerupCooldown()
    {
        yield return new WaitForSeconds(0.5f);
        isPowerupOnCooldown = false;
    }

    private IEnumerator ProcessJetPowerup()
    {

        AudioManager.PlayClip(jetPowerupSound);
        yield return new WaitForSeconds(3f);

        // fade out animation
        var ttl = 0f;

        // The fly-apart grows to POWERUP_ANIM_DISTANCE2 over POWERUP_ANIM_DURATION. Explode(0)
        // then reassembles the meshes before they are hidden, so the next jet starts whole.
        while (ttl < POWERUP_ANIM_DURATION)
        {
            yield return new WaitForSeconds(Time.deltaTime);
            ttl += Time.deltaTime;

            var amount = (ttl*POWERUP_ANIM_DISTANCE2)/POWERUP_ANIM_DURATION;
            foreach (var em in jetExploder)
                em.Explode(amount);            
        }

        foreach (var em in jetExploder)
            em.Explode(0);

        foreach (var r in jetRenderer)
            r.enabled = false;

        // Clearing the flag returns velocityModifier to its normal value on the next
        // UpdateAcceleration.
        GameContext.Current.PowerupJet = false;
    }

    private IEnumerator CannonFadeIn()
    {
        var ttl = 0f;

        cannonHolder.localEulerAngles = new Vector3(0, 180, 0);

        while (ttl < POWERUP_ANIM_DURATION)
        {
            yield return new WaitForSeconds(Time.deltaTime);
            ttl += Time.deltaTime;
            
            // The spread shrinks from 2 to 0 while the holder turns from 180 to 0 degrees about y;
            // at 0.1 s the spread is 1 and the angle 90. The final Explode(0) and zero rotation
            // fix the end state if the last step overshot.
            var amount = ((POWERUP_ANIM_DURATION - ttl)*POWERUP_ANIM_DISTANCE2)/POWERUP_ANIM_DURATION;
            foreach (var exp in cannonExplosions)
                exp.Explode(amount);
            
            cannonHolder.localEulerAngles = new Vector3(0, 180 - ttl * 180 / POWERUP_ANIM_DURATION, 0);
        }

        foreach (var exp in cannonExplosions)
            exp.Explode(0);

        cannonHolder.localEulerAngles = Vector3.zero;
    }

    private IEnumerator CannonFadeOut()
    {
        var ttl = 0f;

        while (ttl < POWERUP_ANIM_DURATION)
        {
            yield return new WaitForSeconds(Time.deltaTime);
            ttl += Time.deltaTime;
            // The spread grows from 0 to 2 over 0.2 s, then the cannon is hidden. The meshes stay
            // spread, and CannonFadeIn sets its own spread each step.
            var amount = (ttl*POWERUP_ANIM_DISTANCE2)/POWERUP_ANIM_DURATION;

            foreach (var exp in cannonExplosions)
                exp.Explode(amount);
        }

        cannonRenderers[0].enabled = false;
        cannonRenderers[1].enabled = false;
    }

    private void StopMagnet()
    {
        GameContext.Current.PowerupMagnet = false;
        // Set to -1 rather than 0 so UpdatePowerups sees a negative timer and pauses the magnet
        // sound.
        magnetTTL = -1f;
        teleportRenderer[0].enabled = false;
        teleportRenderer[1].enabled = false;
        teleportParticleRenderer[0].enabled = false;
        teleportParticleRenderer[1].enabled = false;
    }

    public void Accelerate()
    {
        // Restarts both phases at full length, so repeated pickups extend the boost instead of
        // stacking it.
        accelerationDuration = ACCELERATOR_DURATION;
        accelerationDecay = ACCELERATOR_DECAY;
    }

    protected void MoveForward()
    {
        // The speed cap is velocityModifier times 25. With a modifier of 1.1, the bike is pushed
        // forward at 2000 while below 27.5 units per second and braked with the same force above
        // it, so its speed hovers around the cap.
        forwardMaxVelocity = velocityModifier*BIKE_VELOCITY;

        if (body.velocity.z < forwardMaxVelocity)
            body.AddRelativeForce(Vector3.forward*BIKE_FORCE);
        else
            body.AddRelativeForce(Vector3.back*BIKE_FORCE);
    }

    protected void MoveSideWays()
    {
        // A new held direction must persist for MOVE_DELAY/speedMultiplier seconds, 0.05 s at
        // multiplier 1, before it moves the bike; releasing to None is never delayed.
        // lastDirection updates, and the delay resets, only once a step gets past this check.
        if (playerAction.MoveDirection != lastDirection && playerAction.MoveDirection != PlayerMoveDirection.None &&
            moveDelay < MOVE_DELAY/speedMultiplier)
        {
            moveDelay += Time.deltaTime;
            return;
        }

        tmpPosition = body.position;

        // The ±LANE2_CENTER limits and the wall delays stop the bike from pushing sideways into a
        // wall.
        // SetWallLeft and SetWallRight block that side for HIT_WALL_TIME.
        if (playerAction.MoveDirection == PlayerMoveDirection.MoveLeft && tmpPosition.x > -GameSettings.LANE2_CENTER &&
            wallOnLeftDelay < 0f)
        {
            // The sideways step is velocityModifier times 20 per second, so 0.4 units at modifier
            // 1 and a 0.02 s step. Under the jet the modifier is 5 and the step is divided by 5,
            // so lateral speed stays that of an unboosted bike.
            increment = velocityModifier*BIKE_VELOCITY_SIDE*Time.deltaTime;
            if (GameContext.Current.PowerupJet)
                increment /= JET_SPEED_MODIFIER;
            tmpPosition.x -= increment;
            body.MovePosition(tmpPosition);

            // NextLocation steps one lane further left each time x reaches the current target
            // centre, stopping at index 0. On release the bike therefore settles in the next lane
            // in its direction of travel.
            if (tmpPosition.x <= GameSettings.CENTERS[playerAction.NextLocation]
                && playerAction.NextLocation > 0)
            {
                playerAction.NextLocation--;
            }
        }
        else if (playerAction.MoveDirection == PlayerMoveDirection.MoveRight && tmpPosition.x < GameSettings.LANE2_CENTER &&
                 wallOnRightDelay < 0f)
        {
            increment = velocityModifier*BIKE_VELOCITY_SIDE*Time.deltaTime;
            if (GameContext.Current.PowerupJet)
                increment /= JET_SPEED_MODIFIER;
            tmpPosition.x += increment;
            body.MovePosition(tmpPosition);

            // The mirror case for moving right: the index steps up as each target centre is
            // reached, stopping at the last index.
            if (tmpPosition.x >= GameSettings.CENTERS[playerAction.NextLocation] &&
                playerAction.NextLocation < GameSettings.CENTERS.Length - 1)
            {
                playerAction.NextLocation++;
            }
        }
        else if (playerAction.MoveDirection == PlayerMoveDirection.None)
        {
            // With no input the bike glides toward CENTERS[NextLocation] at the same sideways
            // speed, and the clamp makes it land exactly on the centre.
            if (tmpPosition.x < GameSettings.CENTERS[playerAction.NextLocation])
            {
                increment = velocityModifier*BIKE_VELOCITY_SIDE*Time.deltaTime;
                if (GameContext.Current.PowerupJet)
                    increment /= JET_SPEED_MODIFIER;
                tmpPosition.x += increment;
                if (tmpPosition.x > GameSettings.CENTERS[playerAction.NextLocation])
                    tmpPosition.x = GameSettings.CENTERS[playerAction.NextLocation];
                body.MovePosition(tmpPosition);
            }
            else if (tmpPosition.x > GameSettings.CENTERS[playerAction.NextLocation])
            {
                increment = velocityModifier*BIKE_VELOCITY_SIDE*Time.deltaTime;
                if (GameContext.Current.PowerupJet)
                    increment /= JET_SPEED_MODIFIER;
                tmpPosition.x -= increment;
                if (tmpPosition.x < GameSettings.CENTERS[playerAction.NextLocation])
                    tmpPosition.x = GameSettings.CENTERS[playerAction.NextLocation];
                body.MovePosition(tmpPosition);
            }
        }

        lastDirection = playerAction.MoveDirection;
        moveDelay = 0;
    }

    private void StopBike()
    {
        var tmpVelocity = body.velocity;
        tmpVelocity.x = 0;
        body.velocity = tmpVelocity;

        if (body.position.x < LANE_LEFT_MIN)
        {
            var tmpBodyPosition = body.position;
            tmpBodyPosition.x = LANE_LEFT_MIN;
            body.position = tmpBodyPosition;
        }

        if (body.position.x > LANE_RIGHT_MAX)
        {
            var tmpBodyPosition = body.position;
            tmpBodyPosition.x = LANE_RIGHT_MAX;
            body.position = tmpBodyPosition;
        }
    }

    protected void UpdateAcceleration()
    {
        accelerationDuration -= Time.deltaTime;
        // Clamping holds the timer at 0 instead of letting it go negative, so the decay phase
        // starts only after the full 1.5 s.
        accelerationDuration = Mathf.Clamp(accelerationDuration, 0, ACCELERATOR_DURATION);

        if (accelerationDuration <= 0f)
        {
            accelerationDecay = Mathf.Clamp(accelerationDecay - Time.deltaTime, 0, ACCELERATOR_DECAY);
        }

        if (GameContext.Current.PowerupJet)
        {
            velocityModifier = JET_SPEED_MODIFIER;
        }
        else
        {
            velocityModifier = 1;

            // After Accelerate the bonus is 0.5 for 1.5 s, then fades linearly over 0.75 s; with
            // 0.375 s of decay left it is 0.25. Holding to boost adds 1 more, so the peak before
            // scaling is 2.5.
            if (accelerationDuration > 0f)
                velocityModifier += ACCELERATOR_BONUS;
            else if (accelerationDecay > 0f)
                velocityModifier += accelerationDecay*ACCELERATOR_BONUS/ACCELERATOR_DECAY;

            if (hasIdlePowerup)
                velocityModifier += 1;
        }

        // The jet gives 5 whatever other boosts are active. Every case is then scaled, so 1.5 with
        // a multiplier of 1.1 becomes 1.65.
        velocityModifier *= speedMultiplier;
    }

    public void SetWallLeft()
    {
        wallOnLeftDelay = HIT_WALL_TIME;
    }

    public void SetWallRight()
    {
        wallOnRightDelay = HIT_WALL_TIME;
    }

    private IEnumerator IncreaseSpeed()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            // Grows without limit, raising forward and sideways speed and shortening the
            // direction-change delay as a run goes on.
            speedMultiplier += 0.005f;
        }
    }
}
