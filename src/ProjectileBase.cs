/*
 * Pooled projectile base: Enable resets per-use state from level-based properties and calls
 * Initialize, and Update counts the lifetime down, running PerformUpdate each frame until the time
 * is up. At that point it runs OnDeath and then Disable, which deactivates the object and returns
 * it to its pool. Derived classes hook in by overriding Initialize, PerformUpdate and OnDeath.
 */
using UnityEngine;

public class ProjectileBase : MonoBehaviour, IPooledObject
{
    /// <summary>
    /// Projectile Properties
    /// </summary>
    public GameEnums.Projectiles Type { get; protected set; }
    public Rigidbody2D RigidBody { get; protected set; }
    /// <summary>
    /// Looked up again on every access from Type and CurrentLevel, so a level change affects the
    /// next Enable and any later reads.
    /// </summary>
    public ProjectileProperties Properties
    {
        get
        {
            return ProjectileUtilities.GetProjectileProperties(Type, CurrentLevel);
        }
    }
    public int Uses { get; protected set; }
    protected float LifeTimer;

    /// <summary>
    /// Upgradable Levels
    /// </summary>
    public int CurrentLevel = 1;
    protected float DamageMultiplier = 1;
    protected float SpeedMultiplier = 1;

    /// <summary>
    /// Enables and customises any data here. Starting Point
    /// </summary>
    public void Enable()
    {
        gameObject.SetActiveWithCheck(true);
        // The body is fetched once and then kept across pool reuses.
        if (RigidBody == null)
        {
            RigidBody = GetComponent<Rigidbody2D>();
        }

        // A reused object keeps its old values, so uses, lifetime and both multipliers are reset
        // here on every Enable.
        Uses = Properties.MaxUses;
        LifeTimer = Properties.LifeTime;
        DamageMultiplier = 1;
        SpeedMultiplier = 1;

        // Runs after the resets, so derived setup sees fresh lifetime and multiplier values.
        Initialize();
    }

    /// <summary>
    /// Main update for the projectile. Decrements the LifeTimer and checks if
    /// the projectile is dead.
    /// </summary>
    private void Update()
    {
        LifeTimer -= Time.deltaTime;
        // On the frame the timer expires, PerformUpdate is skipped and OnDeath runs before the
        // object is returned to the pool.
        if (LifeTimer <= 0)
        {
            OnDeath();
            Disable();
        }
        else
            PerformUpdate();
    }

    /// <summary>
    /// Virtual function called upon enable call.
    /// </summary>
    protected virtual void Initialize()
    {
        // Placeholder Function for Derived Classes
    }

    /// <summary>
    /// Virtual function called every frame (Monobehaviours.Update())
    /// </summary>
    protected virtual void PerformUpdate()
    {
        // Placeholder Function for Derived Classes
    }

    /// <summary>
    /// Virtual function for physics updates.
    /// </summary>
    protected virtual void PerformFixedUpdate()
    {
        // Placeholder Function for Derived Classes
    }

    /// <summary>
    /// Virtual function called on enemy hit.
    /// </summary>
    /// <param name="enemy"></param>
    protected virtual void OnEnemyHit(EnemyBase enemy)
    {
        // Placeholder Function for Derived Classes
    }

    /// <summary>
    /// Called when the projectile dies, before it returns to the pool.
    /// </summary>
    protected virtual void OnDeath()
    {
        // Placeholder Function for Derived Classes
    }

    /// <summary>
    /// Multiplies the damage and speed buffs that are currently being applied.
    /// </summary>
    /// <param name="damage">Damage Buff. Typically Dependent on tower level.</param>
    /// <param name="speed">Speed Buff.</param>
    public void SetMultiplier(float damage, float speed)
    {
        // Overwrites both values rather than combining them; Enable resets them to 1, so this must
        // be called after Enable to have any effect.
        DamageMultiplier = damage;
        SpeedMultiplier = speed;
    }

    /// <summary>
    /// Deactivates the object and returns it to the pool.
    /// </summary>
    public void Disable()
    {
        // Disable needs PoolReference to have been assigned by the owner of the pool.
        gameObject.SetActiveWithCheck(false);
        PoolReference.Return();
    }

    /// <summary>
    /// Reference to the Pool containing this object.
    /// </summary>
    public PooledObject PoolReference { get; set; }
}
