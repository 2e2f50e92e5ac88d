/*
 * Activate deals one burst of damage, resets the tick counter and starts the Explode coroutine.
 * Explode spawns the particles, calls ApplyDamage once per tick and then destroys both the ability
 * object and the particles. The counter is the only state shared by the coroutine and ApplyDamage.
 */
using System.Collections;
using UnityEngine;

public class NapalmAbility : Ability
{
    public GameObject ParticleEffectPrefab;

	public AudioClip SFX;

	/// <summary>
	/// Incremented before each ApplyDamage call, so it is at least 1 when ApplyDamage uses it as a
	/// divisor.
	/// </summary>
	private int _tickCount;

	private float _damage = 200f;

	private GameEnums.DamageType _damageType = GameEnums.DamageType.Fire;

	public override void Activate()
	{
		base.Activate();
		_tickCount = 0;
		Collider2D[] enemies = Physics2D.OverlapCircleAll(transform.position, ResearchUtilities.GetAbilityRange(132f), Singleton<GDGameManager>.Instance.BothMaskAbilities);
		for (int i = 0; i < enemies.Length; i++)
		{
			EnemyBase enemy = enemies[i].GetComponent<EnemyBase>();
			if (enemy != null)
			{
				enemy.AttemptToDamage(ResearchUtilities.GetTotalDamage(_damageType, _damage + enemy.SpawnedHealth * 0.03f), _damageType, 35f);
			}
		}
		Singleton<SoundManager>.Instance.PlayOneShot(SFX, transform.position);
		Camera.main.GetComponent<CameraUtilities>().Shake(0.15f);
		StartCoroutine(Explode());
	}

	private IEnumerator Explode()
	{
		GameObject particles = Object.Instantiate(ParticleEffectPrefab);
		particles.transform.position = transform.position;
		particles.SetActiveWithCheck(true);
		while (_tickCount != 16)
		{
			_tickCount++;
			ApplyDamage();
			yield return new WaitForSeconds(0.5f);
		}
		Object.Destroy(gameObject);
		Object.Destroy(particles);
	}

	private void ApplyDamage()
	{
		Collider2D[] enemies = Physics2D.OverlapCircleAll(transform.position, ResearchUtilities.GetAbilityRange(110f), Singleton<GDGameManager>.Instance.BothMaskAbilities);
		for (int i = 0; i < enemies.Length; i++)
		{
			EnemyBase enemy = enemies[i].GetComponent<EnemyBase>();
			if (enemy != null)
			{
				// The flat part shrinks with each tick: 200/1/1.5 ≈ 133.3 on tick 1 and 200/16/1.5
				// ≈ 8.3 on tick 16, while an enemy spawned with 1000 health adds 30 every time.
				enemy.AttemptToDamage(ResearchUtilities.GetTotalDamage(_damageType, _damage / _tickCount / 1.5f + enemy.SpawnedHealth * 0.03f), _damageType, 15f);
			}
		}
	}
}
