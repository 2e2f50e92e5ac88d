/*
 * Gives a GameObject press feedback and event hooks. OnDown enlarges it and fires OnPress; OnUp
 * and OnLeave restore the scale saved in Awake and fire OnRelease; OnPressed fires OnTap.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace MelnoRo.Utilities.Buttons
{
	/// <summary>
	/// Provides the most basic button implementation.
	/// </summary>
	public class SimpleButton : MonoBehaviour
	{
		public UnityEngine.Events.UnityEvent OnTap;
		public UnityEngine.Events.UnityEvent OnLongPress;
		public UnityEngine.Events.UnityEvent OnPress;
		public UnityEngine.Events.UnityEvent OnRelease;
		public UnityEngine.Events.UnityEvent OnKeyDown;
		public UnityEngine.Events.UnityEvent OnKeyUp;
		public UnityEngine.Events.UnityEvent OnKeyHeld;

		public string[] InputOverrides;

		protected Collider2D Collider { get; set; }
		private Vector3 _scale = Vector3.one;

		/// <summary>
		/// Initialize runs before Collider is looked up, so a subclass's Initialize still sees
		/// Collider as null. A BoxCollider2D is added when none exists.
		/// </summary>
		private void Awake()
		{
			_scale = transform.localScale;
			Initialize();
			Collider = GetComponent<Collider2D>();
			if (Collider == null)
			{
				Collider = gameObject.AddComponent<BoxCollider2D>();
			}
		}

		protected virtual void Initialize()
		{
		}

		public void OnDown()
		{
			// Multiplies rather than sets, so scale 1 becomes 1.1, and a second press before
			// release gives 1.21. OnUp still restores the saved value.
			transform.localScale *= 1.1f;
			OnPress.Invoke();
		}

		public void OnUp()
		{
			transform.localScale = _scale;
			OnRelease.Invoke();
		}

		public void OnPressed()
		{
			OnTap.Invoke();
		}

		public void OnLeave()
		{
			transform.localScale = _scale;
			OnRelease.Invoke();
		}

		protected virtual void Update()
		{
		}
	}
}
