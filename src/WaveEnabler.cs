/*
 * Records which ground and flying enemy kinds a wave may use, with a group flag for each side. The
 * default constructor enables everything and the two-flag one enables whole groups. The eight-flag
 * constructor sets each kind and derives each group flag from its members.
 */
using System;
using UnityEngine;

[Serializable]
public class WaveEnabler
{
    public bool GroundEnabled { get; private set; }

    public bool FlyingEnabled { get; private set; }

    public bool PawnEnabled { get; private set; }

    public bool RunnerEnabled { get; private set; }

    public bool TankEnabled { get; private set; }

    public bool BossEnabled { get; private set; }

    public bool PawnFlierEnabled { get; private set; }

    public bool FastFlierEnabled { get; private set; }

    public bool ToughFlierEnabled { get; private set; }

    public bool BossFlierEnabled { get; private set; }

    public WaveEnabler()
    {
        EnableAllGround();
        EnableAllAir();
    }

    /// <summary>
    /// A false group flag leaves that group and all its kinds false.
    /// </summary>
    public WaveEnabler(bool groundEnabled, bool flyingEnabled)
    {
        if(groundEnabled)
        {
            EnableAllGround();
        }
        if(flyingEnabled)
        {
            EnableAllAir();
        }
    }

    public WaveEnabler(bool pawn, bool runner, bool tank, bool boss, bool pawnFlier, bool fastFlier, bool toughFlier, bool bossFlier)
    {
        // Each line stores the kind's flag and ORs it into its group, so a group is enabled when
        // any member is. For example, pawn alone gives GroundEnabled true and FlyingEnabled false.
        GroundEnabled |= PawnEnabled = pawn;
        GroundEnabled |= RunnerEnabled = runner;
        GroundEnabled |= TankEnabled = tank;
        GroundEnabled |= BossEnabled = boss;
        FlyingEnabled |= PawnFlierEnabled = pawnFlier;
        FlyingEnabled |= FastFlierEnabled = fastFlier;
        FlyingEnabled |= ToughFlierEnabled = toughFlier;
        FlyingEnabled |= BossFlierEnabled = bossFlier;
    }

    private void EnableAllGround()
    {
        GroundEnabled = true;
        PawnEnabled = true;
        RunnerEnabled = true;
        TankEnabled = true;
        BossEnabled = true;
    }

    private void EnableAllAir()
    {
        FlyingEnabled = true;
        PawnFlierEnabled = true;
        FastFlierEnabled = true;
        ToughFlierEnabled = true;
        BossFlierEnabled = true;
    }
}
