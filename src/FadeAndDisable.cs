using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FadeAndDisable : MonoBehaviour {
  public Image ImageToFade; // UI Image
  public Text TextToFade;
  public float InitialDelay = 1f; // How long to wait before fading starts
  public float FadeSpeed = 0.1f; // How often to lower the opacity
  public float FadePercent = 0.1f; // How much to reduce the opactiy by in each step

  private void OnEnable() {
    StartCoroutine(FadeThenDisable());
  }

  private void OnDisable() {
    ImageToFade.color = new Color(ImageToFade.color.r, ImageToFade.color.g, ImageToFade.color.b, 1f);
    TextToFade.color = new Color(TextToFade.color.r, TextToFade.color.g, TextToFade.color.b, 1f);
  }

  private IEnumerator FadeThenDisable() {
    yield return new WaitForSeconds(InitialDelay);

    while (ImageToFade.color.a > 0.001f) {
      ImageToFade.color = new Color(ImageToFade.color.r, ImageToFade.color.g, ImageToFade.color.b, ImageToFade.color.a - FadePercent);
      TextToFade.color = new Color(TextToFade.color.r, TextToFade.color.g, TextToFade.color.b, TextToFade.color.a - FadePercent);
      yield return new WaitForSeconds(FadeSpeed);
    }

    gameObject.SetActiveWithCheck(false);
  }
}
