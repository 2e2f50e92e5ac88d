/*
 * Drives a colored, pulsing shield sprite that absorbs damage of its own type. EnableShield sets
 * the type, color, health and recharge rate, and AbsorbOrDamageShield decides for each hit whether
 * it is absorbed. Energy damage against any other shield type wears down its health instead. A
 * broken or destroyed shield hides its sprite and recharges in Update until the charge reaches
 * 100, then returns at full health, and the pulse runs only while it is not recharging.
 */
using System;
using UnityEngine;

public class ShieldEffect : MonoBehaviour
{
    /// <summary>
    /// The timer starts at zero, so the first pulse frame flips _grow and the shield begins by
    /// shrinking.
    /// </summary>
    private float _timer;
    private bool _grow = true;
    private float _scale = 1f;
    private Color _color;

    public float Health;
    public float CurrentHealth;

    private SpriteRenderer _spriteRenderer;

    private float _rechargeRate;
    public float CurrentCharge;
    public bool Recharging;
    public bool Enabled;
    public GameEnums.DamageType Type;

    public void Awake()
    {
        _spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public void SetShieldShieldColor()
    {
        // Types not listed keep the previously set color.
        switch(Type)
        {
            case GameEnums.DamageType.Physical:
                _color = Color.white;
                break;
            case GameEnums.DamageType.Bio:
                _color = Color.green;
                break;
            case GameEnums.DamageType.Electrical:
                _color = new Color(0.0f, 0.5f, 1f);
                break;
            case GameEnums.DamageType.Energy:
                _color = Color.red;
                break;
            case GameEnums.DamageType.Fire:
                _color = new Color(1f, 0.5f, 0f);
                break;
            case GameEnums.DamageType.Frost:
                _color = Color.cyan;
                break;
            case GameEnums.DamageType.Golden:
                _color = Color.yellow;
                break;
        }
        _spriteRenderer.color = _color;
    }

    public void Update()
    {
        RechargeShield();
        GrowAndShrinkShield();
    }

    private void RechargeShield()
    {
        if(Recharging)
        {
            CurrentCharge += _rechargeRate * Time.deltaTime;
            // The charge reaches 100 after 100 / rate seconds, for example 5 seconds at a rate of
            // 20.
            if(CurrentCharge >= 100f)
            {
                Recharging = false;
                CurrentHealth = Health;
                _spriteRenderer.enabled = true;
            }
        }
    }

    private void GrowAndShrinkShield()
    {
        if(!Recharging)
        {
            _timer -= Time.deltaTime;
            if(_timer <= 0f)
            {
                _grow = !_grow;
                // The direction flips every half second, and at 0.4 per second the scale covers
                // the whole 0.8 to 1 range in exactly that time.
                _timer = 0.5f;                
            }
            if(_grow)
            {
                _scale = Mathf.Clamp((_scale + (0.4f * Time.deltaTime)), 0.8f, 1f);
            }
            else
            {
                _scale = Mathf.Clamp((_scale - (0.4f * Time.deltaTime)), 0.8f, 1f);
            }
            transform.localScale = new Vector2(_scale, _scale);
        }
    }

    public void DisableShield()
    {
        gameObject.SetActiveWithCheck(false);
        Enabled = false;
    }

    public void DestroyShield()
    {
        // Works only on an enabled shield and starts the same recharge as a shield broken by
        // Energy damage.
        if(Enabled)
        {
            CurrentHealth = 0f;
            Recharging = true;
            CurrentCharge = 0f;
            _spriteRenderer.enabled = false;
        }
    }

    public void EnableShield(float health, float rechargeRate, GameEnums.DamageType type)
    {
        // Type must be set before SetShieldShieldColor reads it.
        gameObject.SetActiveWithCheck(true);
        Type = type;
        SetShieldShieldColor();
        Health = health;
        CurrentHealth = health;
        _rechargeRate = rechargeRate;
        Recharging = false;
        CurrentCharge = 0f;
        _spriteRenderer.enabled = true;
        Enabled = true;
    }

	public bool AbsorbOrDamageShield(float damage, GameEnums.DamageType type)
    {
        if(Enabled)
        {
            // Energy hits on a non-Energy shield are never absorbed but lower its health instead.
            // Reaching zero, or any such hit while the shield is already recharging, restarts the
            // charge at zero.
            if(type == GameEnums.DamageType.Energy && Type != GameEnums.DamageType.Energy)
            {                
                CurrentHealth -= ResearchUtilities.GetTotalShieldDamage(damage);
                if(CurrentHealth <= 0f)
                {
                    Recharging = true;
                    CurrentCharge = 0f;
                    _spriteRenderer.enabled = false;
                }                
                return false;
            }
            // True means the hit is absorbed, which happens only for a matching type while the
            // shield is charged. Golden damage and any hit on a disabled shield are never
            // absorbed.
            if(type == Type && !Recharging && type != GameEnums.DamageType.Golden)
            {
                return true;
            }
        }
        return false;
    }
}
