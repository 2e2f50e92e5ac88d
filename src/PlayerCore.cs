/*
 * Makes the player's base react when an enemy enters its trigger: the enemy's damage comes off
 * CurrentPlayer health, the enemy is told it reached the core, both sprites tint, the camera
 * shakes and a sound plays. Update counts down a short timer that restores the tints. A sapper
 * that still has a tower target passes through with no effect.
 */
using UnityEngine;

public class PlayerCore : MonoBehaviour
{
    private SpriteRenderer _childSprite;
    private SpriteRenderer _sprite;
    private CameraUtilities _cameraShaker;
    private bool reset;
    private float _resetTimer;
    public AudioClip AudioClip;

    public void Awake()
    {
        CurrentPlayer.RegisterCore(gameObject);
        _sprite = GetComponent<SpriteRenderer>();
        // Needs a RotateScript on a child; that child's SpriteRenderer is the second sprite tinted
        // on a hit.
        _childSprite = GetComponentInChildren<RotateScript>().GetComponent<SpriteRenderer>();
        _cameraShaker = Camera.main.GetComponent<CameraUtilities>();
    }

    public void Update()
    {
        if (reset)
        {
            _resetTimer -= Time.deltaTime;
            if (_resetTimer <= 0)
            {
                _sprite.color = Color.white;
                _childSprite.color = Color.white;
                reset = false;
            }
        }
    }

    public void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag.Equals("Enemy"))
        {
            var enemyController = collider.GetComponent<EnemyBase>();
            if (enemyController != null)
            {
                if (enemyController.EnemyType == GameEnums.Enemies.Sapper)
                {
                    if ((enemyController as EnemySapper).TowerTarget != null)
                        return;
                }
                CurrentPlayer.Health -= enemyController.Damage;
                enemyController.ReachedCore();
                _sprite.color = Color.red;
                _childSprite.color = Color.yellow;
                reset = true;
                // Each hit restarts the 0.1 second window, so the tint lasts until 0.1 s after the
                // latest hit.
                _resetTimer = 0.1f;
                _cameraShaker.Shake(0.05f);
                Singleton<SoundManager>.Instance.PlayOneShot(AudioClip, transform.position, 1f);
            }
        }
    }
}
