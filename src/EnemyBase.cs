/*
 * Drives one pooled enemy through its life. Awake builds the health bar and the four status
 * effects. OnEnable resets per-spawn values and asks the pathfinder for a route. After that, a
 * caller drives UpdateEnemy each tick with the elapsed time, which ticks status effects, cycles
 * sprite tints, lets slow and armor debuffs recover, and moves the enemy along the route's points.
 * AttemptToDamage sends each hit through an optional shield and then armor; on a kill it pays
 * credits and research and plays a death effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyBase : MonoBehaviour, IPooledObject
{
    private static Color StunColor = Color.white;
    /// <summary>
    /// These tints are written to every sprite by UpdateColors, and the cycle in UpdateColor
    /// chooses which one to show.
    /// </summary>
    private static Color FrozenColor = new Color(36 / 255f, 132 / 255f, 183 / 255f);
    private static Color BurnColor = new Color(255 / 255f, 102 / 255f, 0);
    private static Color AcidColor = new Color(156 / 255f, 255 / 255f, 0);
    private static Color DamageColor = Color.yellow;
    private static Color BaseColor = Color.red;

    private float _velocity;
    protected Vector2[] _path;
    protected int _nextPointIndex;
    protected Vector2 _nextPoint;
    private static string Particle = "Particles/EnemyDeath";
    private static string ShockParticle = "Particles/EnemyShock";
    private static string BurnParticle = "Particles/EnemyBurn";
    private static string MeltParticle = "Particles/EnemyMelt";
    private static string FreezeParticle = "Particles/EnemyFreeze";
    private static string VoidParticle = "Particles/EnemyVoidDeath";
    private static string HealthBarLoadPath = "GUI/HealthBar";
    private static string ShieldBarLoadPath = "GUI/ShieldBar";

    public EnemyBase()
    {

    }

    public GameEnums.Enemies EnemyType { get; protected set; }
    public GameEnums.EnemyType PathType { get; protected set; }

    public Transform TheTransform;
    public SpriteRenderer[] Sprites;

    protected virtual float BaseHealth { get; }
    protected virtual float BaseVelocity { get; }
    protected virtual float BaseArmor { get; }
    protected virtual float BaseShieldChance { get; }
    public virtual float Damage { get; }
    protected virtual int CreditValue { get; }
    protected virtual float ResearchValue { get; }

    protected virtual float ModifiedHealth { get; }
    protected virtual float ModifiedVelocity { get; }

    public virtual List<GameEnums.Achievements> AchievementIDs { get; }

    public float InstanceHealth { get; protected set; }
    /// <summary>
    /// The setter stores a random float within 10 of the given value, so enemies of one type drift
    /// apart. For example, a ModifiedVelocity of 50 gives a speed between 40 and 60.
    /// </summary>
    public float InstanceVelocity { get { return _velocity; } protected set { _velocity = Random.Range(value - 10, value + 10); } }
    /// <summary>
    /// Grows on each UpdateEnemy call by time times velocity times the speed modifier, so it tracks
    /// how far the enemy has effectively travelled since OnEnable reset it to zero.
    /// </summary>
    public float Priority { get; protected set; }

    public bool IsDead { get; protected set; }
    public Tile Target { get; set; }

    protected Vector2 NextPoint
    {
        get { return _nextPoint; }
        // Each waypoint is jittered using the int overload of Random.Range, which excludes its
        // upper bound, so each axis shifts by -8 to 7 units. PointReached measures against this
        // jittered point.
        set { _nextPoint = new Vector2(value.x + Random.Range(-8, 8), value.y + Random.Range(-8, 8)); }
    }

    protected float _speedModifier = 1f;
    public float SpeedModifier
    {
        get { return _speedModifier; }
        // The setter only ever lowers the value, so overlapping slows keep the strongest one.
        // UpdateEnemy recovers speed by writing _speedModifier directly.
        set { if (value < _speedModifier) _speedModifier = value; }
    }

    private float _armorModifier = 1f;
    public float ArmorModifier
    {
        get { return _armorModifier; }
        // Follows the same only-lower rule as SpeedModifier. A value of 0 removes armor entirely
        // in AttemptToDamage.
        set { if (value < _armorModifier) _armorModifier = value; }
    }

    private static GameObject HealthBarPrefab;
    protected GameObject _healthBarObj;
    protected HealthBar InstanceHealthBar;
    public float SpawnedHealth;

    private static GameObject ShieldBarPrefab;
    protected GameObject _shieldBarObj;
    protected HealthBar InstanceShieldBar;
    protected ShieldEffect ShieldEffect { get; set; }
    protected GameEnums.EnemyCategory Category;

    /// <summary>
    /// Vertical offset of the health bar above the enemy; the shield bar sits 2 units lower.
    /// </summary>
    protected float _healthOffset = 10f;
    protected float _healthWidth = 25f;

    public PooledObject PoolReference { get; set; }

    private EnemyStatusEffect BurnEffect { get; set; }
    private EnemyStatusEffect PoisonEffect { get; set; }
    private EnemyStatusEffect FrostEffect { get; set; }
    private EnemyStatusEffect StunEffect { get; set; }

    private int _colorCounter;
    private bool _damaged;

    protected Rigidbody2D Rigidbody { get; set; }

    public void Awake()
    {
        // Z comes from EnemyManager, so every enemy is placed at the same sorting depth.
        transform.position = new Vector3(transform.position.x, transform.position.y, EnemyManager.Instance.ZSort);
        TheTransform = transform;

        // This subclass hook runs before the bars are created, so a Category set here decides
        // which container the health bar is parented under.
        Initialize();

        // The prefabs are static, so they are loaded from Resources only by the first enemy and
        // shared afterwards.
        if (HealthBarPrefab == null)
        {
            HealthBarPrefab = Resources.Load<GameObject>(HealthBarLoadPath);
        }
        if (ShieldBarPrefab == null)
        {
            ShieldBarPrefab = Resources.Load<GameObject>(ShieldBarLoadPath);
        }


        // Create Health Bar Object
        if (Category == GameEnums.EnemyCategory.Special)
        {
            _healthBarObj = Instantiate(HealthBarPrefab, EnemyManager.Instance.SpecialHealthBars.transform);
        }
        else if (Category == GameEnums.EnemyCategory.Boss)
        {
            _healthBarObj = Instantiate(HealthBarPrefab, EnemyManager.Instance.BossHealthBars.transform);
        }
        else
        {
            _healthBarObj = Instantiate(HealthBarPrefab, EnemyManager.Instance.BasicHealthBars.transform);
        }

        InstanceHealthBar = _healthBarObj.GetComponent<HealthBar>();
        _healthBarObj.transform.position = new Vector3(TheTransform.position.x, TheTransform.position.y + _healthOffset, 0);
        InstanceHealthBar.UpdateScale(_healthWidth);

        // _shieldBarObj is only assigned in AddShield, so this block runs only if a shield was
        // added before this point.
        if (_shieldBarObj != null)
        {
            _shieldBarObj.transform.position = new Vector3(TheTransform.position.x, TheTransform.position.y + _healthOffset - 2f, 0);
            InstanceShieldBar.UpdateScale(_healthWidth);
        }

        // Create Status Effects
        BurnEffect = new BurnEffect(this);
        PoisonEffect = new PoisonEffect(this);
        FrostEffect = new FrostEffect(this);
        StunEffect = new StunEffect(this);
    }

    protected virtual void Initialize()
    {

    }

    protected virtual void Enabled()
    {
        if (Rigidbody == null)
        {
            Rigidbody = GetComponent<Rigidbody2D>();
        }

        // Requests a route from the tile under the enemy to Target. On success, the point at
        // _nextPointIndex (0 after OnEnable) becomes the waypoint. An empty route is retried later
        // by Move.
        if (AStarPathFinder.GetOrCreatePath(GDGameManager.Instance.CurrentGrid.FindTile(TheTransform.position), Target, PathType, out _path))
        {
            NextPoint = _path[_nextPointIndex];
        }
    }

    /// <summary>
    /// Pooled objects are re-enabled rather than recreated, so anything a previous life changed is
    /// reset here before Enabled requests a new path.
    /// </summary>
    public void OnEnable()
    {
        UpdateColors(Color.red);
        _path = new Vector2[0];
        IsDead = false;
        // Writes the backing fields directly, because the setters would refuse to raise a leftover
        // debuff back to 1.
        _speedModifier = 1f;
        _armorModifier = 1f;
        _nextPointIndex = 0;
        Priority = 0f;

        _colorCounter = 0;
        _damaged = false;

        // Refresh stats
        InstanceHealth = ModifiedHealth;
        InstanceVelocity = ModifiedVelocity;
        SpawnedHealth = InstanceHealth;

        // Refresh healthbar
        InstanceHealthBar.UpdateBar(1);

        // Turn off status effects
        BurnEffect.Active = false;
        PoisonEffect.Active = false;
        FrostEffect.Active = false;
        StunEffect.Active = false;

        // Refresh bar
        _healthBarObj.transform.rotation = Quaternion.identity;
        _healthBarObj.transform.position = new Vector3(TheTransform.position.x, TheTransform.position.y + _healthOffset, 0);

        if (_shieldBarObj != null)
        {
            _shieldBarObj.transform.rotation = Quaternion.identity;
            _shieldBarObj.transform.position = new Vector3(TheTransform.position.x, TheTransform.position.y + _healthOffset - 2f, 0);
        }

        _healthBarObj.SetActiveWithCheck(true);

        Enabled();
    }

    /// <summary>
    /// Hides the bar, increments EnemiesKilled, drops any shield and hands the object back to its
    /// pool. OnDeath and ReachedCore only set IsDead and do not call this.
    /// </summary>
    public void Disable()
    {
        _healthBarObj.SetActiveWithCheck(false);
        EnemyManager.Instance.EnemiesKilled++;

        RemoveShield();

        PoolReference.Return();
    }

    public void AddShield(float health, float rechargeRate, GameEnums.DamageType type)
    {
        // Each call instantiates a new shield from the prefab registered for this EnemyType. It is
        // parented at the enemy's origin so it follows the enemy's position and rotation.
        ShieldEffect = Instantiate(GameResources.EnemyShields.GetResource(EnemyType)).GetComponent<ShieldEffect>();

        ShieldEffect.transform.parent = transform;
        ShieldEffect.transform.localPosition = Vector3.zero;
        ShieldEffect.transform.localRotation = Quaternion.identity;

        ShieldEffect.EnableShield(health, rechargeRate, type);

        // Create Shield Bar Object
        if (_shieldBarObj == null)
        {
            if (Category == GameEnums.EnemyCategory.Special)
            {
                _shieldBarObj = Instantiate(ShieldBarPrefab, EnemyManager.Instance.SpecialHealthBars.transform);
            }
            else if (Category == GameEnums.EnemyCategory.Boss)
            {
                _shieldBarObj = Instantiate(ShieldBarPrefab, EnemyManager.Instance.BossHealthBars.transform);
            }
            else
            {
                _shieldBarObj = Instantiate(ShieldBarPrefab, EnemyManager.Instance.BasicHealthBars.transform);
            }

            InstanceShieldBar = _shieldBarObj.GetComponent<HealthBar>();
        }

        _shieldBarObj.transform.position = new Vector3(TheTransform.position.x, TheTransform.position.y + _healthOffset - 2f, 0);
        InstanceShieldBar.UpdateScale(_healthWidth);
        _shieldBarObj.SetActiveWithCheck(true);
    }

    public void RemoveShield()
    {
        // Destroys the shield's GameObject, unlike DestroyShield, which calls
        // ShieldEffect.DestroyShield and keeps the object.
        if (ShieldEffect != null)
        {
            Destroy(ShieldEffect.gameObject);
        }
        if (_shieldBarObj != null)
        {
            _shieldBarObj.SetActiveWithCheck(false);
        }
    }

    public void UpdateEnemy(float time)
    {
        // Uses the speed modifier from before this tick's recovery.
        Priority += time * InstanceVelocity * _speedModifier;

        BurnEffect.Update(time);
        PoisonEffect.Update(time);
        FrostEffect.Update(time);
        StunEffect.Update(time);
        UpdateColor();

        float value;

        // The assignment through SpeedModifier is ignored whenever the value rises, so the next
        // line writes the clamped result straight to the field. For example, 0.5 with time 0.1
        // becomes 0.525. Speed recovers 0.25 and armor 0.5 per unit of time, both capped at 1.
        SpeedModifier = value = SpeedModifier + 0.25f * time;
        _speedModifier = Mathf.Clamp(value, 0, 1f);

        ArmorModifier = value = ArmorModifier + 0.5f * time;
        _armorModifier = Mathf.Clamp(value, 0, 1f);

        Move(time);
    }

    protected virtual void Move(float time)
    {
        // Default move function
        if (Rigidbody != null)
        {
            // Physics velocity is zeroed because movement is done by setting the transform's
            // position directly.
            Rigidbody.velocity = Vector2.zero;
        }

        // A dirty pathfinder or an empty route forces a new search from the current tile. The
        // enemy does not move on that tick.
        if (AStarPathFinder.IsDirty || _path == null || _path.Length == 0)
        {
            _nextPointIndex = 0;

            if (AStarPathFinder.GetOrCreatePath(GDGameManager.Instance.CurrentGrid.FindTile(TheTransform.position), Target, PathType, out _path))
            {
                // A one-point route targets that point, while longer routes start at index 1 and
                // skip the first point.
                if (_path.Length == 1)
                {
                    NextPoint = _path[_nextPointIndex];
                }
                else if (_path.Length > 1)
                {
                    _nextPointIndex = 1;
                    NextPoint = _path[_nextPointIndex];
                }
            }
        }
        else if (!StunEffect.Active)
        {
            // Advances to the next waypoint once within 10 units, but stays on the last one, so
            // the enemy keeps homing on the final point.
            if (PointReached() && _nextPointIndex < _path.Length - 1)
            {
                _nextPointIndex++;
                NextPoint = _path[_nextPointIndex];
            }

            // Moves at InstanceVelocity units per unit of time, scaled by the speed modifier. A
            // stunned enemy skips this whole block and stands still.
            var velocity = (NextPoint - (Vector2)TheTransform.position).normalized * InstanceVelocity;

            TheTransform.position += (Vector3)velocity * time * _speedModifier;
            var direction = (Vector2)TheTransform.position - NextPoint;

            if (direction != Vector2.zero)
            {
                // The direction vector points from the waypoint to the enemy, so adding 180
                // degrees turns the sprite to face the waypoint.
                float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg + 180f;
                TheTransform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
            }
        }

        // Update bar
        _healthBarObj.transform.rotation = Quaternion.identity;
        _healthBarObj.transform.position = new Vector3(TheTransform.position.x, TheTransform.position.y + _healthOffset - 0f, 0);

        if (_shieldBarObj != null)
        {
            _shieldBarObj.transform.rotation = Quaternion.identity;
            _shieldBarObj.transform.position = new Vector3(TheTransform.position.x, TheTransform.position.y + _healthOffset - 2f, 0);

            if (ShieldEffect != null && ShieldEffect.Enabled)
            {
                // While recharging, the bar shows CurrentCharge on a 0 to 100 scale; otherwise it
                // shows remaining shield health as a fraction of its maximum.
                if (ShieldEffect.Recharging)
                {
                    InstanceShieldBar.UpdateBar(ShieldEffect.CurrentCharge / 100f);
                }
                else
                {
                    InstanceShieldBar.UpdateBar(ShieldEffect.CurrentHealth / ShieldEffect.Health);
                }
            }
        }
    }

    /// <summary>
    /// Runs once per UpdateEnemy call and uses _colorCounter as a step counter from 0 to 18, not a
    /// timer. At step 0, a pending hit flashes yellow and jumps the counter so the next call lands
    /// on 3, which restores the stun, frost or base tint. At step 6, burn shows orange, or poison
    /// alone shows acid and skips to 13. At step 12, an active poison shows acid after a burn.
    /// Setting -1 makes the next call land on 0 again.
    /// </summary>
    private void UpdateColor()
    {
        if (_colorCounter == 0)
        {
            if (_damaged)
            {
                UpdateColors(DamageColor);
                _damaged = false;
                _colorCounter = 2;
            }
            else if (StunEffect.Active)
            {
                UpdateColors(StunColor);
            }
            else if (FrostEffect.Active)
            {
                UpdateColors(FrozenColor);
            }
            else
            {
                UpdateColors(BaseColor);
            }
        }
        else if (_colorCounter == 3)
        {
            if (StunEffect.Active)
            {
                UpdateColors(StunColor);
            }
            else if (FrostEffect.Active)
            {
                UpdateColors(FrozenColor);
            }
            else
            {
                UpdateColors(BaseColor);
            }
        }
        else if (_colorCounter == 6)
        {
            if (BurnEffect.Active)
            {
                UpdateColors(BurnColor);
            }
            else if (PoisonEffect.Active)
            {
                UpdateColors(AcidColor);
                _colorCounter = 12;
            }
            else
            {
                _colorCounter = -1;
            }
        }
        else if (_colorCounter == 12)
        {
            if (PoisonEffect.Active)
            {
                UpdateColors(AcidColor);
            }
            else
            {
                _colorCounter = -1;
            }
        }

        _colorCounter++;
        if (_colorCounter > 18)
        {
            _colorCounter = 0;
        }
    }

    private void UpdateColors(Color color)
    {
        for (int i = 0; i < Sprites.Length; i++)
        {
            Sprites[i].color = color;
        }
    }

    public void DestroyShield()
    {
        if (ShieldEffect != null)
        {
            ShieldEffect.DestroyShield();
            InstanceShieldBar.UpdateBar(0);
        }
    }

    /// <summary>
    /// The shield gets the first chance at each hit. Damage reaches health only when there is no
    /// shield or AbsorbOrDamageShield returns false, and only while health is above zero, so a dead
    /// enemy cannot pay out twice.
    /// </summary>
    public void AttemptToDamage(float damage, GameEnums.DamageType type, float armorPen = 0f)
    {
        armorPen = ResearchUtilities.GetTotalAP(type, armorPen);

        if (ShieldEffect == null || ShieldEffect.AbsorbOrDamageShield(damage, type) == false)
        {
            if (InstanceHealth > 0)
            {
                // Armor works as a percentage: BaseArmor times ArmorModifier, minus armor
                // penetration, clamped to 0–100. For example, 20 damage against armor 30 with
                // modifier 1 and penetration 10 gives 20 percent, so 16 health is lost. With
                // poison's modifier of 0, the full 20 lands.
                InstanceHealth -= damage - (damage * (Mathf.Clamp((BaseArmor * ArmorModifier) - armorPen, 0, 100) / 100));

                // The killing blow pays credits and research through ResearchUtilities, sets
                // IsDead, plays the death effect and increments every achievement in
                // AchievementIDs. No status effect or damage flash is applied on this hit.
                if (InstanceHealth <= 0)
                {
                    float credits = ResearchUtilities.GetTotalCreditBounty(CreditValue);
                    CurrentPlayer.Credits += credits;
                    CurrentPlayer.AccumulatedCreditsEarned += credits;
                    CurrentPlayer.AccumulatedEnemiesKilled += 1;

                    CurrentPlayer.ResearchMeter += ResearchUtilities.GetTotalResearchBounty(ResearchValue);
                    IsDead = true;
                    OnDeath(type);

                    for (int i = 0; i < AchievementIDs.Count; i++)
                    {
                        AchievementManager.Instance.IncrementAchievement(AchievementIDs[i], 1);
                    }
                }
                else
                {
                    InstanceHealthBar.UpdateBar(InstanceHealth / SpawnedHealth);

                    if (ShieldEffect != null && ShieldEffect.Enabled)
                    {
                        if (ShieldEffect.Recharging)
                        {
                            InstanceShieldBar.UpdateBar(ShieldEffect.CurrentCharge / 100f);
                        }
                        else
                        {
                            InstanceShieldBar.UpdateBar(ShieldEffect.CurrentHealth / ShieldEffect.Health);
                        }
                    }

                    // Status effects scale with the raw damage before armor. Fire burns for a
                    // tenth of it over 4, bio poisons for a fifteenth over 5, electrical may stun
                    // for 1, and frost slows to half for 3.
                    if (type == GameEnums.DamageType.Fire)
                    {
                        ApplyBurn(damage / 10f, 4);
                    }
                    else if (type == GameEnums.DamageType.Bio)
                    {
                        ApplyPoison(damage / 15f, 5);
                    }
                    else if (type == GameEnums.DamageType.Electrical)
                    {
                        ApplyStun(1);
                    }
                    else if (type == GameEnums.DamageType.Frost)
                    {
                        ApplyFrost(.5f, 3);
                    }

                    _damaged = true;
                }
            }
        }
    }

    /// <summary>
    /// When death particles are enabled, a pooled effect matching the killing damage type is placed
    /// at the enemy and activated. Other types, including the Physical type sent by ReachedCore,
    /// use the generic effect. Any shield is removed either way.
    /// </summary>
    protected virtual void OnDeath(GameEnums.DamageType type)
    {
        if (GDGameManager.Instance.DeathParticles)
        {
            PooledObject particlePoolObject;

            if (type == GameEnums.DamageType.Fire)
            {
                particlePoolObject = PoolManager.Instance.GetPooledObject(BurnParticle);
            }
            else if (type == GameEnums.DamageType.Electrical)
            {
                particlePoolObject = PoolManager.Instance.GetPooledObject(ShockParticle);
            }
            else if (type == GameEnums.DamageType.Bio)
            {
                particlePoolObject = PoolManager.Instance.GetPooledObject(MeltParticle);
            }
            else if (type == GameEnums.DamageType.Frost)
            {
                particlePoolObject = PoolManager.Instance.GetPooledObject(FreezeParticle);
            }
            else if (type == GameEnums.DamageType.Void)
            {
                particlePoolObject = PoolManager.Instance.GetPooledObject(VoidParticle);
            }
            else
            {
                particlePoolObject = PoolManager.Instance.GetPooledObject(Particle);
            }

            var particle = particlePoolObject.Instance.GetComponent<PooledEffect>();

            particle.PoolReference = particlePoolObject;

            particle.transform.position = transform.position;
            particle.gameObject.SetActiveWithCheck(true);
        }

        RemoveShield();
    }

    /// <summary>
    /// Reaching the core sets IsDead without paying credits, research or achievements.
    /// </summary>
    public void ReachedCore()
    {
        IsDead = true;
        OnDeath(GameEnums.DamageType.Physical);
    }

    public void ApplyStun(float duration)
    {
        // Only float results above 50 from the 0 to 100 range stun, so roughly half of the calls
        // take effect.
        if (Random.Range(0f, 100f) > 50f)
        {
            StunEffect.Refresh(0, duration);
        }
    }

    public void ApplyFrost(float amount, float duration)
    {
        // Enemies with a frost shield ignore frost. Otherwise, the slow amount becomes the speed
        // modifier only if it is lower than the current one.
        if (ShieldEffect == null || ShieldEffect.Type != GameEnums.DamageType.Frost)
        {
            FrostEffect.Refresh(amount, duration);
            SpeedModifier = amount;
        }
    }

    public void ApplyPoison(float amount, float duration)
    {
        PoisonEffect.Refresh(amount, duration);
        // Poison strips armor to zero and slows the enemy to 75 percent; both then recover
        // gradually in UpdateEnemy.
        ArmorModifier = 0;
        SpeedModifier = .75f;
    }

    public void ApplyBurn(float amount, float duration)
    {
        BurnEffect.Refresh(amount, duration);
    }

    private bool PointReached()
    {
        // Checks a 10-unit radius around the jittered waypoint. The transform position converts
        // implicitly to Vector2, so z is ignored.
        return Vector2.Distance(NextPoint, TheTransform.position) <= 10f;
    }
}
