/*
 * Runs a fade through an Image: alpha rises from 0 to 1 over durationFade, the callback runs, then
 * alpha falls back to 0 over durationFadeOut and the image is disabled. Time is unscaled, so it
 * still plays while Time.timeScale is 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FaderControl : MonoBehaviour
{
    public delegate void Callback0();

    public Image image;
    public float durationFade;
    public float durationFadeOut;
    public FaderControl()
    {

    }
    public void Reset()
    {

    }

    public void Fade(Callback0 fn)
    {

        StartCoroutine(StartFade(fn));

    }

    void SetActive(bool isActive)
    {
        image.enabled = isActive;
    }

    IEnumerator StartFade(Callback0 fn)
    {
        SetActive(true);
        float timer = 0;
        Color color = image.color;
        // Keeps the RGB and starts at alpha 0; Lerp clamps the final overshoot of timer.
        image.color = new Color(color.r, color.g, color.b, 0);
        while (timer <= durationFade)
        {
            timer += Time.unscaledDeltaTime;

            image.color = new Color(color.r, color.g, color.b, Mathf.Lerp(0, 1f, timer / durationFade));
            yield return null;
        }

        image.color = new Color(color.r, color.g, color.b, 1);

        // Called while the image is fully opaque, between the two fades.
        if (fn != null)
            fn();

        timer = 0;

        while (timer <= durationFadeOut)
        {
            timer += Time.unscaledDeltaTime;
            image.color = new Color(color.r, color.g, color.b, Mathf.Lerp(1f, 0, timer / durationFadeOut));
            yield return null;
        }
        image.color = new Color(color.r, color.g, color.b, 0);
        SetActive(false);

    }
}
