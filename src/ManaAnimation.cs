/*
 * Collects mana rewards. While enabled, it exposes itself through the static Target. When a Mana
 * reward's trigger enters, it spawns ParticleEffect at its own position, plays Audio and disables
 * the reward.
 */
using UnityEngine;

public class ManaAnimation : MonoBehaviour
{
    public GameObject ParticleEffect;
    public AudioClip Audio;
    public static GameObject Target;
    private void OnEnable()
    {
        // Static, so the most recently enabled instance becomes the shared Target.
        Target = gameObject;
    }
    protected virtual void OnTriggerEnter2D(Collider2D other)
    {
        // Colliders without the Reward tag, and rewards of any other type, pass through untouched.
        if (other.gameObject.tag == "Reward")
        {
            RewardController reward = other.gameObject.GetComponent<RewardController>();
            if (reward.RewardType == GameEnums.Rewards.Mana) { 
                GameObject effect = Instantiate(ParticleEffect);
                effect.transform.position = transform.position;
                effect.SetActiveWithCheck(true);
                Singleton<SoundManager>.Instance.PlayUIEffect(Audio, 0f);
                reward.Disable();
            }
        }
    }
}
