using UnityEngine;

/// <summary>
/// Collects credit rewards. While enabled, it exposes itself through the static Target. When a Credits
/// reward's trigger enters, it spawns ParticleEffect at its own position, plays Audio and disables
/// the reward.
/// </summary>
public class CreditAnimation : MonoBehaviour
{
    public GameObject ParticleEffect;
    public AudioClip Audio;
    public static GameObject Target;

    private void OnEnable()
    {
        Target = gameObject;
    }

    protected virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Reward")
        {
            RewardController reward = other.gameObject.GetComponent<RewardController>();
            if (reward.RewardType == GameEnums.Rewards.Credits)
            {
                GameObject effect = Instantiate(ParticleEffect);
                effect.transform.position = transform.position;
                effect.SetActiveWithCheck(true);
                Singleton<SoundManager>.Instance.PlayUIEffect(Audio, 0f);
                reward.Disable();
            }
        }
    }
}
