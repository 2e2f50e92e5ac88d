/// <summary>
/// A timed effect on an enemy: Refresh starts it with an amount and a duration, Update runs it and ends it when the time is up.
/// </summary>
public abstract class EnemyStatusEffect
{
    protected EnemyBase Owner { get; private set; }
    protected float Amount { get; set; }
    protected float Duration { get; set; }

    public bool Active { get; set; }

    protected EnemyStatusEffect(EnemyBase owner)
    {
        Owner = owner;
    }

    public virtual void Refresh(float amount, float duration)
    {
        Amount = amount;
        Duration = duration;
        Active = true;
    }

    public void Update(float time)
    {
        if (!Active)
        {
            return;
        }

        Apply(time);

        Duration -= time;
        if (Duration <= 0f)
        {
            Active = false;
        }
    }

    protected abstract void Apply(float time);
}

/// <summary>
/// Damage over time: Amount is the damage per second. The damage it deals calls Refresh again through the enemy,
/// so a weaker amount does not replace a stronger one that is still running.
/// </summary>
public abstract class DamageOverTimeEffect : EnemyStatusEffect
{
    protected DamageOverTimeEffect(EnemyBase owner) : base(owner)
    {
    }

    protected abstract GameEnums.DamageType Type { get; }

    public override void Refresh(float amount, float duration)
    {
        if (!Active || amount >= Amount)
        {
            base.Refresh(amount, duration);
        }
    }

    protected override void Apply(float time)
    {
        Owner.AttemptToDamage(Amount * time, Type);
    }
}

public class BurnEffect : DamageOverTimeEffect
{
    public BurnEffect(EnemyBase owner) : base(owner)
    {
    }

    protected override GameEnums.DamageType Type { get { return GameEnums.DamageType.Fire; } }
}

public class PoisonEffect : DamageOverTimeEffect
{
    public PoisonEffect(EnemyBase owner) : base(owner)
    {
    }

    protected override GameEnums.DamageType Type { get { return GameEnums.DamageType.Bio; } }
}

/// <summary>
/// Holds the enemy's speed at Amount while active, against its recovery.
/// </summary>
public class FrostEffect : EnemyStatusEffect
{
    public FrostEffect(EnemyBase owner) : base(owner)
    {
    }

    protected override void Apply(float time)
    {
        Owner.SpeedModifier = Amount;
    }
}

/// <summary>
/// The enemy does not move while active.
/// </summary>
public class StunEffect : EnemyStatusEffect
{
    public StunEffect(EnemyBase owner) : base(owner)
    {
    }

    protected override void Apply(float time)
    {
    }
}
