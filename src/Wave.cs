/*
 * Keeps one wave's live enemies in separate ground and air lists and advances them each frame.
 * UpdateEnemies updates every living enemy, calls Disable on each dead one and rebuilds both lists
 * from the survivors. IsClear therefore becomes true only after an update pass has dropped the
 * last dead enemy.
 */
using System;
using System.Collections.Generic;

public class Wave
{    
    public List<EnemyBase> GroundEnemies { get; private set; }

    public List<EnemyBase> AirEnemies { get; private set; }

    public int Number { get; private set; }

    public bool IsClear
    {
        get
        {
            return GroundEnemies.Count == 0 && AirEnemies.Count == 0;
        }
    }

    public Wave(int number)
    {
        GroundEnemies = new List<EnemyBase>();
        AirEnemies = new List<EnemyBase>();
        Number = number;
    }

    public void AddEnemy(EnemyBase enemy)
    {
        // Enemies with any other PathType are not added.
        if(enemy.PathType == GameEnums.EnemyType.Ground)
        {
            GroundEnemies.Add(enemy);
        }
        else if(enemy.PathType == GameEnums.EnemyType.Air)
        {
            AirEnemies.Add(enemy);
        }
    }

    public void UpdateEnemies(float deltaTime)
    {
        GroundEnemyUpdate(deltaTime);
        AirEnemyUpdate(deltaTime);
    }

    private void GroundEnemyUpdate(float deltaTime)
    {
        // The new list starts with room for every current enemy, since at most that many survive.
        List<EnemyBase> AliveEnemies = new List<EnemyBase>(GroundEnemies.Count);
        for(int i = 0; i < GroundEnemies.Count; i++)
        {
            if(!GroundEnemies[i].IsDead)
            {
                AliveEnemies.Add(GroundEnemies[i]);
                GroundEnemies[i].UpdateEnemy(deltaTime);
            }
            else
            {
                GroundEnemies[i].Disable();
            }
        }
        // The list is replaced rather than edited, so a reference taken earlier still holds the
        // dead enemies.
        GroundEnemies = AliveEnemies;
    }

    private void AirEnemyUpdate(float deltaTime)
    {
        List<EnemyBase> AliveEnemies = new List<EnemyBase>(AirEnemies.Count);
        for(int i = 0; i < AirEnemies.Count; i++)
        {
            if(!AirEnemies[i].IsDead)
            {
                AliveEnemies.Add(AirEnemies[i]);
                AirEnemies[i].UpdateEnemy(deltaTime);
            }
            else
            {
                AirEnemies[i].Disable();
            }
        }
        AirEnemies = AliveEnemies;
    }
}
