/*
 * Decides whether to fire by checking if any ground or air enemy in the active waves, or any
 * special enemy, lies within Range * RangeBuff, then on firing strikes every ground, air and
 * special enemy within twice that radius with electrical damage that shrinks with each enemy's
 * place in the list. The _enemyInRange flag carries the result from FindTarget to FireOnTarget,
 * so a shot happens only after FindTarget has set it, and the flag is cleared once the shot is
 * done.
 */
using System.Collections.Generic;
using UnityEngine;

public class LightningTower : SpecialTower
{
    public LightningStormEffect BaseLightning;
    /// <summary>
    /// Hits holds impact prefabs; one is picked at random and spawned, at a random rotation, on
    /// each enemy struck.
    /// </summary>
    public GameObject[] Bolts, Hits;

    /// <summary>
    /// Trigger clears and refills this list just before damage is dealt, so its order decides how
    /// much damage each enemy takes.
    /// </summary>
    private List<EnemyBase> _enemiesInRange = new List<EnemyBase>();
    private int _numberOfEnemies;
    private float _damage;
    /// <summary>
    /// Set by FindTarget and cleared by FireOnTarget, so each detection allows exactly one shot.
    /// </summary>
    private bool _enemyInRange;

    public void Awake()
    {
        Type = GameEnums.Towers.Tesla;
        SelectedOffset = 0.2f;

        // Base damage is read once at Awake, so a CurrentLevel outside 1 to 3 leaves _damage at
        // zero.
        if(CurrentLevel == 1)
        {
            _numberOfEnemies = 8;
            _damage = 600f;
        }
        else if(CurrentLevel == 2)
        {
            _numberOfEnemies = 10;
            _damage = 700f;
        }
        else if (CurrentLevel == 3)
        {
            _numberOfEnemies = 12;
            _damage = 800f;
        }
    }

    /// <summary>
    /// Ground, air and special enemies set the flag; the wave search returns at the first one found
    /// in range.
    /// </summary>
    protected override void FindTarget()
    {
        EnemyBase enemy = null;

        List<Wave> waves = Singleton<EnemyManager>.Instance.ActiveWaves;
        for(int x = 0; x < waves.Count; x++)
        {
            for(int y = 0; y < waves[x].GroundEnemies.Count; y++)
            {
                enemy = waves[x].GroundEnemies[y];
                if(Vector2.Distance(_position, enemy.TheTransform.position) <= Range * RangeBuff)
                {
                    _enemyInRange = true;
                    return;
                }
            }

            for(int z = 0; z < waves[x].AirEnemies.Count; z++)
            {
                enemy = waves[x].AirEnemies[z];
                if(Vector2.Distance(_position, enemy.TheTransform.position) <= Range * RangeBuff)
                {
                    _enemyInRange = true;
                    return;
                }
            }
        }

        List<EnemyBase> specialEnemies = Singleton<EnemyManager>.Instance.SpecialEnemies;
        for (int x = 0; x< specialEnemies.Count; x++)
        {
            enemy = specialEnemies[x];
            if (Vector2.Distance(_position, enemy.TheTransform.position) <= Range * RangeBuff)
            {
                _enemyInRange = true;
            }
        }
    }
    protected override bool FireOnTarget()
    {
        if(_enemyInRange)
        {
            // Trigger gathers enemies at twice the detection radius, so enemies that are too far
            // to start a shot can still be struck by it.
            Trigger();

            for (int x = 0; x < _enemiesInRange.Count;x++)
            {
                if (_enemiesInRange[x] != null)
                {
                    // Attached Sappers are skipped but keep their list index, so the enemies after
                    // them are still divided as if the Sapper had been hit.
                    if (_enemiesInRange[x].EnemyType == GameEnums.Enemies.Sapper && (_enemiesInRange[x] as EnemySapper).Attached)
                        continue;

                    // Damage falls as 1/(x+1) with list position: at level 1 the base of 600 gives
                    // 600, 300 and 200 to the first three enemies, before research scaling and
                    // DamageBuff.
                    _enemiesInRange[x].AttemptToDamage(ResearchUtilities.GetTotalDamage(GameEnums.DamageType.Electrical, _damage / (x+1), 2) * DamageBuff, GameEnums.DamageType.Electrical, 0);
                    Instantiate(Hits[Random.Range(0, Hits.Length)], _enemiesInRange[x].transform.position, Quaternion.Euler(new Vector3(0, 0, Random.Range(0, 360f))));
                }
            }

            Singleton<SoundManager>.Instance.PlayOneShot(FiringSFX, _position);

            _enemyInRange = false;
            // Restarts the storm visual's delay so that it matches the tower's firing interval.
            BaseLightning.Delay = FiringDelay;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Ground enemies are added before air enemies, wave by wave, and special enemies come last, so
    /// the special enemies always receive the smallest shares.
    /// </summary>
    private void Trigger()
    {
        _enemiesInRange.Clear();
        List<GameObject> targetList = new List<GameObject>() { gameObject };

        EnemyBase enemy = null;
        List<Wave> waves = Singleton<EnemyManager>.Instance.ActiveWaves;
        for (int x = 0; x < waves.Count; x++)
        {
            for (int y = 0; y < waves[x].GroundEnemies.Count; y++)
            {
                enemy = waves[x].GroundEnemies[y];
                if (Vector2.Distance(_position, enemy.TheTransform.position) <= Range * 2 * RangeBuff)
                {
                    _enemiesInRange.Add(enemy);
                    targetList.Add(enemy.gameObject);
                }
            }

            for (int z = 0; z < waves[x].AirEnemies.Count; z++)
            {
                enemy = waves[x].AirEnemies[z];
                if (Vector2.Distance(_position, enemy.TheTransform.position) <= Range * 2 * RangeBuff)
                {
                    _enemiesInRange.Add(enemy);
                    targetList.Add(enemy.gameObject);
                }
            }
        }

        List<EnemyBase> specialEnemies = Singleton<EnemyManager>.Instance.SpecialEnemies;
        for (int x = 0; x < specialEnemies.Count; x++)
        {
            enemy = specialEnemies[x];
            if (Vector2.Distance(_position, enemy.TheTransform.position) <= Range * 2 * RangeBuff)
            {
                _enemiesInRange.Add(enemy);
                targetList.Add(enemy.gameObject);
            }
        }
        

        if(_enemiesInRange.Count > 0 && targetList.Count < 4)
        {
            for (int x = 0; x <= 4 - targetList.Count; x++)
                targetList.Add(gameObject);
        }
    }
}
