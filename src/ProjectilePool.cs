/*
 * Area projectile that, each frame for its lifetime, damages every ground enemy overlapping its
 * collider, then stops the damage loop when the base class signals death.
 */
using System.Collections;
using UnityEngine;

public class ProjectilePool : ProjectileBase
{
    private Collider2D _collider;
    private Coroutine _coroutine;
    /// <summary>
    /// OverlapCollider fills at most these 20 slots, so no more than 20 enemies take damage in any
    /// one frame.
    /// </summary>
    private Collider2D[] _enemiesInRange = new Collider2D[20];

    protected override void Initialize()
    {
        if (_collider == null)
        {
            _collider = GetComponent<Collider2D>();
        }

        _coroutine = StartCoroutine(DamageOverTime(Properties.LifeTime));
    }

    private IEnumerator DamageOverTime(float time)
    {
        while (time > 0)
        {
            time -= Time.deltaTime;

            int count = _collider.OverlapCollider(GDGameManager.GroundFilter, _enemiesInRange);
            if (count > 0)
            {
                // Scaled by frame time so that Damage acts as a per-second rate: a rate of 60 at
                // 60 fps deals about 1 per frame to each enemy.
                float damage = ResearchUtilities.GetTotalDamage(Properties.DamageType, Properties.Damage, Properties.Tier) * DamageMultiplier * Time.deltaTime;
                for (int x = 0; x < count; x++)
                {
                    if (_enemiesInRange[x] != null)
                    {
                        EnemyBase enemy = _enemiesInRange[x].GetComponent<EnemyBase>();
                        enemy.AttemptToDamage(damage, Properties.DamageType, Properties.ArmorPenetration);
                    }                        
                }
            }

            // A zero-second wait resumes the loop on a later frame.
            yield return new WaitForSeconds(0);
        }
    }

    protected override void OnDeath()
    {
        // Base Update calls OnDeath when the lifetime ends, so stopping here ends the damage loop
        // at the same moment.
        StopCoroutine(_coroutine);
        base.OnDeath();
    }
}
