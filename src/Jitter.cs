/*
 * Every 0.05 seconds, moves the object to its starting local position plus a random offset of up
 * to 1 on each axis. It also sets its scale to the starting scale plus 0.4 to 0.8, so the object
 * is always drawn larger than its original size.
 */
using UnityEngine;
using MelnoRo.Utilities;
using MelnoRo.UI;

public class Jitter : MonoBehaviour
{
    private Vector2 _origOffset;
    private Vector2 _origScale;
    private float _timer;

    void Start()
    {
        _origOffset = transform.localPosition;
        _origScale = transform.localScale;
    }

    void Update()
    {
        // _timer starts at zero, so the first Update jitters at once.
        _timer -= Time.deltaTime;

        if (_timer <= 0)
        {
            transform.localPosition = new Vector2(_origOffset.x + Random.Range(-1f, 1f), 
                                                  _origOffset.y + Random.Range(-1f, 1f));

            transform.localScale = new Vector2(_origScale.x + Random.Range(.4f, .8f),
                                               _origScale.y + Random.Range(.4f, .8f));

            _timer = .05f;
        }
    }
}
