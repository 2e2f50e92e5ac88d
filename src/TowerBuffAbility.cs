/*
 * On activation, finds towers within 110 units of this object and plays an area effect that lasts
 * two seconds. It then buffs each tower and places a ten-second effect on it, plays a sound, and
 * schedules this object's destruction after two seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class TowerBuffAbility : Ability
{
    public GameObject ParticleEffectPrefab;
    public GameObject TowerEffectPrefab;
    public AudioClip SFX;

    public override void Activate()
    {
        base.Activate();
        List<TowerBase> towers = Singleton<GDGameManager>.Instance.CurrentGrid.FindTowers(transform.position, 110f);
        GameObject effect = Instantiate(ParticleEffectPrefab);
        effect.transform.position = transform.position;
        effect.SetActiveWithCheck(true);
        Destroy(effect, 2f);
        // Both Destroy calls are delayed, so the loop and the sound below still run on this
        // object.
        Destroy(gameObject, 2f);

        for (int i = 0; i < towers.Count; i++)
        {
            effect = Instantiate(TowerEffectPrefab);
            effect.transform.position = towers[i].transform.position;
            effect.SetActiveWithCheck(true);

            towers[i].BuffTower(1.25f, 1.5f, 1.10f, 10f);
            Destroy(effect, 10f);
        }

        Singleton<SoundManager>.Instance.PlayOneShot(SFX, transform.position, 1f);
    }
}
