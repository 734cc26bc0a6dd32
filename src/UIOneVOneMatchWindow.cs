/*
 * Drives the 1v1 matchmaking screen. Each time it is enabled, it resets the seconds counter, shows
 * the reward for MapMgr's match type and clones the player's character model holding
 * MapMgr.guntype. A coroutine then waits matchTime seconds and calls Match, which picks a random
 * opponent name, icon, model and gun, stores them on MapMgr and shows the opponent model. Update
 * counts whole seconds for the label, and cancelling works only while that count is at most 2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIOneVOneMatchWindow : MonoBehaviour
{

    [SerializeField]
    private UILabel miao;
    [SerializeField]
    private UISprite aiicon;
    [SerializeField]
    private UISprite fangdajing;
    [SerializeField]
    private UILabel name;
    [SerializeField]
    private UILabel playername;
    [SerializeField]
    private UISprite playerHead;

    [SerializeField]
    private UISprite aidi;
    /// <summary>
    /// Seconds since the last whole-second tick; it is reset to 0 rather than reduced by 1, so a
    /// tick at 1.03 s drops the 0.03 and the count runs slightly slow.
    /// </summary>
    float timer = 0;
    int matchTimer = 0;

    public Transform playerPos;
    public Transform aipos;
    GameObject playermodel;
    GameObject aimodel;
    float matchTime = 3;
    [SerializeField]
    private UILabel reward;
    [SerializeField]
    private UISprite rewardIcon;


    [SerializeField]
    private GameObject hintMatchingPrefabs;
    /// <summary>
    /// Keeps counting after Match hides the label, so the text still changes while hidden.
    /// </summary>
    void Update()
    {
        timer = timer + Time.deltaTime;
        if (timer >= 1)
        {
            matchTimer = matchTimer + 1;
            timer = 0;
        }
        miao.text = "(" + matchTimer + "秒）";
    }

    /// <summary>
    /// Runs on every open. The count starts again from 0, and the label and the magnifier that an
    /// earlier match hid are shown again.
    /// </summary>
    void OnEnable()
    {

        timer = 0;
        matchTimer = 0;
        miao.gameObject.SetActive(true);
        fangdajing.gameObject.SetActive(true);
        hintMatchingPrefabs.SetActive(false);
        // None and unknown types leave the reward icon and text as the previous opening set them.
        switch (MapMgr.Instance.onevonetype)
        {
            case OneVOneType.None:
                break;
            case OneVOneType.PrimaryGold:
                rewardIcon.spriteName = "jinbi1";
                reward.text = "+" + 75.ToString();
                break;
            case OneVOneType.AdvanceGold:
                rewardIcon.spriteName = "jinbi1";
                reward.text = "+" + 300.ToString();
                break;
            case OneVOneType.PrimaryJewel:
                rewardIcon.spriteName = "zuanshi1";
                reward.text = "+" + 15.ToString();
                break;
            case OneVOneType.AdvanceJewel:
                rewardIcon.spriteName = "zuanshi1";
                reward.text = "+" + 75.ToString();
                break;
            default:
                break;
        }

        playername.text = UserInfo.AvatarName;
        playerHead.spriteName = UserInfo.AvatarHead;

        aidi.gameObject.SetActive(false);
        // The model from the previous opening is destroyed before a new one is cloned.
        if (playermodel)
        {
            GameObject.Destroy(playermodel);
        }
        // MatchModel turns the role id into an index into UiModelList; the weapon comes from
        // MapMgr.guntype, which the weapon select items write.
        playermodel = GameObject.Instantiate(UIModelMgr.Instance.UiModelList[MatchModel(UserInfo.GetCurRoleId())]);
        playermodel.GetComponent<UIModel>().OnChangeGun(MapMgr.Instance.guntype);

        playermodel.transform.parent = playerPos;
        playermodel.transform.localPosition = Vector3.zero;
        playermodel.transform.localEulerAngles = Vector3.zero;
        playermodel.transform.localScale = Vector3.one;

        // Started by name; deactivating the window stops the coroutine, so a cancelled search
        // never reaches Match.
        StartCoroutine("daojishi", matchTime);
    }

    /// <summary>
    /// With matchTime 3, Match runs at about the third counted second, so a click once the count
    /// has reached 3 does nothing.
    /// </summary>
    public void OnCancleBtnClick()
    {
        if (matchTimer <= 2)
        {
            this.gameObject.SetActive(false);
            matchTimer = 0;
        }
    }

    IEnumerator daojishi(float time)
    {
        yield return new WaitForSeconds(time);

        Match();

        // The hint object hidden in OnEnable is shown once the opponent is in place.
        hintMatchingPrefabs.SetActive(true);
    }


    /// <summary>
    /// Replaces any opponent model left from an earlier match and writes the opponent's id, name,
    /// icon, model index and gun to MapMgr for later use.
    /// </summary>
    private void Match()
    {
        if (aimodel)
        {
            GameObject.Destroy(aimodel);
        }
        miao.gameObject.SetActive(false);
        fangdajing.gameObject.SetActive(false);
        aidi.gameObject.SetActive(true);
        MapMgr.Instance.OneAIId = 1;
        MapMgr.Instance.OneAIName = UserInfo.RandomAvatarName();
        name.text = MapMgr.Instance.OneAIName;
        // Integer Random.Range excludes the upper bound: the icon is 0 to 9 and the model 0 to 10,
        // so UiModelList needs at least 11 entries.
        MapMgr.Instance.oneaiicon = Random.Range(0, 10);
        aiicon.spriteName = "RoleIcon_" + MapMgr.Instance.oneaiicon.ToString();
        MapMgr.Instance.oneaimodel = Random.Range(0, 11);
        aimodel = GameObject.Instantiate(UIModelMgr.Instance.UiModelList[MapMgr.Instance.oneaimodel]);
        MapMgr.Instance.oneAIGun = aiGun(MapMgr.Instance.guntype);
        aimodel.GetComponent<UIModel>().OnChangeGun(MapMgr.Instance.oneAIGun);

        aimodel.transform.parent = aipos;
        aimodel.transform.localPosition = Vector3.zero;
        aimodel.transform.localEulerAngles = Vector3.zero;
        aimodel.transform.localScale = Vector3.one;
    }

    private void CreateHintMatchingWindow()
    {
        GameObject cpe = GameObject.Instantiate(hintMatchingPrefabs);
        cpe.transform.parent = this.transform;
        cpe.transform.localScale = Vector3.one;
        cpe.transform.localPosition = Vector3.zero;
    }

    public void OnEnterGame()
    {
    }

    /// <summary>
    /// After time seconds, resets MapMgr.index to 0 and changes to the loading window with the
    /// string parameter "1".
    /// </summary>
    IEnumerator EnterGame(float time)
    {
        yield return new WaitForSeconds(time);
        MapMgr.Instance.index = 0;
        UIWindowMount.ChangeWindow(WindowID.LoadingWindow, Params.Factory.Create(1.ToString()));

    }
    /// <summary>
    /// 给AI随机匹配枪械
    /// </summary>
    /// <param name="gun"></param>
    /// <returns></returns>
    private KPIFGun aiGun(KPIFGun gun)
    {
        KPIFGun aiGunType;
        // gailv 0 to 19, a 20% chance, copies the player's gun, None included. Otherwise the
        // player's gun picks a group. Bullet or Diandanqiang chooses between those two 50/50.
        // Dart, Arrow, RayGun or Jiguangqiang chooses one of those four at 25% each. Anything else
        // chooses Duqidan, Bomb, Huoyaoping or Huoqiu at 25% each. Example: a Dart player meets
        // Dart 20% + 80% × 25% = 40% of the time.
        int gailv = UnityEngine.Random.Range(0, 100);
        if (gailv < 20)
        {
            aiGunType = gun;
        }
        else
        {
            if (gun == KPIFGun.Bullet || gun == KPIFGun.Diandanqiang)
            {
                int rad = Random.Range(0, 100);
                if (rad < 50)
                {
                    aiGunType = KPIFGun.Bullet;
                }
                else
                {
                    aiGunType = KPIFGun.Diandanqiang;
                }
            }
            else if (gun == KPIFGun.Dart || gun == KPIFGun.Arrow || gun == KPIFGun.RayGun || gun == KPIFGun.Jiguangqiang)
            {
                int rad = Random.Range(0, 100);
                if (rad < 25)
                {
                    aiGunType = KPIFGun.Dart;
                }
                else if (rad < 50)
                {
                    aiGunType = KPIFGun.Arrow;
                }
                else if (rad < 75)
                {
                    aiGunType = KPIFGun.RayGun;
                }
                else
                {
                    aiGunType = KPIFGun.Jiguangqiang;
                }
            }
            else
            {
                int rad = Random.Range(0, 100);
                if (rad < 25)
                {
                    aiGunType = KPIFGun.Duqidan;
                }
                else if (rad < 50)
                {
                    aiGunType = KPIFGun.Bomb;
                }
                else if (rad < 75)
                {
                    aiGunType = KPIFGun.Huoyaoping;
                }
                else
                {
                    aiGunType = KPIFGun.Huoqiu;
                }
            }
        }
        return aiGunType;
    }


    /// <summary>
    /// Maps role ids 1 to 11 to distinct UiModelList indexes 0 to 10; any other id gets 8, the same
    /// as id 1. Example: role 4 gives index 1.
    /// </summary>
    int MatchModel(int id)
    {
        int a = 0;
        switch (id)
        {
            case 1:
                a = 8;
                break;
            case 2:
                a = 5;
                break;
            case 3:
                a = 7;
                break;
            case 4:
                a = 1;
                break;
            case 5:
                a = 6;
                break;
            case 6:
                a = 9;
                break;
            case 7:
                a = 4;
                break;
            case 8:
                a = 10;
                break;
            case 9:
                a = 2;
                break;
            case 10:
                a = 3;
                break;
            case 11:
                a = 0;
                break;
            default:
                a = 8;
                break;
        }

        return a;
    }
}
