/*
 * Builds the current level at scene start. The level number comes from a pending replay or from
 * saved progress, and is written to both Constant.CurrLevel and the static currentLevel.
 * CreateLevel then instantiates that level's LevelData from the current episode's array. It places
 * the Player and the Neighbor, and sets up the Neighbor's camera, timer, waypoints, ghost mode and
 * animations from that data.
 */
using UnityEngine;

public class LevelSpawner : MonoBehaviour {

	public LevelData[] levelEp1;
    public LevelData[] levelEp2;
    public LevelData[] levelEp3;

    public static int currentLevel = 1;
    public static int basementLevels;
	public static int GroundFloorLevel;
	private LevelData currentLevelObject;

	public GameObject Neighbor;
	public GameObject Player;
    public GameObject basement;
    public GameObject MainBuilding;

    // Use this for initialization
    void Start () {

        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().farClipPlane = 1;

        // A positive replay level overrides saved progress and is cleared to 0, so it applies only
        // once.
        if (Constant.ReplayLevel > 0)
        {
            Constant.CurrLevel = currentLevel = Constant.ReplayLevel;
            Constant.ReplayLevel = 0;
        }
        else
        {
            Constant.CurrLevel = currentLevel = PreferenceManager.getCurrentLevel();
        }

        // Only levels 1 and 2 of episode 1 schedule EnableAlert, which runs two seconds later.
        if ((Constant.CurrLevel == 1 && Constant.CurrEP == 1) || (Constant.CurrLevel == 2 && Constant.CurrEP == 1))
        {
            Invoke("EnableAlert", 2);
        }

        CreateLevel();

    }

    void EnableAlert()
    {
        AlertComponent.deactive = true;
    }
	
	public void CreateLevel()
	{
		// Level numbers are 1-based, so level 3 reads index 2. A level of 0, or one past the array
		// length, throws IndexOutOfRangeException.
		currentLevelObject = Instantiate(getLevels()[currentLevel-1]);
		if(currentLevelObject.activityObject != null)
		{
			// The activity object is optional and is instantiated as its own object.
			Instantiate(currentLevelObject.activityObject);
		}

		Neighbor.transform.position = currentLevelObject.NeighbourStartPosition.position;
		Neighbor.transform.rotation = currentLevelObject.NeighbourStartPosition.rotation;
        Neighbor.GetComponent<NeighbourController>().cameraObj = currentLevelObject.cameraObj;
        Neighbor.GetComponent<NeighbourController>().setLevelTimer(currentLevelObject.timer);
        Neighbor.SetActive(true);

        // Waypoints, the initial wait and the loop flag all come from the level data.
        Neighbor.GetComponent<WayPointMovement>().Init(currentLevelObject.levelWayPoints, currentLevelObject.NeighborWaitBefore1stMove,currentLevelObject.LoopMovement);

        Player.transform.position = currentLevelObject.PlayerStartPosition.position;
		Player.transform.rotation = currentLevelObject.PlayerStartPosition.rotation;

        // Ghost levels get a speed and a player distance from the level data. Any other level
        // calls disableGhost.
        if (currentLevelObject.isGhostMode)
        {
            Neighbor.GetComponent<WayPointMovement>().isGhost = true;
            Neighbor.GetComponent<NeighbourController>().EnableGhost();
            Neighbor.GetComponent<UnityEngine.NavMeshAgent>().speed = currentLevelObject.EnemySpeed;
            Neighbor.GetComponent<WayPointMovement>().maxDistanceFromPLayer = currentLevelObject.DistanceFromPlayerForRandomMovement;
        }else
            Neighbor.GetComponent<NeighbourController>().disableGhost();

        Neighbor.GetComponent<EnemyAnimationController>().ChangeAnimationController(currentLevelObject.AnimController);

		Constant.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start,"Neighbour","Episode","Mission"+Constant.CurrLevel,0);
        // This runs after the ghost speed is set, so hide-tutorial levels always end with speed 0.
        if (currentLevelObject.isHideTutorial)
            Neighbor.GetComponent<UnityEngine.NavMeshAgent>().speed = 0;

	}	
    private LevelData []getLevels()
    {
        // Episodes 1 to 3 pick their array. Any other episode falls back to levelEp1.
        switch (Constant.CurrEP)
        {
            case 1:
                return levelEp1;
            case 2:
                return levelEp2;
            case 3:
                return levelEp3;
        }
        return levelEp1;
    }


	// Update is called once per frame
	void Update () {
	
	}

}
