/*
 * A button that toggles a column of items on each tap. Initialize adds ExpandMenu to the OnTap
 * event, creating the event if it is null. Each tap plays the sound and then either stacks the
 * items upward from Offset and shows them, or moves them all back to Offset and hides them.
 */
using UnityEngine;

using UnityEngine.UI;

namespace MelnoRo.Utilities.Buttons
{
    public class ExpandableButton : SimpleButton
    {
        public GameObject[] Items;
        public AudioClip SFX;
        public Vector2 Offset;


        private bool _expanded = false;

        protected override void Initialize()
        {
            if (OnTap == null)
            {
                OnTap = new UnityEngine.Events.UnityEvent();
            }

            OnTap.AddListener(ExpandMenu);
        }

        private void ExpandMenu()
        {
            Singleton<SoundManager>.Instance.PlayUIEffect(SFX, 0f);
            if (_expanded)
            {
                foreach (var item in Items)
                {
                    item.transform.localPosition = new Vector2(Offset.x, Offset.y);
                    item.SetActiveWithCheck(false);
                }
            }
            else
            {
                float y = Offset.y;
                foreach (var item in Items)
                {
                    // Each item sits 84 units above the previous one: with an Offset.y of 0, the
                    // first is at 84 and the second at 168.
                    y += 84f;
                    item.transform.localPosition = new Vector2(Offset.x, y);
                    item.SetActiveWithCheck(true);
                }
            }

            // Flipped after the layout, so the next tap does the opposite.
            _expanded = !_expanded;
        }
    }
}
