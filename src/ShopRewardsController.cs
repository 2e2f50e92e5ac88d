using UnityEngine;

/// <summary>
/// Collects the research and gem rewards in the Main scene (gem packs bought in the shop, research
/// bought with gems). While enabled, it exposes itself through the static Target. When such a
/// reward's trigger enters, it spawns ParticleEffect at its own position, plays Audio and disables
/// the reward.
/// </summary>
public class ShopRewardsController : MonoBehaviour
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
            if (reward.RewardType == GameEnums.Rewards.Research || reward.RewardType == GameEnums.Rewards.Gem)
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
