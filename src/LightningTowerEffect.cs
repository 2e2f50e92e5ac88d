/*
 * Plays one lightning flash on its own game object. Every 0.05 seconds it scales up by 0.1 from
 * its current scale to a random target of 1 to 1.2, then shrinks and destroys the object. On each
 * tick it jitters within one unit of the position captured on enable, so the offsets never
 * accumulate.
 */
using System.Collections;
using UnityEngine;

public class LightningTowerEffect : MonoBehaviour
{
	public SpriteRenderer StormRenderer;

	public Color Color = Color.white;

	private Vector2 _startPos;

	private void OnEnable()
	{
		_startPos = transform.position;
		StartCoroutine(StormEffect());
	}

	private IEnumerator StormEffect()
	{
		float target = Random.Range(1f, 1.2f);
		StormRenderer.color = Color.clear;
		bool grow = true;
		while (true)
		{
			if (grow)
			{
				transform.localScale = new Vector2(transform.localScale.x + 0.1f, transform.localScale.y + 0.1f);
				StormRenderer.color = new Color(Color.r, Color.g, Color.b, StormRenderer.color.a + 0.1f);
				if (transform.localScale.x >= target)
				{
					grow = false;
					transform.localScale = new Vector2(target, target);
					StormRenderer.color = Color;
				}
			}
			else
			{
				transform.localScale = new Vector2(transform.localScale.x - 0.1f, transform.localScale.y - 0.1f);
				StormRenderer.color = new Color(Color.r, Color.g, Color.b, StormRenderer.color.a - 0.2f);
				// From a target of 1.05, shrinking takes 11 ticks, about 0.55 seconds, before the
				// object is destroyed.
				if (transform.localScale.x <= 0f)
				{
					Object.Destroy(gameObject);
				}
			}
			transform.position = new Vector2(_startPos.x + Random.Range(-1f, 1f), _startPos.y + Random.Range(-1f, 1f));
			yield return new WaitForSeconds(0.050000004f);
		}
	}
}
