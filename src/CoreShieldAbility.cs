/*
 * Creates a burst effect at the cast point and a twenty-second effect on each of the current
 * player's cores within research range 110, plays the cast sound, and removes the burst and the
 * ability object after two seconds.
 */
using System.Linq;
using UnityEngine;

public class CoreShieldAbility : Ability
{
    public GameObject ParticleEffectPrefab;
    public GameObject CoreEffectPrefab;
    public AudioClip SFX;
    
    public override void Activate()
    {
        base.Activate();

        var cores = CurrentPlayer.Cores.Where(x => Vector2.Distance(transform.position, x.transform.position) <= ResearchUtilities.GetAbilityRange(110)).ToList();

        var particle = Instantiate(ParticleEffectPrefab);
        particle.transform.position = transform.position;
        particle.SetActiveWithCheck(true);
        Destroy(particle, 2.0f);
        Destroy(gameObject, 2.0f);

        for (var i = 0; i < cores.Count; i++)
        {
            particle = Instantiate(CoreEffectPrefab);
            particle.transform.position = cores[i].transform.position;
            particle.SetActiveWithCheck(true);
            Destroy(particle, 20.0f);
        }

        Singleton<SoundManager>.Instance.PlayOneShot(SFX, transform.position, 1f);
    }
}
