/*
 * Runs the tutorial on map index 4 as a linear chain of TrainType steps. SetTrainStep stores the
 * new step and does its entry work once: it shows trainWindow guides, activates the step's objects
 * and toggles the arrow. Update polls the current step each frame, points the jiantou line from
 * the player to the current goal and calls SetTrainStep for the next step once the goal is met.
 * Collection steps shrink their serialized lists as items go inactive, so an empty list marks
 * completion. Start hides the objects of every later step before the chain begins at Move1.
 */
using UnityEngine;
using System.Collections.Generic;
public class TrainMgr : MonoBehaviour
{
    private static TrainMgr _instance;
    /// <summary>
    /// Returns the scene instance, searching for one if Awake has not yet set it. If none exists,
    /// it creates a bare TrainMgr whose serialized references are all unset.
    /// </summary>
    public static TrainMgr Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = FindObjectOfType<TrainMgr>();
                if (null == _instance)
                    _instance = new GameObject("TrainMgr").AddComponent<TrainMgr>();
            }
            return _instance;
        }
    }
    [SerializeField]private MapLine jiantou;
    [SerializeField]private Transform move1;
    [SerializeField]private Transform move2;
    [SerializeField]private Transform move3;
    [SerializeField]private GameObject arrow;
    [SerializeField]private Transform shoot1;
    [SerializeField]private Transform shoot2;
    /// <summary>
    /// The bulletList, bloodList, aiList, energyList and awardList fields are used up in play.
    /// Their steps remove entries as objects go inactive, so each list is empty once the tutorial
    /// has passed its step.
    /// </summary>
    [SerializeField]private List<GameObject> bulletList;
    [SerializeField]private GameObject ai1;
    [SerializeField]private List<GameObject> bloodList;
    [SerializeField]private List<GameObject> aiList;
    [SerializeField]private Transform leaveAway;
    [SerializeField]private List<GameObject> energyList;
    [SerializeField]private List<GameObject> awardList;
    private TrainType trainStep;
    /// <summary>
    /// Holds the player's distance to leaveAway at the moment that step begins, used as the
    /// baseline for hiding its guide.
    /// </summary>
    private float leaveawayDis;
    void Awake()
    {
        // Awake claims the static slot, so Instance returns this object without a search.
        _instance = this;
    }
    void Start()
    {
        // Only on map index 4 does Start set anything up, and only then does it call SetTrainStep.
        if(MapMgr.Instance.index==4)
        {
            // The bullet UI panel is reached as the grandparent of the first BulletList entry, and
            // it stays hidden until EatBullet shows it again.
            UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().BulletList[0].transform.parent.parent.gameObject.SetActive(false);
            UIManager.Instance.trainWindow.gameObject.SetActive(true);
            UIManager.Instance.trainWindow.OnShowHandGuide();
            // Move1 is entered before the hiding below. Its entry only hides the upgrade button,
            // and move1 stays active as the first goal.
            SetTrainStep(TrainType.Move1);
            move2.gameObject.SetActive(false);
            move3.gameObject.SetActive(false);
            shoot1.gameObject.SetActive(false);
            shoot2.gameObject.SetActive(false);
            foreach(GameObject bullet in bulletList)
            {
                bullet.gameObject.SetActive(false);
            }
            ai1.gameObject.SetActive(false);
            foreach(GameObject blood in bloodList)
            {
                blood.gameObject.SetActive(false);
            }
            foreach(GameObject ai in aiList)
            {
                ai.gameObject.SetActive(false);
            }
            leaveAway.gameObject.SetActive(false);
            foreach(GameObject energy in energyList)
            {
                energy.gameObject.SetActive(false);
            }
            foreach(GameObject award in awardList)
            {
                award.gameObject.SetActive(false);
            }
        }
    }
	void Update () {
		// Each case redraws the guide line and checks its goal every frame. BulletUI, Accelerate
		// and Lvup draw no line and only wait on a condition.
		switch (trainStep)
        {
            case TrainType.None:
                break;
            case TrainType.Move1:
                jiantou.SetLine(Player.Instance.transform.position, move1.position);
                // Getting within 1 unit of a marker advances to the next step. The same threshold
                // is used for Move2, Move3 and the end of LeaveAway.
                if(Vector3.Distance(Player.Instance.transform.position,move1.position)<=1f)
                {
                    SetTrainStep(TrainType.Move2);
                }
                break;
            case TrainType.Move2:
                jiantou.SetLine(Player.Instance.transform.position, move2.position);
                if(Vector3.Distance(Player.Instance.transform.position,move2.position)<=1f)
                {
                    SetTrainStep(TrainType.Move3);
                }
                break;
            case TrainType.Move3:
                jiantou.SetLine(Player.Instance.transform.position, move3.position);
                if(Vector3.Distance(Player.Instance.transform.position,move3.position)<=1f)
                {
                    SetTrainStep(TrainType.Shoot1);
                }
                break;
            case TrainType.Shoot1:
                jiantou.SetLine(Player.Instance.transform.position, shoot1.position);
                // The shoot steps end once the target is inactive in the hierarchy, which also
                // holds when one of its parents is deactivated.
                if(!shoot1.gameObject.activeInHierarchy)
                {
                    SetTrainStep(TrainType.Shoot2);
                }
                break;
            case TrainType.Shoot2:
                jiantou.SetLine(Player.Instance.transform.position, shoot2.position);
                if(!shoot2.gameObject.activeInHierarchy)
                {
                    SetTrainStep(TrainType.BulletUI);
                }
                break;
            case TrainType.BulletUI:
                // BulletUI waits for the trainWindow's BulletUIGuide to become inactive.
                if(!UIManager.Instance.trainWindow.BulletUIGuide.activeInHierarchy)
                {
                    SetTrainStep(TrainType.EatBullet);
                }
                break;
            case TrainType.EatBullet:
                // At most one inactive entry is removed per frame, and the loop breaks at once
                // because Remove shifts later indices. Three pickups collected in one frame leave
                // the list over three frames.
                for(int i=0;i<bulletList.Count;i++)
				{
					if(!bulletList[i].activeInHierarchy)
					{
						bulletList.Remove(bulletList[i]);
                        break;
					}
				}
                if(bulletList.Count<=0)
                {
                    SetTrainStep(TrainType.AI);
					// The return skips SetLine, which would otherwise index an empty list.
					return;
                }
				// The line points at the first remaining entry, whatever its distance.
				jiantou.SetLine(Player.Instance.transform.position,bulletList[0].transform.position);
                break;
            case TrainType.AI:
                jiantou.SetLine(Player.Instance.transform.position, ai1.transform.position);
                // The AI step ends once player HP is 70 or below, for example from 100 after 30
                // damage.
                if(Player.Instance.HP_Cur <= 70)
                {
                    SetTrainStep(TrainType.Blood);
                }
                break;
            case TrainType.Blood:
                for(int i=0;i<bloodList.Count;i++)
				{
					if(!bloodList[i].activeInHierarchy)
					{
						bloodList.Remove(bloodList[i]);
                        break;
					}
				}
                if(bloodList.Count<=0)
                {
                    SetTrainStep(TrainType.AI3);
					return;
                }
				jiantou.SetLine(Player.Instance.transform.position,bloodList[0].transform.position);
                break;
            case TrainType.AI3:
                for(int i=0;i<aiList.Count;i++)
				{
					if(!aiList[i].activeInHierarchy)
					{
						aiList.Remove(aiList[i]);
                        break;
					}
				}
                // AI3 ends when every AI in aiList is inactive or when player HP is 50 or less. In
                // the HP case there is no return, so the line is still drawn to aiList[0] that
                // frame, and Accelerate's entry then hides the AIs that remain.
                if(aiList.Count<=0)
                {
                    SetTrainStep(TrainType.Accelerate);
					return;
                }
                if(Player.Instance.HP_Cur <= 50)
                {
                    SetTrainStep(TrainType.Accelerate);
                }
				jiantou.SetLine(Player.Instance.transform.position,aiList[0].transform.position);
                break;
            case TrainType.Accelerate:
                // Advances as soon as AccelNum_Cur falls below AccelNum_Max, that is, once at
                // least one acceleration has been used.
                if(Player.Instance.AccelNum_Cur < Player.Instance.AccelNum_Max)
                {
                    SetTrainStep(TrainType.LeaveAway);
                }
                break;
            case TrainType.LeaveAway:
                jiantou.SetLine(Player.Instance.transform.position, leaveAway.position);
                // The guide hides once the player is more than 1 unit closer than at the step's
                // start. Starting 10 away, it hides under 9, and the step ends at 1 or less.
                // OnHideGuide is called on every frame within that range.
                if(Vector3.Distance(Player.Instance.transform.position,leaveAway.position)<leaveawayDis-1f)
                {
                    UIManager.Instance.trainWindow.OnHideGuide(trainStep);
                }
                if(Vector3.Distance(Player.Instance.transform.position,leaveAway.position)<=1f)
                {
                    SetTrainStep(TrainType.Energy);
                }
                break;
            case TrainType.Energy:
                for(int i=0;i<energyList.Count;i++)
				{
					if(!energyList[i].activeInHierarchy)
					{
						energyList.Remove(energyList[i]);
                        break;
					}
				}
                if(energyList.Count<=0)
                {
                    // SetTrainStep runs before AddExp, so the Lvup guide is already showing when
                    // the 50 experience is granted.
                    SetTrainStep(TrainType.Lvup);
                    Player.Instance.AddExp(50);
					return;
                }
				jiantou.SetLine(Player.Instance.transform.position,energyList[0].transform.position);
                break;
            case TrainType.Lvup: 
                // Lvup waits until Player.Citie is true.
                if(Player.Instance.Citie)
                {
                    SetTrainStep(TrainType.Award);
                }
                break;
            case TrainType.Award:
                for(int i=0;i<awardList.Count;i++)
				{
					if(!awardList[i].activeInHierarchy)
					{
						awardList.Remove(awardList[i]);
                        break;
					}
				}
                // Once every award is collected, the tutorial moves to Finish.
                if(awardList.Count<=0)
                {
                    SetTrainStep(TrainType.Finish);
					return;
                }
				jiantou.SetLine(Player.Instance.transform.position,awardList[0].transform.position);
                break;
            case TrainType.Finish:
                break;
        }
	}
    public void SetTrainStep(TrainType step)
    {
        // trainStep is stored before the switch so the guide calls below receive the new step, and
        // Update acts on it from the next frame.
        trainStep = step;
        switch (trainStep)
        {
            case TrainType.None:
                break;
            case TrainType.Move1:
                // Move1's entry only hides the upgrade button, since Start has already set up the
                // markers.
                UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().UpgradeButton.OnHideUpgradeButton();
                break;
            case TrainType.Move2:
                UIManager.Instance.trainWindow.OnShowMoveGuide();
                move1.gameObject.SetActive(false);
                move2.gameObject.SetActive(true);
                break;
            case TrainType.Move3:
                UIManager.Instance.trainWindow.OnShowMoveGuide();
                move2.gameObject.SetActive(false);
                move3.gameObject.SetActive(true);
                break;
            case TrainType.Shoot1:
                UIManager.Instance.trainWindow.OnShowShootGuide();
                move3.gameObject.SetActive(false);
                shoot1.gameObject.SetActive(true);
                break;
            case TrainType.Shoot2:
                UIManager.Instance.trainWindow.OnShowShootGuide();
                shoot2.gameObject.SetActive(true);
                break;
            case TrainType.BulletUI:
                arrow.gameObject.SetActive(false);
                // The arrow and shoot2 are hidden while the bullet UI guide is shown.
                shoot2.gameObject.SetActive(false);
                UIManager.Instance.trainWindow.OnShowBulletGuide();
                break;
            case TrainType.EatBullet:
                arrow.gameObject.SetActive(true);
                // Shows the bullet UI panel hidden in Start again and activates every bullet
                // pickup at once.
                UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().BulletList[0].transform.parent.parent.gameObject.SetActive(true);
                foreach (GameObject bullet in bulletList)
                {
                    bullet.gameObject.SetActive(true);
                }
                break;
            case TrainType.AI:
                arrow.gameObject.SetActive(true);
                ai1.gameObject.SetActive(true);
                break;
            case TrainType.Blood:
                ai1.gameObject.SetActive(false);
                arrow.gameObject.SetActive(true);
                UIManager.Instance.trainWindow.OnShowGuide(trainStep);
                // The TweenScale on the player's HP bar restarts from its beginning as the health
                // pickups appear.
                Player.Instance.HpBarUGUI.gameObject.GetComponent<TweenScale>().enabled = true;
                Player.Instance.HpBarUGUI.gameObject.GetComponent<TweenScale>().ResetToBeginning();
                Player.Instance.HpBarUGUI.gameObject.GetComponent<TweenScale>().PlayForward();
                foreach (GameObject blood in bloodList)
                {
                    blood.gameObject.SetActive(true);
                }
                break;
            case TrainType.AI3:
                UIManager.Instance.trainWindow.OnHideGuide(trainStep);
                arrow.gameObject.SetActive(true);
                foreach (GameObject ai in aiList)
                {
                    ai.gameObject.SetActive(true);
                }
                break;
            case TrainType.Accelerate:
                // Any AI still active, as when AI3 ended on low HP, is hidden on entering
                // Accelerate.
                foreach (GameObject ai in aiList)
                {
                    ai.gameObject.SetActive(false);
                }
                UIManager.Instance.trainWindow.OnShowGuide(trainStep);
                arrow.gameObject.SetActive(false);
                break;
            case TrainType.LeaveAway:
                leaveAway.gameObject.SetActive(true);
                arrow.gameObject.SetActive(true);
                UIManager.Instance.trainWindow.OnShowGuide(trainStep);
                // The baseline distance is taken once on entry and then read every frame in the
                // LeaveAway case.
                leaveawayDis = Vector3.Distance(Player.Instance.transform.position, leaveAway.position);
                break;
            case TrainType.Energy:
                leaveAway.gameObject.SetActive(false);
                // Energy calls OnHideGuide and then OnShowGuide with the same step.
                UIManager.Instance.trainWindow.OnHideGuide(trainStep);
                UIManager.Instance.trainWindow.OnShowGuide(trainStep);
                arrow.gameObject.SetActive(true);
                foreach (GameObject energy in energyList)
                {
                    energy.gameObject.SetActive(true);
                }
                break;
            case TrainType.Lvup:
                arrow.gameObject.SetActive(false);
                UIManager.Instance.trainWindow.OnShowGuide(trainStep);
                break;
            case TrainType.Award:
                arrow.gameObject.SetActive(true);
                UIManager.Instance.trainWindow.OnShowGuide(trainStep);
                foreach (GameObject award in awardList)
                {
                    award.gameObject.SetActive(true);
                }
                break;
             case TrainType.Finish:
                arrow.gameObject.SetActive(false);
                // Finish turns off the arrow and the player's HP bar, and Update does nothing
                // further at this step.
                Player.Instance.HpBarUGUI.gameObject.SetActive(false);
                UIManager.Instance.trainWindow.OnShowGuide(trainStep);
                break;
        }
    }
    /// <summary>
    /// Returns the step last stored by SetTrainStep.
    /// </summary>
    public TrainType GetTrainStep()
    {
        return trainStep;
    }
}
