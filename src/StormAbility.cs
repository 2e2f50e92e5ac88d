/*
 * Runs a lingering storm driven by InvokeRepeating: Activate spawns the storm effect, resets the
 * counters and schedules DamageTick every 0.1 s. Each tick except the first and the last plays
 * thunder and damages enemies in range, counting those left at zero health or below. The final
 * tick awards kill achievements and destroys the effect and the ability. OnDisable cancels the
 * repeating call, so no tick runs after the object is disabled or destroyed.
 */
using UnityEngine;

public class StormAbility : Ability
{
    private float _damage = 25;
    private float _damage2 = 20;
    private GameEnums.DamageType _damageType = GameEnums.DamageType.Electrical;
    private GameEnums.DamageType _damageType2 = GameEnums.DamageType.Energy;
    public AudioClip[] Thunder;
    public GameObject ParticleEffectPrefab;
    private int TickCount { get; set; }
    private int MaxTicks { get; set; }
    private GameObject Particles { get; set; }
    private int _enemiesKilled;
    private CameraUtilities _camUtilities;

    public override void Activate()
    {
        base.Activate();
        
        _camUtilities = Camera.main.GetComponent<CameraUtilities>();
        Particles = Instantiate(ParticleEffectPrefab);
        _enemiesKilled = 0;
        TickCount = 0;
        // Storm length in 0.1 s ticks; a value of 40 gives about 4 s.
        MaxTicks = (int)ResearchUtilities.GetTotalAbilityDuration(40);
        Particles.transform.position = transform.position;
        Particles.SetActiveWithCheck(true);

        InvokeRepeating("DamageTick", 0, .1f);

        Singleton<AchievementManager>.Instance.IncrementAchievement(GameEnums.Achievements.TechnomageI, 1);
        Singleton<AchievementManager>.Instance.IncrementAchievement(GameEnums.Achievements.TechnomageII, 1);
        Singleton<AchievementManager>.Instance.IncrementAchievement(GameEnums.Achievements.TechnomageIII, 1);
    }

    public void OnDisable()
    {
        CancelInvoke();
    }

    void DamageTick()
    {
        // The storm ends on tick MaxTicks - 1, so with MaxTicks 40, ticks 1 to 38 deal damage and
        // the storm ends on the fortieth call.
        if (TickCount == MaxTicks - 1)
        {
            // Thresholds are checked independently, so 30 kills unlock all three achievements and
            // 15 unlock only III.
            if (_enemiesKilled >= 30)
                Singleton<AchievementManager>.Instance.UnlockAchievement(GameEnums.Achievements.StormMageI);

            if (_enemiesKilled >= 20)
                Singleton<AchievementManager>.Instance.UnlockAchievement(GameEnums.Achievements.StormMageII);

            if (_enemiesKilled >= 10)
                Singleton<AchievementManager>.Instance.UnlockAchievement(GameEnums.Achievements.StormMageIII);

            Destroy(Particles);
            Destroy(gameObject);
        }
        else
        {
            // Random.Range with ints excludes the upper bound, so the index runs from 0 to 6 and
            // Thunder needs at least seven clips.
            Singleton<SoundManager>.Instance.PlayOneShot(Thunder[Random.Range(0, 7)], transform.position, 1f);

            if (TickCount != 0)
            {
                var enemies = Physics2D.OverlapCircleAll(transform.position, ResearchUtilities.GetAbilityRange(110), Singleton<GDGameManager>.Instance.BothMaskAbilities);

                for (var i = 0; i < enemies.Length; i++)
                {
                    var enemy = enemies[i].GetComponent<EnemyBase>();

                    if (enemy != null)
                    {
                        // Two hits per tick: 25 electrical plus 0.25% and 20 energy plus 0.2% of
                        // spawned health, so 4000 spawned health gives 35 and 28 before research
                        // scaling.
                        enemy.AttemptToDamage(ResearchUtilities.GetTotalDamage(_damageType, (_damage + enemy.SpawnedHealth * 0.0025f), 0), _damageType, 20);
                        enemy.AttemptToDamage(ResearchUtilities.GetTotalDamage(_damageType2, (_damage2 + enemy.SpawnedHealth * .002f), 0), _damageType2, 50);

                        if (enemy.InstanceHealth <= 0)
                            _enemiesKilled++;
                    }
                }

                _camUtilities.Shake(.025f);
            }

            TickCount++;
        }
    }
}
