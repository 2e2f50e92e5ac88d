/*
 * Tints an ability tile each time it is enabled: a real ability that is not yet available is
 * greyed to 40 percent brightness, while None or an available ability shows white with its
 * collider enabled.
 */
using UnityEngine;

public class AbilitySelectionController : MonoBehaviour
{
    public GameEnums.Abilities Ability;

    private SpriteRenderer _spriteRenderer;
    private CircleCollider2D _collider;

    void Awake ()
    {
        _spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        _collider = gameObject.GetComponent<CircleCollider2D>();
    }

    void OnEnable ()
    {
        if (Ability != GameEnums.Abilities.None && !AbilityUtilities.IsAvailable(Ability))
        {
            _spriteRenderer.color = new Color(0.4f, 0.4f, 0.4f, 1f);
        }
        else
        {
            _spriteRenderer.color = Color.white;
            _collider.enabled = true;
        }
    }
}
