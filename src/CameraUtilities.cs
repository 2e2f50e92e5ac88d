/*
 * Shakes this object's transform and spawns reward particles from its position. Shake records the
 * resting local position and rotation and sets up a decay. Update then jitters the transform
 * around that resting pose each frame until the intensity falls to zero or below, and restores the
 * pose. StopShaking ends a shake early, and Moved keeps the resting position current while a shake
 * runs. The Play methods create effects at this object's world position and point each one's
 * RewardController at a target read from a static field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraUtilities : MonoBehaviour
{
    public float shake_decay;
    public float shake_intensity;
    public GameObject ComboEffect;

    private Vector3 originPosition;
    private Quaternion originRotation;
    private bool shaking = false;
    /// <summary>
    /// Cached in OnEnable; while it is null, Update does nothing and Shake records no resting pose.
    /// </summary>
    private Transform _transform;

    private void OnEnable()
    {
        _transform = transform;
    }

    private void Update()
    {
        if (!shaking || _transform == null)
        {
            return;
        }
        if (shake_intensity > 0f)
        {
            // Vector2 arithmetic means the assigned local z is zero during a shake; the offset
            // radius is at most shake_intensity.
            _transform.localPosition = (Vector2)originPosition + UnityEngine.Random.insideUnitCircle * shake_intensity;
            // Only the z and w components of the stored rotation are nudged, each by up to a fifth
            // of the current intensity.
            _transform.localRotation = new Quaternion(originRotation.x, originRotation.y, originRotation.z + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * .2f, originRotation.w + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * .2f);
            // The decay is linear per frame, so the duration depends on frame rate: the default
            // 0.05 with a decay of 0.002 lasts about 25 frames.
            shake_intensity -= shake_decay;
        }
        else
        {
            // Puts back the pose recorded by Shake.
            shaking = false;
            _transform.localPosition = originPosition;
            _transform.localRotation = originRotation;
        }
    }

    /// <summary>
    /// Does nothing when the game manager's CameraShake setting is off. A call during a running
    /// shake keeps the original resting pose and only restarts the intensity, so repeated shakes do
    /// not drift the transform.
    /// </summary>
    public void Shake(float intensity = .05f)
    {
        if (Singleton<GDGameManager>.Instance.CameraShake)
        {
            if (_transform != null && !shaking)
            {
                originPosition = _transform.localPosition;
                originRotation = _transform.localRotation;
            }
            shaking = true;
            shake_intensity = intensity;
            // Overwrites any shake_decay value set in the inspector.
            shake_decay = 0.002f;
        }
    }

    public void StopShaking()
    {
        if (_transform != null && shaking)
        {
            _transform.localPosition = originPosition;
            _transform.localRotation = originRotation;
            shaking = false;
        }
    }

    /// <summary>
    /// Updates the resting position mid-shake; outside a shake the call is ignored because Update
    /// leaves the pose alone then. The Vector2 argument sets the resting z to zero.
    /// </summary>
    public void Moved(Vector2 newPostion)
    {
        if (shaking)
        {
            originPosition = newPostion;
        }
    }

    /// <summary>
    /// Spawns count pooled research particles, none if count is zero or less. In the scene named
    /// Main they fly to the shop rewards target, elsewhere to the research animation target.
    /// </summary>
    public void PlayResearchEffect(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PooledObject p = Singleton<PoolManager>.Instance.GetPooledObject("Particles/ResearchRewardEffect");
            p.Instance.transform.position = transform.position;

            RewardController c = p.Instance.GetComponent<RewardController>();

            if (SceneManager.GetActiveScene().name == "Main")
            {
                c.Target = ShopRewardsController.Target;
            }
            else
            {
                c.Target = ResearchAnimation.Target;
            }

            // The pool handle is what RewardController uses to return itself to the pool.
            c.PoolReference = p;

            // Activated last, so the RewardController's OnEnable picks its random waypoint around
            // the position set above.
            p.Instance.SetActiveWithCheck(true);
        }
    }

    public void PlayCreditEffect(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PooledObject p = Singleton<PoolManager>.Instance.GetPooledObject("Particles/CreditRewardEffect");
            p.Instance.transform.position = transform.position;
            RewardController c = p.Instance.GetComponent<RewardController>();
            c.Target = CreditAnimation.Target;
            c.PoolReference = p;

            p.Instance.SetActiveWithCheck(true);
        }
    }

    public void PlayManaEffect(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PooledObject p = Singleton<PoolManager>.Instance.GetPooledObject("Particles/ManaRewardEffect");
            p.Instance.transform.position = transform.position;
            RewardController c = p.Instance.GetComponent<RewardController>();
            c.Target = ManaAnimation.Target;
            c.PoolReference = p;

            p.Instance.SetActiveWithCheck(true);
        }
    }
    /// <summary>
    /// Gems fly to the shop rewards target in every scene.
    /// </summary>
    public void PlayGemEffect(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PooledObject p = Singleton<PoolManager>.Instance.GetPooledObject("Particles/GemRewardEffect");
            p.Instance.transform.position = transform.position;
            RewardController c = p.Instance.GetComponent<RewardController>();

            c.Target = ShopRewardsController.Target;

            c.PoolReference = p;

            p.Instance.SetActiveWithCheck(true);
        }
    }

    /// <summary>
    /// Creates fresh copies of ComboEffect instead of drawing from the pool, and sets no
    /// PoolReference on them.
    /// </summary>
    public void PlayComboEffect(int count)
    {
        for (int i = 0; i < count; i++)
        {
            GameObject g = Instantiate(ComboEffect);
            g.transform.position = transform.position;
            var c = g.GetComponent<RewardController>();
            c.Target = ComboAnimation.Target;
            g.SetActiveWithCheck(true);
        }
    }
}
