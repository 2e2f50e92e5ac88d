/*
 * After the first frame ends, this shows the object's sprite through its UI Image instead of
 * through its SpriteRenderer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ImageSpriteTest : MonoBehaviour
{
    private void Start()
    {
        StartCoroutine(WaitForUpdate());
    }
    private IEnumerator WaitForUpdate()
    {
        yield return new WaitForEndOfFrame();
        Image image = GetComponent<Image>();
        image.enabled = true;
        SpriteRenderer spriteRender = GetComponent<SpriteRenderer>();
        image.sprite = spriteRender.sprite;
        // The Vector3 bounds convert implicitly to Vector2, so the z extent is dropped.
        image.rectTransform.sizeDelta = spriteRender.bounds.size;
        spriteRender.enabled = false;
    }

}
