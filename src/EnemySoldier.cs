/*
 * Drives one NavMesh-steered enemy through a small state machine, covering its movement,
 * animation, health bar and the map spots it reserves. While unaware it alternates between
 * standing idle and walking to random walking spots. It becomes alerted when the player comes
 * within alertDistance or when Alert is called. From then on, each time stateChangeTimer fires,
 * StatePreset chooses hiding, firing or running out. Update detects when the agent has reached its
 * target and acts on the current state. Hit lowers health and the bar and, at zero, shuts down
 * movement, timers and firing and plays the death animation.
 */
using UnityEngine;

public class EnemySoldier : MonoBehaviour {

    public float Health = 1;
    /// <summary>
    /// Fraction of the full health bar that one health point covers; Hit multiplies it by the
    /// damage to shrink the bar.
    /// </summary>
    float LifebarOffset;
    public bool isEscapableEnemy;
    public Area area;
    GameLevelManager gameManager;

    public enum SoldierType { Sniper, Rifle }
    public SoldierType soldierType;

    UnityEngine.NavMeshAgent agent;
    public UnityEngine.NavMeshPath path;

    protected Component[] components;
    protected Component[] colliders;

    public AnimationClip walkAnimation;
    public AnimationClip[] idleAnimations;
    public AnimationClip deathAnimation;
    public AnimationClip runAnimation;
    public AnimationClip shootAnimation;
    public AnimationClip shootAnimation2;
    public AnimationClip[] alertAnimations;
    public AnimationClip prevAnimation;

    public float alertActionTimeDelay;
    public float alertDistance = 30;
    public float stateChangeTime = 8;
    public float hideTime;

    public float walkSpeed = 0;
    public float runSpeed = 0;

    public float walkAnimationSpeed = 0;
    public float runAnimationSpeed = 0;

    float lastAnimationSpeed;
    float agentLastSpeed;

    private string lastAnimationName = string.Empty;
    public bool isAlertEnabled = true;
    /// <summary>
    /// Spot the enemy is heading to or standing on, kept reserved through Occupy and freed through
    /// Release on death, on destroy and when choosing a new firing spot.
    /// </summary>
    public Spot curSpot;
    public Spot prevSpot;

    public GameObject PlayerObject;
    public Transform HealthBar;

    [HideInInspector]
    bool isPathStarted;
    public bool isAlerted = false;

    [HideInInspector]
    public bool isDestroyed = false;

    [HideInInspector]
    public bool isDestroyEmmediately = false;

    /// <summary>
    /// Timer object cloned in Awake with a 0.1 s duration; when it fires, Update stops it and
    /// returns the enemy to idle.
    /// </summary>
    Timer hitTimer;
    /// <summary>
    /// Shared by the unaware idle/walk cycle and the alerted state changes; each state method sets
    /// its own duration.
    /// </summary>
    Timer stateChangeTimer;

    StatePreset statePreset;
    public enum EnemyState { WalkIdle, StandIdle, Run, RunAndHide, RunAndFire, RunOut }

    public EnemyState enemyState = EnemyState.WalkIdle;

    public enum EnemyDeathReason
    {
        NormalKill,
        PiercingKill,
        Headshot,
        Blast
    }

    public EnemyDeathReason deathReason = EnemyDeathReason.NormalKill;

    EnemyFireManager fireManager;

    public bool isPaused;
    GamePlay gameplayComponent;

    /// <summary>
    /// Timers are created here rather than in Start, so Start can already reset and start
    /// stateChangeTimer. A scene object named "Game" must exist, or the GetComponent call on the
    /// null result throws.
    /// </summary>
    void Awake()
    {
        agent = gameObject.GetComponent<UnityEngine.NavMeshAgent>();

        stateChangeTimer = CreateTimer(stateChangeTime);
        stateChangeTimer.transform.name = "StateChangeTimer(Clone)";

        hitTimer = CreateTimer(0.1f);
        hitTimer.transform.name = "hitTimer(Clone)";

        PlayerObject = GameObject.FindGameObjectWithTag("newPlayer");

        gameManager = GameObject.Find("Game").GetComponent<GameLevelManager>();
        components = transform.GetComponentsInChildren<Rigidbody>();
        colliders = transform.GetComponentsInChildren<SphereCollider>();

        // Kinematic bodies are not moved by physics, so the child rigidbodies follow the animation
        // instead of falling.
        for (int i = 0; i < components.Length; i++)
        {
            //set rigidbody state to kinematic
            ((Rigidbody)components[i]).isKinematic = true;

        }

        CalculateHealthOffset();

        // Initial walk speeds are applied once here. Walk, RunAndHide and RunAndFire set
        // agent.speed again each time they run.
        agent.speed = walkSpeed;

        fireManager = gameObject.GetComponent<EnemyFireManager>();

        statePreset = transform.GetComponent<StatePreset>();
        deathReason = EnemyDeathReason.NormalKill;

        animation[walkAnimation.name].speed = walkAnimationSpeed;
        animation[runAnimation.name].speed = runAnimationSpeed;

    }

    /// <summary>
    /// Frees reserved spots so other enemies can choose them. Also destroys the two cloned timer
    /// objects, which live outside this enemy's hierarchy.
    /// </summary>
    void OnDestroy()
    {
        if (curSpot)
        {
            curSpot.Release();
        }

        if (prevSpot)
        {
            prevSpot.Release();
        }

        Destroy(stateChangeTimer.gameObject);
        Destroy(hitTimer.gameObject);
    }

    void Start()
    {
        // In tutorial mode Alert returns at once, so only the distance check in Update can alert
        // the enemy.
        isAlertEnabled = !GameConstants.IS_TUTORIAL_ENABLED;

        // An enemy marked alerted in the scene plays its first alert animation and waits 3 s
        // before its first state change.
        if (isAlerted)
        {
            string animationName = alertAnimations[0].name;
            CrossFadeAnimation(animationName, 0.5f);
            agent.speed = 0;
            isAlerted = true;
            stateChangeTimer.ResetTimer();
            stateChangeTimer.SetTimeDuration(3.0f);
            stateChangeTimer.StartTimer();

        }
    }

    /// <summary>
    /// For example, Health 4 gives 0.25, so a hit of 2 removes half the bar.
    /// </summary>
    public void CalculateHealthOffset()
    {
        LifebarOffset = 1 / Health;
    }

    public void SetHealth(float h)
    {
        Health = h;
        CalculateHealthOffset();
    }

    public void SetArea(Area area_)
    {
        area = area_;
    }

    public Area GetArea()
    {
        return area;
    }

    /// <summary>
    /// Frees the old spot if it is still occupied, then records the current spot as previous. After
    /// the call, prevSpot and curSpot refer to the same spot.
    /// </summary>
    public void CheckSpotAvailability()
    {
        if (prevSpot)
        {
            if (prevSpot.IsOccupied())
            {
                prevSpot.Release();
            }
        }

        prevSpot = curSpot;
    }
    /// <summary>
    /// Integer Random.Range excludes its maximum, so the next state change comes after 7 to 14
    /// seconds.
    /// </summary>
    public void Idle(float t)
    {
        enemyState = EnemyState.StandIdle;
        agent.speed = 0;
        CrossFadeAnimation(idleAnimations[Random.Range(0, idleAnimations.Length)].name, t);
        stateChangeTimer.SetTimeDuration(Random.Range(7, 15));
        stateChangeTimer.StartTimer();
    }
    public void Walk()
    {
        enemyState = EnemyState.WalkIdle;
        agent.speed = 0;


        // Makes up to 15 random picks and keeps the first spot that differs from prevSpot and is
        // free. If every pick fails, curSpot is left as the last pick and is not occupied.
        for (int i = 0; i < 15; i++)
        {
            curSpot = area.enemyWalkingSpots[Random.Range(0, area.enemyWalkingSpots.Length)].GetComponent<Spot>();

            if (curSpot != prevSpot)
            {
                if (!curSpot.IsOccupied())
                {
                    curSpot.Occupy();
                    break;
                }
            }
        }

        CheckSpotAvailability();

        Vector3 wayPoint = curSpot.transform.position;

        CrossFadeAnimation(walkAnimation.name, 0.2f);
        agent.SetDestination(wayPoint);
        agent.speed = walkSpeed;
        // Walking lasts 15 to 19 s on the timer. Arrival at the spot can also trigger the next
        // step in Update first.
        stateChangeTimer.SetTimeDuration(Random.Range(15, 20));
        stateChangeTimer.StartTimer();
    }

    /// <summary>
    /// Chooses a run-out spot with the same retry loop as Walk but never occupies it. When the
    /// agent arrives, Update reports the escape to the area.
    /// </summary>
    public void RunOut()
    {
        enemyState = EnemyState.RunOut;
        isAlerted = true;

        for (int i = 0; i < 15; i++)
        {
            curSpot = area.enemyRunoutSpots[Random.Range(0, area.enemyRunoutSpots.Length)].GetComponent<Spot>();

            if (curSpot != prevSpot)
            {
                if (!curSpot.IsOccupied())
                {
                    break;
                }
            }
        }

        Vector3 wayPoint = curSpot.transform.position;

        CrossFadeAnimation(runAnimation.name, 0.2f);
        agent.SetDestination(wayPoint);
        agent.speed = runSpeed;
        fireManager.StopFire();
    }

    public void RunAndHide()
    {
        Debug.Log("RunAndHide(" + area.enemyHidingSpots.Length + ")");
        isAlerted = true;

        agent.speed = runSpeed;
        enemyState = EnemyState.RunAndHide;

        // Same 15-try selection as Walk, this time over hiding spots. The chosen free spot is
        // occupied, then CheckSpotAvailability rotates the old one out.
        for (int i = 0; i < 15; i++)
        {
            curSpot = area.enemyHidingSpots[Random.Range(0, area.enemyHidingSpots.Length)].GetComponent<Spot>();
            if (curSpot != prevSpot)
            {
                if (!curSpot.IsOccupied())
                {
                    curSpot.Occupy();
                    break;
                }
            }
        }

        CheckSpotAvailability();
        Vector3 wayPoint = curSpot.transform.position;

        CrossFadeAnimation(runAnimation.name, 0.2f);
        agent.SetDestination(wayPoint);
        agent.speed = runSpeed;
    }

    public void RunAndFire()
    {
        isAlerted = true;
        agent.speed = runSpeed;
        enemyState = EnemyState.RunAndFire;

        // Both spots are released before choosing, so the previous firing spot counts as free
        // again during the 25 tries. It is still skipped only while it equals prevSpot.
        if (curSpot)
        {
            curSpot.Release();
        }

        if (prevSpot)
        {
            prevSpot.Release();
        }

        for (int i = 0; i < 25; i++)
        {
            curSpot = area.enemyFiringSpots[Random.Range(0, area.enemyFiringSpots.Length)].GetComponent<Spot>();

            if (curSpot != prevSpot)
            {
                if (!curSpot.IsOccupied())
                {
                    break;
                }
            }
        }

        if (prevSpot)
        {
            prevSpot.Release();
        }

        // The chosen spot becomes both current and previous and is occupied even if the tries ran
        // out on an occupied one.
        prevSpot = curSpot;
        curSpot.Occupy();

        Vector3 wayPoint = curSpot.transform.position;

        CrossFadeAnimation(runAnimation.name, 0.2f);
        agent.SetDestination(wayPoint);
        agent.speed = runSpeed;
    }


    void Update()
    {
        // Runs before the early returns, so the bar keeps facing the player while dead or paused.
        if(PlayerObject != null)
            HealthBar.transform.LookAt(PlayerObject.transform);

        if (isDestroyed)
            return;

        if (GameConstants.isGameOver)
            return;

        if (GameConstants.isGamePaused)
            return;

        if (isPaused)
            return;

        if (area.isStopped())
            return;

        if (fireManager == null)
        {
            fireManager = gameObject.GetComponent<EnemyFireManager>();
        }

        // Arrival is detected by the agent having moved at least once since the last arrival, and
        // then having stopped on a complete path. A zero velocity before moving does not count.
        float sqrMag = agent.velocity.sqrMagnitude;
        if (sqrMag > 0)
        {
            isPathStarted = true;
        }
        
        if (isPathStarted &&
            agent.pathStatus == UnityEngine.NavMeshPathStatus.PathComplete &&
            sqrMag <= 0)
        {
            isPathStarted = false;

            if (!isAlerted && (enemyState == EnemyState.WalkIdle || enemyState == EnemyState.StandIdle))
            {
                // In tutorial mode, values 0 to 3 out of 0 to 9 give a 40% chance to walk again.
                // Outside the tutorial an arriving unaware enemy always goes idle.
                if (Random.Range(0, 10) < 4 && GameConstants.IS_TUTORIAL_ENABLED)
                {
                    Walk();
                }
                else
                {
                    Idle(0.4f);
                }
            }

            else
            {
                if (enemyState == EnemyState.RunAndHide)
                {
                    // Hiding and firing enemies behave the same on arrival: they face the player,
                    // start the fire manager and stop moving.
                    transform.LookAt(PlayerObject.transform);
                    fireManager.Begin();
                    agent.speed = 0;
                }

                else if (enemyState == EnemyState.RunAndFire)
                {
                    transform.LookAt(PlayerObject.transform);
                    fireManager.Begin();
                    agent.speed = 0;
                }

                else if (enemyState == EnemyState.RunOut)
                {
                    Debug.Log("RUN OUT");
                    stateChangeTimer.Stop();

                    // Marks the enemy for immediate removal and tells the area that it escaped.
                    isDestroyEmmediately = true;
                    area.EnemyEscapeCallback();
                }
            }
        }

        if (isAlerted)
        {
            if (stateChangeTimer.Toggle())
            {
                EnemyState nextState = statePreset.GetNextState();
                fireManager.StopFire();
                if (nextState == EnemyState.RunAndHide)
                {
                    RunAndHide();
                }
                else if (nextState == EnemyState.RunAndFire)
                {
                    RunAndFire();
                }
                else if (nextState == EnemyState.RunOut)
                {
                    RunOut();
                    stateChangeTimer.Stop();
                }

                stateChangeTimer.SetTimeDuration(statePreset.GetStateTime());
            }
        }

        else
        {
            if (PlayerObject != null)
            {
                if (!isDestroyed)
                {
                    // Entering alertDistance, 30 by default, switches the enemy into the alerted
                    // branch and idles it for 7 to 14 s before StatePreset takes over.
                    if (Vector3.Distance(PlayerObject.transform.position, transform.position) < alertDistance)
                    {
                        isAlerted = true;
                        Idle(0.5f);
                        stateChangeTimer.StartTimer();
                    }
                    else
                    {
                        if (stateChangeTimer.Toggle())
                        {
                            if (enemyState == EnemyState.StandIdle)
                            {
                                // Values 0 to 4 out of 0 to 9 give an even chance of walking or
                                // picking a new idle animation. A walking enemy is not affected
                                // here.
                                if (Random.Range(0, 10) < 5)
                                {
                                    Walk();
                                }

                                else
                                {
                                    Idle(0.4f);
                                }
                            }
                        }
                    }
                }
            }
        }

        if (hitTimer.Toggle())
        {
            hitTimer.Stop();

            Idle(1);
            // Resets the death clip's playback speed after the hit reaction.
            animation[deathAnimation.name].speed = 1;
        }
    }

    public void Alert()
    {
        if (!isAlertEnabled)
        {
            return;

        }

        // Has no effect on an enemy already alerted, so repeated calls do not restart the delay.
        if (!isAlerted)
        {
            
            string animationName = alertAnimations[0].name;
            CrossFadeAnimation(animationName, 0.5f);
            agent.speed = 0;
            isAlerted = true;
            stateChangeTimer.ResetTimer();
            stateChangeTimer.SetTimeDuration(alertActionTimeDelay);
            stateChangeTimer.StartTimer();
        }
    }
    public void HeadHit(float damageValue)
    {
        // The reason is set even when the hit is not lethal, so a later non-head kill still
        // reports Headshot.
        deathReason = EnemyDeathReason.Headshot;
        Hit(damageValue);
    }

    public void Hit(float weaponPower)
    {
        if (!isDestroyed)
        {
            Health -= weaponPower;

            // Scales only the bar's first child along x. For example, Health 4 (offset 0.25) and a
            // hit of 1 take the scale from 1 to 0.75, clamped to 0..1.
            HealthBar.transform.GetChild(0).transform.localScale = new Vector3(Mathf.Clamp01(HealthBar.transform.GetChild(0).transform.localScale.x - (LifebarOffset * weaponPower)), HealthBar.transform.GetChild(0).transform.localScale.y, HealthBar.transform.GetChild(0).transform.localScale.z);

            // Death disables the agent and sets isDestroyed, which makes later hits and most of
            // Update do nothing.
            if (Health <= 0)
            {
                agent.enabled = false;
                HealthBar.gameObject.SetActive(false);
                isDestroyed = true;

                if (curSpot)
                {
                    curSpot.Release();
                }

                if (prevSpot)
                {
                    prevSpot.Release();
                }

                hitTimer.Stop();

                stateChangeTimer.Stop();

                fireManager.StopTimers();
                fireManager.enabled = false;
                fireManager.muzzleFlash.SetActive(false);

                CrossFadeAnimation(deathAnimation.name, 0.4f);

                //FOR TUTORIAL ONLY
                if (GameConstants.TUTORIAL_TAG == 12)
                {
                    // Advances the tutorial from step 12 to step 13 and notifies the player's GUI,
                    // only for the kill made during step 12.
                    GameConstants.TUTORIAL_TAG = 13;
                    GameObject.FindGameObjectWithTag("Player").gameObject.transform.GetComponent<PlayerGUI>().ButtonClickEventsForTutorial();
                }
            }
        }
    }

    /// <summary>
    /// Predicts whether a hit would kill without changing Health. It returns false for an enemy
    /// already destroyed.
    /// </summary>
    public bool CanDie(float weaponPower)
    {
        if (!isDestroyed)
        {
            float futureHealth = Health - weaponPower;

            if (futureHealth <= 0)
            {
                return true;

            }

        }

        return false;
    }
    public void Stop()
    {
        fireManager.StopFire();
        hitTimer.Stop();
        stateChangeTimer.Stop();
        if (!isDestroyed)
        {
            // Skipped for dead enemies, so the death animation is not cut off.
            animation.Stop();
        }

        agent.speed = 0;
    }

    /// <summary>
    /// Clones the scene object tagged "Timer" and clears the clone's tag, so tag searches do not
    /// return clones. The caller owns the clone and destroys it in OnDestroy.
    /// </summary>
    private Timer CreateTimer(float delay_)
    {
        GameObject obj = GameObject.FindGameObjectWithTag("Timer");
        GameObject spawnedObject = (GameObject)Instantiate(obj, Vector3.zero, Quaternion.identity);
        spawnedObject.tag = string.Empty;
        Timer timer = (Timer)spawnedObject.GetComponent("Timer");
        timer.SetTimeDuration(delay_);
        return timer;
    }

    public void Pause()
    {
        // Slows, rather than freezes, the current animation and agent. Resume restores the speeds
        // saved here and in CrossFadeAnimation, so it must follow a Pause.
        animation[lastAnimationName].speed = 0.1f;
        agentLastSpeed = agent.speed;
        agent.speed = 0.2f;

        fireManager.PauseTimers();
        hitTimer.pause();
        stateChangeTimer.pause();
        isPaused = true;
    }

    public void Resume()
    {

        animation[lastAnimationName].speed = lastAnimationSpeed;
        agent.speed = agentLastSpeed; 
        
        fireManager.ResumeTimers();
        hitTimer.resume();
        stateChangeTimer.resume();
        isPaused = false;
    }

    public void CrossFadeAnimation(string name, float time)
    {
        // While paused, living enemies ignore animation changes, so lastAnimationName still names
        // the clip Pause slowed. Dead enemies still play their death animation.
        if (isPaused)
        {

            if (!isDestroyed)
            {
                return;
            }
        }
        animation.CrossFade(name, time);

        lastAnimationName = name;

        // If any clip is playing, the recorded speed is that of the clip just requested, which
        // Resume later restores.
        foreach (AnimationState state in animation)
        {
            if (animation.IsPlaying(state.name))
            {
                lastAnimationSpeed = animation[lastAnimationName].speed;
            }
        }
    }
}
