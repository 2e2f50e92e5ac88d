/*
 * Starts a coroutine when the component starts. The coroutine waits two seconds of scaled time,
 * then asks the game manager singleton to load the Campaign scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraFade : MonoBehaviour
{
    public SpriteRenderer  Logo;
    public SpriteRenderer Light;

    public void Start()
    {
        StartCoroutine(UpdateColors());
    }

    public IEnumerator UpdateColors()
    {
        yield return new WaitForSeconds(2f);
        Singleton<GDGameManager>.Instance.LoadScene("Campaign");
    }
}
