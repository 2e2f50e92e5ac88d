/*
 * Deals 600 Golden damage with a random impact sound to any collider it enters, and again on every
 * physics step while the overlap lasts.
 */
using UnityEngine;

public class SwordAbility : Ability
{
    public AudioClip[] SwordImpact;

    /// <summary>
    /// Left empty, so base activation is not run.
    /// </summary>
    public override void Activate()
    {

    }

    public void OnTriggerEnter2D(Collider2D collider)
    {
        collider.GetComponent<EnemyBase>().AttemptToDamage(600f, GameEnums.DamageType.Golden, 100);
        Singleton<SoundManager>.Instance.PlayOneShot(SwordImpact[Random.Range(0, SwordImpact.Length)], transform.position, 1f);
    }

    public void OnTriggerStay2D(Collider2D collider)
    {
        collider.GetComponent<EnemyBase>().AttemptToDamage(600f, GameEnums.DamageType.Golden, 100);
        Singleton<SoundManager>.Instance.PlayOneShot(SwordImpact[Random.Range(0, SwordImpact.Length)], transform.position, 1f);
    }
}
