/*
 * Hides the prompt and two of the pictures, plays a sound and increments a counter kept on the
 * shared HUD; once that counter reaches two, the level is won.
 */
using UnityEngine;

public class SwapPictures : Interactable
{
    public GameObject pictureOne, pictureTwo, pictureThree, pictureFour;
    public AudioSource swapPicSound, missTReact;

    public override void onCollection()
    {
        interactionBtn.SetActive(false);
        interactionBtn.transform.parent.gameObject.SetActive(false);
        pictureThree.SetActive(false);
        pictureFour.SetActive(false);
        swapPicSound.Play();
        mHud.incrementLevel9Counter();
 
        if (mHud.getLevel9Counter() >= 2)
        {
            mHud.resetLevel9Counter();
            missTReact.Play();
            // Invoke finds the method by its name string, so renaming LevelComplete stops the
            // delayed win.
            Invoke("LevelComplete", 2);
        }
    }

    public void LevelComplete()
    {
        mHud.ShowLevelWin();
    }

    private void Update()
    {
    }
}
