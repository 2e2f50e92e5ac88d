/*
 * Fires an instant pulse: enemies within research range 110 take energy damage, and enemies within
 * the wider range 220 lose their shields. Sound, camera shake and a one-second particle effect
 * follow, and the ability object is destroyed at once.
 */
using UnityEngine;

public class EMPAbility : Ability
{
    public GameObject ParticleEffectPrefab;
    private float _damage = 150;
    private GameEnums.DamageType _damageType = GameEnums.DamageType.Energy;
    public AudioClip SFX;

    public override void Activate()
    {
        base.Activate();

        var enemies = Physics2D.OverlapCircleAll(transform.position, ResearchUtilities.GetAbilityRange(110), Singleton<GDGameManager>.Instance.BothMaskAbilities);

        for (var i = 0; i < enemies.Length; i++)
        {
            var enemy = enemies[i].GetComponent<EnemyBase>();

            if (enemy != null)
            {
                // Base 150 plus 10% of spawned health, so an enemy spawned with 2000 health gets
                // 150 + 200 = 350 before research scaling.
                enemy.AttemptToDamage(ResearchUtilities.GetTotalDamage(_damageType, (_damage + enemy.SpawnedHealth * .10f), 0), _damageType, 50);
            }
        }

        enemies = Physics2D.OverlapCircleAll(transform.position, ResearchUtilities.GetAbilityRange(220), Singleton<GDGameManager>.Instance.BothMaskAbilities);

        for (var i = 0; i < enemies.Length; i++)
        {
            var enemy = enemies[i].GetComponent<EnemyBase>();

            if (enemy != null)
                enemy.DestroyShield();
        }

        Singleton<SoundManager>.Instance.PlayOneShot(SFX, transform.position, 1f);

        Camera.main.GetComponent<CameraUtilities>().Shake(.15f);

        var particle = Instantiate(ParticleEffectPrefab);
        particle.transform.position = transform.position;
        particle.SetActiveWithCheck(true);
        // The particle is a separate object, so it outlives the ability and is removed after 1 s.
        Destroy(gameObject);
        Destroy(particle, 1.0f);
    }
}
