/*
 * Machine-gun tower that only sets its tower type and selection offset on Awake.
 */
using UnityEngine;

public class MachineGunTower : ProjectileTower
{
    float _timer;
    int _burstCount;

    public void Awake()
    {
        Type = GameEnums.Towers.DualMG;
        SelectedOffset = 0.1f;
    }
}
