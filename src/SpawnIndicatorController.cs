/*
 * A tappable wave indicator: tapping it starts the next enemy wave. Every physics step it fills an
 * image with the fraction of time left before that wave and places itself relative to Target. When
 * Target is inside the GUI camera's viewport, the indicator sits 60 units above it; otherwise it
 * is pinned near the screen edge on the axis farther from the centre. Each step the Arrow is also
 * rotated to point from itself toward Target.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using MelnoRo.UI.Input;
using MelnoRo.Utilities.Buttons;

public class SpawnIndicatorController : SimpleButton
{
    public Image FillImage;
    public GameObject Target;
    public GameObject Arrow;

    private Camera _camera;

    protected override void Initialize()
    {
        // Expects an InputFacade on the main camera or one of its parents; all viewport math uses
        // that facade's GUI camera, not the main camera.
        _camera = Camera.main.GetComponentInParent<InputFacade>().GUICamera;

        if (OnTap == null)
        {
            OnTap = new UnityEvent();
        }

        OnTap.AddListener(StartWave);
    }


    private void StartWave()
    {
        Singleton<EnemyManager>.Instance.StartNextWave();
    }

    private void FixedUpdate()
    {
        // A value of 1 means a full wait remains and 0 means the wave is due.
        FillImage.fillAmount = Singleton<EnemyManager>.Instance.TimeUntilNextWave / Singleton<EnemyManager>.Instance.TimeBetweenWaves;

        if (Target != null)
        {
            UpdatePosition(IsTargetOnScreen());
            Vector3 dir = Target.transform.position - Arrow.transform.position;
            dir.Normalize();
            // Subtracting 90 turns the arrow's local up axis toward the target: a target straight
            // to the right gives an angle of 0 and a rotation of -90.
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            Arrow.transform.rotation = Quaternion.Euler(0, 0, angle - 90f);
        }
    }

    private bool IsTargetOnScreen()
    {
        Vector3 screenPos = _camera.WorldToViewportPoint(Target.transform.position);

        // The bounds are strict, so a point exactly on an edge counts as off screen.
        if (screenPos.x > 0f && screenPos.x < 1f && screenPos.y > 0f && screenPos.y < 1f)
        {
            return true;
        }

        return false;
    }

    private void UpdatePosition(bool onScreen)
    {
        if (onScreen)
        {
            transform.position = new Vector3(Target.transform.position.x, Target.transform.position.y + 60f, 0f);
        }
        else
        {
            Vector3 screenPosition = GetScreenPosition();

            bool IsAdjustXAxis = false;

            // Picks the axis farther from the centre: viewport (1.4, 0.6) is offset 0.9 in x
            // versus 0.1 in y, so the indicator snaps to a side edge.
            if (Mathf.Abs(screenPosition.x - 0.5f) > Mathf.Abs(screenPosition.y - 0.5f))
            {
                IsAdjustXAxis = true;
            }

            screenPosition.x = Mathf.Clamp(screenPosition.x, 0.05f, 0.95f);
            screenPosition.y = Mathf.Clamp(screenPosition.y, 0.05f, 0.95f);

            if (IsAdjustXAxis)
            {
                // Snapping to 0.975/0.025 on x or 0.9/0.1 on y replaces the clamp on that axis;
                // the other axis keeps its clamped value.
                screenPosition.x = screenPosition.x > 0.5f ? 0.975f : screenPosition.x <= 0.5f ? 0.025f : screenPosition.x;
            }
            else
            {
                screenPosition.y = screenPosition.y > 0.5f ? 0.9f : screenPosition.y <= 0.5f ? 0.1f : screenPosition.y;
            }

            bool IsBehind = false;

            // This dot product is zero or less when the target lies in front of or level with the
            // camera plane, and only then is the flag set.
            if (Vector3.Dot(_camera.transform.forward, _camera.transform.position - Target.transform.position) <= 0)
            {
                IsBehind = true;
            }

            // When the flag is false, the position is mirrored through the centre; for example, x
            // 0.975 becomes 0.025.
            screenPosition.x = IsBehind ? screenPosition.x : 1f - screenPosition.x;
            screenPosition.y = IsBehind ? screenPosition.y : 1f - screenPosition.y;

            // The viewport z from WorldToViewportPoint is carried through, so the converted point
            // keeps Target's depth from the camera.
            transform.position = _camera.ViewportToWorldPoint(screenPosition);
        }
    }

    private Vector3 GetScreenPosition()
    {
        return _camera.WorldToViewportPoint(Target.transform.position);
    }
}
