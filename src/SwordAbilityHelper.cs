/*
 * Controls the sword cast. A tap toggles readiness if mana covers the cost, and a world press then
 * spawns the sword at the pointer and charges mana. LateUpdate drags the sword with the pointer
 * and charges again at intervals, and release destroys it and resets the state. Enabled and
 * OverlayActive gate each stage.
 */
using UnityEngine;
using MelnoRo.UI.Input;

public class SwordAbilityHelper : AbilityHelper
{
    public AudioClip SwordCast;
    public InputFacade InputFacade;
    public GameObject Highlight;
    private TrailRenderer _trail;

    private bool Enabled;
    private float _timer;

    public override void OnPress()
    {
        InputManager.UpdateSelections(true);
    }
    public override void WorldActivate()
    {
        if (Enabled && !OverlayActive)
        {
            ActiveAbility = Instantiate(Ability, _main.ScreenToWorldPoint(Input.mousePosition), Quaternion.identity).GetComponent<Ability>();
            InputManager.UpdateSelections(true);
            ActiveAbility.Activate();
            OverlayActive = true;
            _trail = ActiveAbility.GetComponent<TrailRenderer>();
            CurrentPlayer.Mana -= Cost;
            Singleton<SoundManager>.Instance.PlayOneShot(SwordCast, _main.ScreenToWorldPoint(Input.mousePosition), 1f);
        }
    }

    public override void OnRelease()
    {
        if (Enabled && OverlayActive)
        {
            CurrentPlayer.AccumulatedAbilitiesUsed++;
            Destroy(ActiveAbility.gameObject);
            OverlayActive = false;
            Enabled = false;
            Highlight.SetActiveWithCheck(Enabled);
            _timer = 0;
        }
    }

    public override bool OnTap()
    {
        // A tap that would turn the sword on without enough mana is undone and leaves the
        // highlight as it was.
        Enabled = !Enabled;

        if (Enabled && CurrentPlayer.Mana < Cost)
        {
            Enabled = false;           
        }
        else
        {
            Highlight.SetActiveWithCheck(Enabled);
        }

        return Enabled;
    }

    private void LateUpdate()
    {
        if(OverlayActive)
        {
            ActiveAbility.transform.position = _main.ScreenToWorldPoint(Input.mousePosition);
            _timer += Time.deltaTime;

            // Every 0.5 s, or sooner once the trail holds 20 points, the trail is cleared and Cost
            // is charged again; holding for 1.2 s without hitting the trail limit charges Cost
            // three times, counting the initial cast.
            if(_trail.positionCount >= 20 || _timer >= .5f)
            {
                _timer = 0;
                _trail.Clear();
                
                if (CurrentPlayer.Mana < Cost)
                {
                    OnRelease();
                }
                else
                {
                    Singleton<SoundManager>.Instance.PlayOneShot(SwordCast, _main.ScreenToWorldPoint(Input.mousePosition), 1f);
                    CurrentPlayer.Mana -= Cost;
                }
            }
        }
    }
}
