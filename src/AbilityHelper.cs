using UnityEngine;

/// <summary>
/// An ability's button (a collider on a UI layer), driven by InputFacade's gestures: Down on the
/// button calls OnPress, Up on it OnTap (false cancels), Down off the UI WorldActivate and Up off
/// the UI OnRelease. The abilities other than the Sword are drag-cast: pressed on the button and
/// released on the board, where the ability is placed and activated if the mana pays for it.
/// </summary>
public class AbilityHelper : MonoBehaviour
{
    public GameObject Ability;
    public float Cost;

    protected Ability ActiveAbility;
    protected bool OverlayActive;
    protected Camera _main;

    private void Start()
    {
        _main = Camera.main;
    }

    public virtual void OnPress()
    {
        InputManager.UpdateSelections(true);
    }

    public virtual bool OnTap()
    {
        return false;
    }

    public virtual void WorldActivate()
    {
    }

    public virtual void OnRelease()
    {
        if (CurrentPlayer.Mana < Cost)
        {
            return;
        }

        ActiveAbility = Instantiate(Ability, _main.ScreenToWorldPoint(Input.mousePosition), Quaternion.identity).GetComponent<Ability>();
        ActiveAbility.Activate();
        CurrentPlayer.Mana -= Cost;
    }
}
