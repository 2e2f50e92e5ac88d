/*
 * Each frame during play, fills the meter from the player's research meter. Whenever the meter
 * reaches 100, it converts 100 into one research point and launches a pooled reward effect from
 * here toward ResearchAnimation.Target.
 */
using UnityEngine;
using MelnoRo.Utilities;
using UnityEngine.UI;

public class ResearchMeterController : MonoBehaviour
{
    public Image Meter;
    public GameObject ResearchEffect;

    void Update()
    {
        if (GDGameManager.Instance.GameState == GameState.Playing)
        {
            // Only one 100 is converted per frame: a meter of 250 becomes 150 now and 50 on the
            // next frame.
            if (CurrentPlayer.ResearchMeter >= 100)
            {
                CurrentPlayer.ResearchMeter -= 100;

                CurrentPlayer.AddResearch(1, false);

                PooledObject particle = PoolManager.Instance.GetPooledObject("Particles/ResearchRewardEffect");
                particle.Instance.transform.position = transform.position;

                RewardController rewardController = particle.Instance.GetComponent<RewardController>();
                rewardController.Target = ResearchAnimation.Target;
                rewardController.PoolReference = particle;
                particle.Instance.SetActiveWithCheck(true);
            }

            // fillAmount is clamped to 0–1 by Unity.
            Meter.fillAmount = CurrentPlayer.ResearchMeter / 100;
        }
    }
}
