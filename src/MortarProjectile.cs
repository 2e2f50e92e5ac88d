/*
 * Mortar shell that, when its lifetime ends, damages every ground collider within a fixed radius,
 * spawns a short-lived explosion effect, shakes the main camera and plays an explosion sound.
 */
using UnityEngine;

public class MortarProjectile : KineticProjectile
{
    public GameObject ParticleEffect;
    public AudioClip ExplosionSFX;

    public void Awake()
    {
        Type = GameEnums.Projectiles.Mortar;
    }

    protected override void OnDeath()
    {
        // Radius 44 is in world units and is filtered by the game manager's ground mask, so air
        // enemies are never hit.
        Collider2D[] enemies = Physics2D.OverlapCircleAll(this.transform.position, 44, Singleton<GDGameManager>.Instance.GroundMask);

        // Damage splits 80/20: a base of 100 gives 80 of the shell's own type and 20 physical.
        // Only the physical part uses armour penetration.
        float normalDamage = ResearchUtilities.GetTotalDamage(Properties.DamageType, Properties.Damage * 0.8f, Properties.Tier) * DamageMultiplier;
        float physicalDamage = ResearchUtilities.GetTotalDamage(GameEnums.DamageType.Physical, Properties.Damage * 0.2f, Properties.Tier) * DamageMultiplier;
        for (int x = 0; x < enemies.Length;x++)
        {
            EnemyBase enemy = enemies[x].GetComponent<EnemyBase>();

            enemy.AttemptToDamage(normalDamage, Properties.DamageType, 0);
            enemy.AttemptToDamage(physicalDamage, GameEnums.DamageType.Physical, Properties.ArmorPenetration);
        }

        var go = Instantiate(ParticleEffect);
        go.transform.position = transform.position;
        go.SetActiveWithCheck(true);
        // The effect instance removes itself after two seconds.
        Destroy(go, 2);
        Camera.main.GetComponent<CameraUtilities>().Shake( 0.08f);

        Singleton<SoundManager>.Instance.PlayOneShot(ExplosionSFX, this.transform.position);
    }
}
