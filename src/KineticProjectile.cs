/*
 * Projectile that flies along its heading (its local up axis) at its speed times SpeedMultiplier.
 * Each frame it hits, once each, the enemies of its target types that its collider meets: every
 * hit runs OnEnemyHit and uses one of its Uses, and with none left it dies (OnDeath) and goes back
 * to its pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class KineticProjectile : ProjectileBase
{
    private Collider2D _collider;
    private Collider2D[] _enemiesMet = new Collider2D[20];
    /// <summary>
    /// The enemies already hit in this flight, so a piercing projectile hits each only once.
    /// </summary>
    private List<EnemyBase> _enemiesHit = new List<EnemyBase>();

    protected override void Initialize()
    {
        if (_collider == null)
        {
            _collider = GetComponent<Collider2D>();
        }

        _enemiesHit.Clear();
    }

    protected override void PerformUpdate()
    {
        transform.position += transform.rotation * Vector3.up * Properties.Speed * SpeedMultiplier * Time.deltaTime;

        ContactFilter2D filter = GDGameManager.BothFilter;
        if (Properties.TargetTypes == GameEnums.TargetType.Ground)
        {
            filter = GDGameManager.GroundFilter;
        }
        else if (Properties.TargetTypes == GameEnums.TargetType.Air)
        {
            filter = GDGameManager.AirFilter;
        }

        int count = _collider.OverlapCollider(filter, _enemiesMet);
        for (int i = 0; i < count; i++)
        {
            EnemyBase enemy = _enemiesMet[i].GetComponent<EnemyBase>();
            if (enemy == null || enemy.IsDead || _enemiesHit.Contains(enemy))
            {
                continue;
            }

            _enemiesHit.Add(enemy);
            OnEnemyHit(enemy);
            Uses--;
            if (Uses <= 0)
            {
                OnDeath();
                Disable();
                return;
            }
        }
    }

    protected override void OnEnemyHit(EnemyBase enemy)
    {
        float damage = ResearchUtilities.GetTotalDamage(Properties.DamageType, Properties.Damage, Properties.Tier) * DamageMultiplier;
        enemy.AttemptToDamage(damage, Properties.DamageType, Properties.ArmorPenetration);
    }
}
