/*
 * Shows or hides an interaction button and drains a filled UI image toward empty over time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TestHud : MonoBehaviour
{
    public GameObject interactionBtn;

    public Image filledImage;
    private float amount;

    void Start()
    {
        
    }

    public void ShowInteractionBtn()
    {
        interactionBtn.SetActive(true);
    }

    public void HideInteractionBtn()
    {
        interactionBtn.SetActive(false);
    }

    public void ImageFilling()
    {
        StartCoroutine(ImageUnFilling());
    }

    IEnumerator ImageUnFilling()
    {
        // Each pass removes 0.01 and then waits at least one frame, so a full image (1.0) takes
        // about 100 passes; stopping at 0.001 rather than 0 absorbs float rounding.
        while (filledImage.fillAmount > 0.001f)
        {
            filledImage.fillAmount -= 0.01f;
            yield return new WaitForSeconds(0.01f);
        }
    }
}
