/*
 * Runs a timed bomb: activation hides the countdown icons and starts a three-second sequence that
 * shows the 3, 2 and 1 icons for one second each. Alongside it, a counter plays ten accelerating
 * ticks and flashes the rings yellow and red. After the countdown, each EnemyBase found in a
 * circle takes full damage inside 20 units and a distance falloff beyond. Then the bomb plays the
 * blast sound, shakes the camera, spawns a short-lived particle effect and destroys itself.
 */
using System.Collections;
using UnityEngine;

public class BombAbility : Ability
{
    public GameObject ParticleEffectPrefab;
    private float _damage = 4000;
    private float _damage2 = 2000;
    private GameEnums.DamageType _damageType = GameEnums.DamageType.Fire;
    private GameEnums.DamageType _damageType2 = GameEnums.DamageType.Physical;
    public AudioClip SFX;
    public AudioClip Tick;
    public SpriteRenderer InnerRingRenderer;
    public SpriteRenderer OutterRingRenderer;
    public SpriteRenderer BombIcon;
    public SpriteRenderer ThreeIcon;
    public SpriteRenderer TwoIcon;
    public SpriteRenderer OneIcon;
    /// <summary>
    /// Ticks played so far, shared between Activate and Counter; the counter loop stops when it
    /// equals 10.
    /// </summary>
    private int _tickCount;

    public override void Activate()
    {
        base.Activate();

        BombIcon.gameObject.SetActiveWithCheck(false);
        ThreeIcon.gameObject.SetActiveWithCheck(false);
        TwoIcon.gameObject.SetActiveWithCheck(false);
        OneIcon.gameObject.SetActiveWithCheck(false);

        // Reset so that a repeated activation runs all ten ticks again, because Counter only stops
        // when the count equals 10.
        _tickCount = 0;

        StartCoroutine(Explode());
    }

    /// <summary>
    /// Shows the rings yellow for the given time and then leaves them red; Counter passes half of
    /// each tick interval, so the rings flash yellow for the first half of every tick.
    /// </summary>
    IEnumerator ColorOverlay(float time)
    {
        OutterRingRenderer.color = Color.yellow;
        InnerRingRenderer.color = Color.yellow;

        yield return new WaitForSeconds(time);

        OutterRingRenderer.color = Color.red;
        InnerRingRenderer.color = Color.red;
    }

    IEnumerator Counter()
    {
        while (_tickCount != 10)
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(Tick, 0);
            _tickCount++;

            StartCoroutine(ColorOverlay(1.0f / _tickCount / 2));

            // Intervals shrink as 1, 1/2, 1/3 ... 1/10 seconds, about 2.93 s in total, so all ten
            // ticks finish just before the blast at 3 s.
            yield return new WaitForSeconds(1.0f / _tickCount);
        }
    }

    IEnumerator Explode()
    {
        StartCoroutine(Counter());

        ThreeIcon.gameObject.SetActiveWithCheck(true);
        
        yield return new WaitForSeconds(1.0f);
        
        ThreeIcon.gameObject.SetActiveWithCheck(false);
        TwoIcon.gameObject.SetActiveWithCheck(true);

        yield return new WaitForSeconds(1.0f);

        TwoIcon.gameObject.SetActiveWithCheck(false);
        OneIcon.gameObject.SetActiveWithCheck(true);

        yield return new WaitForSeconds(1.0f);

        OneIcon.gameObject.SetActiveWithCheck(false);
        yield return new WaitForEndOfFrame();

        // Candidates are the colliders on the ability mask within the researched range; colliders
        // without an EnemyBase are skipped below.
        var enemies = Physics2D.OverlapCircleAll(transform.position, ResearchUtilities.GetAbilityRange(66), Singleton<GDGameManager>.Instance.BothMaskAbilities);

        for (var i = 0; i < enemies.Length; i++)
        {
            var enemy = enemies[i].GetComponent<EnemyBase>();

            if (enemy != null)
            {
                var distance = Vector2.Distance(transform.position, enemy.transform.position);
                
                if(distance <= 20)
                {
                    enemy.AttemptToDamage(ResearchUtilities.GetTotalDamage(_damageType, (_damage + enemy.SpawnedHealth * .05f), 0), _damageType, 100f);
                    enemy.AttemptToDamage(ResearchUtilities.GetTotalDamage(_damageType2, _damage2, 0), _damageType2, 100f);
                }
                else
                {
                    // Beyond 20 units the fixed part falls off as 4000 / distance while the 5% of
                    // spawned health stays, so at distance 40 with 1000 spawned health the fire
                    // hit is 100 + 50 = 150 before research scaling.
                    enemy.AttemptToDamage(ResearchUtilities.GetTotalDamage(_damageType, ((_damage / (distance)) + enemy.SpawnedHealth * .05f), 0), _damageType, 50);
                    enemy.AttemptToDamage(ResearchUtilities.GetTotalDamage(_damageType2, _damage / (distance), 0), _damageType2, 50);
                }
            }
        }

        Singleton<SoundManager>.Instance.PlayOneShot(SFX, transform.position, 1f);

        Camera.main.GetComponent<CameraUtilities>().Shake(.15f);

        Destroy(Instantiate(ParticleEffectPrefab, transform.position, Quaternion.identity), 2.0f);
        // Destroying the bomb also stops its running coroutines; the particle copy is a separate
        // object and removes itself after 2 s.
        Destroy(gameObject);
    }
}
