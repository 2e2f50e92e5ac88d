/*
 * Base of every tower. Each frame, unless sapped, it looks for a target, turns toward it and, once
 * its fire timer has run down, fires; a shot restarts the timer at FiringDelay. Initialize runs from
 * Start (subclasses keep Awake for themselves), after the tower has been placed. Properties is the
 * tower table's row for Type and CurrentLevel; range and rate of fire add research, and the timed
 * buff and debuff scale them.
 */
using UnityEngine;

public abstract class TowerBase : MonoBehaviour
{
    /// <summary>
    /// Set per level prefab.
    /// </summary>
    public GameEnums.Towers Type;
    public int CurrentLevel = 1;
    public AudioClip FiringSFX;
    public float FiringVolume = 1f;
    public float SelectedOffset;

    public TargetPriority TargetPriority { get; protected set; }
    public System.Func<EnemyBase, EnemyBase, bool> CurrentTargeting { get; protected set; }

    public TowerProperties Properties
    {
        get
        {
            return TowerUtilities.GetTowerProperties(Type, CurrentLevel);
        }
    }

    public virtual bool HasPriority => false;

    /// <summary>
    /// Targeting radius with research; RangeBuff scales it.
    /// </summary>
    public float Range
    {
        get
        {
            return ResearchUtilities.GetTotalRange(Properties.MaxTargetingRange);
        }
    }
    public float RangeBuff { get; protected set; } = 1f;
    public float DamageBuff { get; protected set; } = 1f;

    /// <summary>
    /// Seconds between shots: the inverse of the researched rate of fire, scaled by the buff and the debuff.
    /// </summary>
    public float FiringDelay
    {
        get
        {
            return 1f / (ResearchUtilities.GetTotalRateOfFire(Properties.RateOfFire) * _rateOfFireBuff * _rateOfFireDebuff);
        }
    }

    /// <summary>
    /// Set while a Sapper is attached: the tower stops.
    /// </summary>
    public bool Sapped { get; set; }

    protected Vector2 _position;

    private float _fireTimer;
    private float _rateOfFireBuff = 1f;
    private float _buffTimer;
    private float _rateOfFireDebuff = 1f;
    private float _debuffTimer;

    private void Start()
    {
        _position = transform.position;
        Initialize();
    }

    private void Update()
    {
        UpdateBuffs(Time.deltaTime);

        if (Sapped)
        {
            return;
        }

        _fireTimer -= Time.deltaTime;
        FindTarget();
        AimAtEnemy();
        if (_fireTimer <= 0f && FireOnTarget())
        {
            _fireTimer = FiringDelay;
        }
    }

    private void UpdateBuffs(float time)
    {
        if (_buffTimer > 0f)
        {
            _buffTimer -= time;
            if (_buffTimer <= 0f)
            {
                DamageBuff = 1f;
                _rateOfFireBuff = 1f;
                RangeBuff = 1f;
            }
        }

        if (_debuffTimer > 0f)
        {
            _debuffTimer -= time;
            if (_debuffTimer <= 0f)
            {
                _rateOfFireDebuff = 1f;
            }
        }
    }

    protected virtual void Initialize()
    {
    }

    protected virtual void FindTarget()
    {
    }

    protected virtual void AimAtEnemy()
    {
    }

    /// <summary>
    /// Returns true when a shot was fired, which restarts the fire timer.
    /// </summary>
    protected virtual bool FireOnTarget()
    {
        return false;
    }

    /// <summary>
    /// Multiplies damage, rate of fire and range for a while (the TowerBuff ability).
    /// </summary>
    public void BuffTower(float damage, float rateOfFire, float range, float duration)
    {
        DamageBuff = damage;
        _rateOfFireBuff = rateOfFire;
        RangeBuff = range;
        _buffTimer = duration;
    }

    /// <summary>
    /// Slows the rate of fire by amount (0.25 fires 25% slower) for a while (the Frost Boss).
    /// </summary>
    public void DebuffTower(float amount, float duration)
    {
        _rateOfFireDebuff = 1f - amount;
        _debuffTimer = duration;
    }

    /// <summary>
    /// Shows the tower as a see-through build preview.
    /// </summary>
    public void BuildPreviewColor()
    {
        SpriteRenderer[] renderers = GetComponentsInChildren<SpriteRenderer>();
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].color = new Color(renderers[i].color.r, renderers[i].color.g, renderers[i].color.b, 0.5f);
        }
    }
}
