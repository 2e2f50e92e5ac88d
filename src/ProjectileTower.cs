/*
 * Towers that scan for enemies, choose one with a comparison rule, turn toward it and fire pooled
 * projectiles from one or more barrel offsets. Initialize binds the rule chosen by TargetPriority
 * to CurrentTargeting, and CyclePriority re-binds it. Each FindTarget clears the target and runs
 * FindEnemy, which fills a reusable collider buffer and keeps the enemy that wins the rule.
 * AimAtEnemy and FireOnTarget then act on that shared target.
 */
using UnityEngine;

public class ProjectileTower : TowerBase
{
    protected EnemyBase _currentTarget;
    protected int _currentBarrel;
    /// <summary>
    /// Reused by every scan so no array is allocated per frame; OverlapCircleNonAlloc returns at
    /// most 100 hits.
    /// </summary>
    Collider2D[] _enemyColliders = new Collider2D[100];

    public override bool HasPriority => true;

    protected override void Initialize()
    {
        SetTargetPriority();
    }

    /// <summary>
    /// Must be re-run whenever TargetPriority changes, or CurrentTargeting keeps the old rule.
    /// </summary>
    private void SetTargetPriority()
    {
        switch (TargetPriority)
        {
            case TargetPriority.First:
                CurrentTargeting = HighestPriority;
                break;
            case TargetPriority.Last:
                CurrentTargeting = LowestPriority;
                break;
            case TargetPriority.Toughest:
                CurrentTargeting = HighestHealth;
                break;
            case TargetPriority.Weakest:
                CurrentTargeting = LowestHealth;
                break;
            case TargetPriority.Fastest:
                CurrentTargeting = Fastest;
                break;
            case TargetPriority.Slowest:
                CurrentTargeting = Slowest;
                break;
            default:
                CurrentTargeting = HighestPriority;
                break;
        }
    }

    public void CyclePriority()
    {
        // Relies on the enum order First through Slowest, so after Slowest it wraps back to First.
        if (TargetPriority < TargetPriority.Slowest)
        {
            TargetPriority += 1;
        }
        else
        {
            TargetPriority = TargetPriority.First;
        }

        SetTargetPriority();
    }

    /// <summary>
    /// The rule returns true when a candidate should be skipped. The first collider always becomes
    /// the target, and each later one replaces it unless the rule rejects it. For example, with
    /// First and priorities 3, 7, 5, the target goes from 3 to 7, and 5 is skipped. On ties the
    /// earlier enemy is kept.
    /// </summary>
    protected void FindEnemy(System.Func<EnemyBase, EnemyBase, bool> enemyTargeting)
    {
        EnemyBase enemy = null;
        float radius = Range * RangeBuff;
        // Towers that hit both ground and air keep the combined mask.
        int mask = Singleton<GDGameManager>.Instance.BothMask;
        if (Properties.TargetTypes == GameEnums.TargetType.Ground)
        {
            mask = Singleton<GDGameManager>.Instance.GroundMask;
        }
        else if (Properties.TargetTypes == GameEnums.TargetType.Air)
        {
            mask = Singleton<GDGameManager>.Instance.AirMask;
        }
        int count = Physics2D.OverlapCircleNonAlloc(_position, radius, _enemyColliders, mask);

        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                enemy = _enemyColliders[i].GetComponent<EnemyBase>();
                if (_currentTarget != null && enemyTargeting(enemy, _currentTarget))
                {
                    continue;
                }

                _currentTarget = enemy;
            }
        }
    }

    #region Targeting
    /// <summary>
    /// The comparison is made against _currentTarget, not the second argument.
    /// </summary>
    bool HighestPriority(EnemyBase enemy, EnemyBase otherEnemy)
    {
        if (enemy.Priority <= _currentTarget.Priority)
        {
            return true;
        }

        return false;
    }

    bool LowestPriority(EnemyBase enemy, EnemyBase otherEnemy)
    {
        if (enemy.Priority >= _currentTarget.Priority)
        {
            return true;
        }

        return false;
    }

    bool HighestHealth(EnemyBase enemy, EnemyBase otherEnemy)
    {
        if (enemy.InstanceHealth <= _currentTarget.InstanceHealth)
        {
            return true;
        }

        return false;
    }

    bool LowestHealth(EnemyBase enemy, EnemyBase otherEnemy)
    {
        if (enemy.InstanceHealth >= _currentTarget.InstanceHealth)
        {
            return true;
        }

        return false;
    }

    bool Fastest(EnemyBase enemy, EnemyBase otherEnemy)
    {
        if (enemy.InstanceVelocity <= _currentTarget.InstanceVelocity)
        {
            return true;
        }

        return false;
    }

    bool Slowest(EnemyBase enemy, EnemyBase otherEnemy)
    {
        if (enemy.InstanceVelocity >= _currentTarget.InstanceVelocity)
        {
            return true;
        }

        return false;
    }
    #endregion

    protected override void FindTarget()
    {
        // Clearing first lets FindEnemy take the first collider it finds as its starting target.
        _currentTarget = null;
        FindEnemy(CurrentTargeting);
    }

    protected override void AimAtEnemy()
    {
        if (_currentTarget != null)
        {
            Vector2 direction = (Vector2)_currentTarget.transform.position - _position;
            direction.Normalize();
            // Atan2 gives the angle from the +x axis. Subtracting 90 turns the tower's local up
            // axis toward the target.
            float rotationZ = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0f, 0f, rotationZ - 90);
        }
    }

    protected override bool FireOnTarget()
    {
        if (_currentTarget != null)
        {
            // A sapper that is already attached is dropped and nothing fires this call.
            if (_currentTarget.EnemyType == GameEnums.Enemies.Sapper && (_currentTarget as EnemySapper).Attached)
            {
                _currentTarget = null;
                return false;
            }

            bool fired = true;
            // Every barrel fires at once. The fired flag keeps only the last barrel's result.
            if (Properties.FiringType == FiringType.All)
            {
                for (int i = 0; i < Properties.NumberOfBarrels; i++)
                {
                    fired = FireShot(Properties.FiringOffsets[i], transform.rotation);
                }
            }
            if (Properties.FiringType == FiringType.Cycle)
            {
                fired = FireShot(Properties.FiringOffsets[_currentBarrel], transform.rotation);
                _currentBarrel++;
                // This makes the barrels fire in turn, so with 3 barrels the order is 0, 1, 2, 0.
                if (_currentBarrel == Properties.NumberOfBarrels)
                {
                    _currentBarrel = 0;
                }
            }
            if (Properties.FiringType == FiringType.Random)
            {
                Vector3 currentRotation = transform.rotation.eulerAngles;
                // A spread of up to 15 degrees either way. The integer Range below excludes its
                // upper bound, so any barrel index is valid.
                Quaternion rot = Quaternion.Euler(currentRotation.x, currentRotation.y, currentRotation.z + Random.Range(-15.0f, 15.0f));
                fired = FireShot(Properties.FiringOffsets[Random.Range(0, Properties.NumberOfBarrels)], rot);
            }

            // The sound plays once per call, whatever the firing mode.
            Singleton<SoundManager>.Instance.PlayOneShot(FiringSFX, _position, FiringVolume);
            return fired;
        }
        return false;
    }

    protected virtual bool FireShot(Vector2 offset, Quaternion rotation)
    {
        PooledObject pooledObject = Singleton<PoolManager>.Instance.GetPooledObject(Properties.ProjectileLoadPath);
        ProjectileBase projectile = pooledObject.Instance.GetComponent<ProjectileBase>();
        projectile.PoolReference = pooledObject;
        // The barrel offset is in tower space, so it turns with the tower when converted to world
        // space.
        projectile.transform.position = transform.TransformPoint(new Vector3(offset.x, offset.y, 0));
        projectile.transform.rotation = rotation;
        // The projectile is enabled after its position and rotation are set, and gets its
        // multipliers after Enable, which resets them.
        projectile.Enable();
        projectile.SetMultiplier(DamageBuff, ResearchUtilities.GetTotalRange(RangeBuff));
        return true;
    }
}
