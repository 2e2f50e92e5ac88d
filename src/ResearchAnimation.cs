/*
 * Shows a research-point counter that goes up by one for each Research reward entering its trigger
 * collider. Each hit also spawns a particle effect, plays a sound and disables the reward. The
 * static Target holds the most recently enabled counter, so spawned rewards can be aimed at it.
 */
using UnityEngine;
using MelnoRo.Utilities;
using UnityEngine.UI;

public class ResearchAnimation : MonoBehaviour
{
    public Text ResearchText;
    public GameObject ParticleEffect;
    public AudioClip Audio;

    public static GameObject Target;

    private int _research = 0;
    
    void Start()
    {
        // The count is read from the player only here; after that it changes only through reward
        // hits.
        _research = (int)CurrentPlayer.ResearchPoints;
        // "{0:n0}" adds group separators and no decimals, so 12345 shows as "12,345" in an English
        // culture.
        ResearchText.text = string.Format("{0:n0}", _research);
    }

    void OnEnable()
    {
        Target = gameObject;
    }

    protected virtual void OnTriggerEnter2D(Collider2D other)
    {
        // Non-Research rewards pass through without being consumed.
        if (other.gameObject.tag == "Reward")
        {
            RewardController rewardController = other.gameObject.GetComponent<RewardController>();

            if (rewardController.RewardType == GameEnums.Rewards.Research)
            {
                ++_research;
                ResearchText.text = string.Format("{0:n0}", _research);

                GameObject particle = Instantiate(ParticleEffect);
                particle.transform.position = transform.position;
                particle.SetActiveWithCheck(true);

                SoundManager.Instance.PlayUIEffect(Audio, 0);

                rewardController.Disable();
            }
        }
    }
}
