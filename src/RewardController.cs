/*
 * Moves a reward particle in two stages. On enable it picks a random waypoint up to 120 units away
 * on each axis and a speed between a quarter of Velocity and Velocity. Update eases toward the
 * waypoint at double speed until it is within 5 units, then eases toward Target. Whenever Target
 * is missing or inactive, the object goes back to its pool through PoolReference.
 */
using UnityEngine;
using System;

public class RewardController : MonoBehaviour, IPooledObject
{
    public GameObject Target;
    private Vector2 _firstTarget;
    private bool _goForFinalTarget;
    public GameEnums.Rewards RewardType;

    public float Velocity = 10f;
    private float _randomVelocity;

    float _timer = 0;

    public PooledObject PoolReference { get; set; }

    public void Disable()
    {
        PoolReference.Return();
    }

    private void OnEnable()
    {
        _goForFinalTarget = false;
        _firstTarget = new Vector2(transform.position.x + UnityEngine.Random.Range(-120f, 120f), transform.position.y + UnityEngine.Random.Range(-120f, 120f));
        _randomVelocity = UnityEngine.Random.Range(Velocity / 4f, Velocity);
    }

    // Update is called once per frame
    void Update()
    {
        if (Target == null || !Target.activeInHierarchy)
        {
            Disable();
            return;
        }

        if (_goForFinalTarget)
        {
            // Lerping by a per-frame fraction gives exponential easing. This branch has no arrival
            // check, so the object stays until Target becomes missing or inactive or something
            // else disables it.
            transform.position = Vector2.Lerp(transform.position, Target.transform.position, Time.deltaTime * _randomVelocity);
            return;
        }

        transform.position = Vector2.Lerp(transform.position, _firstTarget, Time.deltaTime * _randomVelocity * 2f);

        if (Vector2.Distance(transform.position, _firstTarget) <= 5f)
        {
            _goForFinalTarget = true;
        }
    }
}
