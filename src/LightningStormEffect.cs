/*
 * Animates a set of sprites as flickering lightning. Each index of Storms gets its own endless
 * coroutine: the sprite grows at a random spot and angle up to a random size, then shrinks and
 * fades out, then the cycle repeats somewhere new. Storms and StormRenderers are parallel arrays.
 * Enabling resets every storm to zero scale and restarts its routine, and disabling stops them
 * all.
 */
using System.Collections;
using UnityEngine;

public class LightningStormEffect : MonoBehaviour
{
	public Transform[] Storms;

	public SpriteRenderer[] StormRenderers;

	public float Range = 65f;

	public float Delay = 0f;

	public Color[] Colors = new Color[1]
	{
		Color.white
	};

	/// <summary>
	/// One running routine per storm, sized in Awake so OnEnable and OnDisable can index it the
	/// same way as Storms.
	/// </summary>
	private Coroutine[] _routine;

	private void Awake()
	{
		_routine = new Coroutine[Storms.Length];
	}

	private void OnEnable()
	{
		for (int i = 0; i < Storms.Length; i++)
		{
			Storms[i].localScale = Vector2.zero;
			_routine[i] = StartCoroutine(StormEffect(i));
		}
	}

	private void OnDisable()
	{
		for (int i = 0; i < Storms.Length; i++)
		{
			StopCoroutine(_routine[i]);
		}
	}

	/// <summary>
	/// Growth adds 0.1 scale and 0.01 alpha per tick and snaps to full colour at target, so a
	/// target of 0.75 is reached after 8 ticks. Shrinking removes 0.1 scale and 0.2 alpha per tick.
	/// </summary>
	private IEnumerator StormEffect(int index)
	{
		float target = Random.Range(0.1f, 1.2f);
		Storms[index].Rotate(new Vector3(1f, 1f, Random.Range(0f, 360f)));
		Storms[index].localPosition = new Vector2(Random.Range(-Range, Range), Random.Range(-Range, Range));
		StormRenderers[index].color = Color.clear;
		bool grow = true;
		int colorIndex = Random.Range(0, Colors.Length);
		while (true)
		{
			if (grow)
			{
				Storms[index].localScale = new Vector2(Storms[index].localScale.x + 0.1f, Storms[index].localScale.y + 0.1f);
				StormRenderers[index].color = new Color(Colors[colorIndex].r, Colors[colorIndex].g, Colors[colorIndex].b, StormRenderers[index].color.a + 0.01f);
				if (Storms[index].localScale.x >= target)
				{
					grow = false;
					Storms[index].localScale = new Vector2(target, target);
					StormRenderers[index].color = Colors[colorIndex];
				}
			}
			else
			{
				Storms[index].localScale = new Vector2(Storms[index].localScale.x - 0.1f, Storms[index].localScale.y - 0.1f);
				StormRenderers[index].color = new Color(Colors[colorIndex].r, Colors[colorIndex].g, Colors[colorIndex].b, StormRenderers[index].color.a - 0.2f);
				if (Storms[index].localScale.x <= 0f)
				{
					grow = true;
					Storms[index].localScale = Vector2.zero;
					StormRenderers[index].color = Color.clear;
					target = Random.Range(0.1f, 1.2f);
					Storms[index].Rotate(new Vector3(1f, 1f, Random.Range(0f, 360f)));
					Storms[index].localPosition = new Vector2(Random.Range(-Range, Range), Random.Range(-Range, Range));
					// Delay is one field shared by all routines and is zeroed after its first
					// wait, so later cycles regrow after a single tick.
					yield return new WaitForSeconds(Delay);
					Delay = 0f;
				}
			}
			// One tick is about 1/60 of a second.
			yield return new WaitForSeconds(0.0166666675f);
		}
	}
}
