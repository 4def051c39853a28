/*
 * Runs a pickup that the player collects through an on-screen button. When the player camera
 * enters this object's trigger, OnTriggerEnter wires onCollection to one of two buttons: the
 * collect canvas and button while the tutorial key value is 0, otherwise the interaction button.
 * onCollection sets preference flags by tag, reuses OnTriggerExit to hide the buttons and unwire
 * them, and adds ObjectID to the inventory. It then starts CollectObject, which animates the
 * object toward the camera, hides it, and can show the level win. Start must have run first,
 * because it looks up the HUD and game manager that collection uses.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Interactable : MonoBehaviour
{

    public int ObjectID;
    public bool
        showLevelComplete;

    private bool showLevelFail;
    /// <summary>
    /// Static, so every Interactable shares it. Any collection sets it to 1, and ValueResetter puts
    /// it back to 0 one second later.
    /// </summary>
    public static int collectableValue = 0;
	protected GameManagerScript gameManager;

    public static event BasicCallBack spriteChange;

    public GameObject interactionBtn;

    public GameObject playerCam;
    public GameObject mObject;
    public GameObject collectCanvas;
    public GameObject collectBtn;
    protected SoundManager soundObject;
    public Collider objCol;

    protected HUD mHud;
    public GameObject targetBtn,HighlightedAnimation;
    public GameObject player;

    public GameObject imageObj;

    void Start()
    {
        collectableValue = 0;

        mHud = GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>();

        gameManager = GameObject.FindGameObjectWithTag(Constant.TAG.MANAGER).GetComponent<GameManagerScript>();
        soundObject = FindObjectOfType<SoundManager>();
        player = GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER_CAM);
        player = GameObject.Find("Player");

    }

    void Update()
    {


    }

    public virtual void onCollection()
    {
        // The tag, not ObjectID, decides which global preference flag is raised.
        if (gameObject.tag == "Pin")
        {
            PreferenceManager.pinPlacement = true;
        }

        if (gameObject.tag == "SprayPaint")
        {
            PreferenceManager.paintSpray = true;
        }


        interactionBtn.SetActive(false);
        // Reuses the exit cleanup so a second click cannot collect again. It relies on playerCam
        // having been set by OnTriggerEnter.
        OnTriggerExit(playerCam.GetComponent<Collider>());


        collectableValue = 1;
        if (PreferenceManager.getKeyTutorialValue() == 0)
        {
            collectCanvas.SetActive(false);
        }
            // Invoke is called by method name, so renaming ValueResetter silently breaks the
            // reset.
            Invoke("ValueResetter", 1f);


       

        gameManager.AddKeyToInventory(ObjectID);

        if (targetBtn != null)
        {
            targetBtn.SetActive(true);
            if (imageObj != null) {
                imageObj.GetComponent<Image>().color = new Color(255, 255, 255, 255);
            }
        }


        StartCoroutine(CollectObject(mObject));

    }

    void ValueResetter()
    {
        collectableValue = 0;
        

    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == Constant.TAG.PLAYER_CAM)
        {

            // A tutorial key value of 0 selects the collect canvas path. Any other value uses the
            // interaction button.
            if (PreferenceManager.getKeyTutorialValue() != 0)
            {
                Debug.Log("parent called");
                playerCam = other.gameObject;
                interactionBtn.SetActive(true);
                interactionBtn.GetComponent<Button>().onClick.AddListener(onCollection);
            }
            else
            {
                playerCam = other.gameObject;
                collectCanvas.SetActive(true);
                collectBtn.SetActive(true);
                collectBtn.GetComponent<Button>().onClick.AddListener(onCollection);
            }
        }
    }



    public virtual void OnTriggerExit(Collider other)
    {
            if (other.gameObject.tag == Constant.TAG.PLAYER_CAM)
        {
            if (PreferenceManager.getKeyTutorialValue() == 0)
            {
                collectCanvas.SetActive(false);
            }
            interactionBtn.SetActive(false);
            interactionBtn.GetComponent<Button>().onClick.RemoveListener(onCollection);
            // Listeners are removed from both buttons, whichever path added them.
            collectBtn.GetComponent<Button>().onClick.RemoveListener(onCollection);
        }
    }

    protected IEnumerator CollectObject(GameObject collectObj)
    {

        // Turning off the collider stops the trigger from firing again while the object moves.
        if (objCol != null)
        {
            objCol.enabled = false;
        }

        float distance = Vector3.Distance(playerCam.transform.position, collectObj.transform.position);
        // Halfway point from the object toward the camera, taken before the lift. Example: object
        // at origin, camera at (0,0,4), distance 4, direction (0,0,1), times 2 gives (0,0,2).
        Vector3 targetPoint = collectObj.transform.position + ((playerCam.transform.position - collectObj.transform.position).normalized * (distance * 0.5f));

        iTween.MoveTo(collectObj, iTween.Hash("y", collectObj.transform.position.y + 0.5f, "time", 0.5f));

        yield return new WaitForSeconds(0.5f);

        iTween.MoveTo(collectObj, iTween.Hash("position", targetPoint, "time", 0.5f));

        // Waits one second after a 0.5 second move, then hides the object.
        yield return new WaitForSeconds(1f);
        collectObj.SetActive(false);


        // Set per instance, so only the chosen pickup ends the level.
        if (showLevelComplete == true)
        {
            mHud.ShowLevelWin();
        }


    }
}
