/*
 * Fills three NGUI grids as spinning reels and slides them in with a tween. Each reel gets nine
 * random filler prefabs plus a tenth final item, loaded from Resources by the list entry's name.
 * In 1v1 scenes all three reels hold upgrades; otherwise the outer reels hold upgrades and the
 * middle reel holds a weapon change. Final upgrades come from JudgeRecycle, which skips upgrades
 * the player already owns. filledReels, firstFinalIndex and secondFinalIndex carry state between
 * the per-reel calls so that the final items differ.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIUpgradeButton : MonoBehaviour
{
    public UIGrid grid1;
    public UIGrid grid2;
    public UIGrid grid3;

    public List<GameObject> ChangeWeapon;
    public List<GameObject> Upgrade;
    public TweenPosition tweenPos;
    GameObject go1, go2, go3;

    public List<ScrollViewAutoRun> autorun;
    /// <summary>
    /// Counts reels filled since the last reset. CreateItem and CreateItem3 share it, and each of
    /// them reads and resets it.
    /// </summary>
    private int filledReels;
    private int firstFinalIndex;
    private int secondFinalIndex;
    /// <summary>
    /// Result of the current draw in JudgeRecycle: true means the drawn upgrade is already owned
    /// and must be drawn again.
    /// </summary>
    private bool IsShouldRecycle;
    public UIInGamePage uiInGamePage;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnShowUpgradeButton()
    {
        // Clears the previous reels and plays the tween in reverse before playing it forward, so a
        // repeated call starts from a fresh set.
        OnHideUpgradeButton();
        tweenPos.PlayForward();
        OnInitUpgradeButton();
        foreach (var scroll in autorun)
        {
            // Each autorun is rewound: its timers are zeroed, its scroll position is reset to 0, 0
            // and its speed is set to 2, so the spin starts over.
            scroll.timer = 0;
            scroll.timer_all = 0;
            scroll.CanScrollView = true;
            if (scroll.uiscrollview)
            {
                scroll.uiscrollview.SetDragAmount(0, 0, false);
            }
            scroll.speed = 2;
        }
    }

    public void OnHideUpgradeButton()
    {
        // Destroy is deferred to the end of the frame, so childCount and GetChild(i) stay stable
        // while this loop runs.
        for (int i = 0; i < grid1.transform.childCount; i++)
        {
            Destroy(grid1.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < grid2.transform.childCount; i++)
        {
            Destroy(grid2.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < grid3.transform.childCount; i++)
        {
            Destroy(grid3.transform.GetChild(i).gameObject);
        }
        tweenPos.PlayReverse();
    }

    public void OnInitUpgradeButton()
    {
        if (UIManager.Instance.sceneType == SceneIDType.OneVOne)
        {
            CreateItem3(grid1);
            CreateItem3(grid2);
            CreateItem3(grid3);
        }
        else
        {
            // The call order matters: grid1 and grid3 both use CreateItem, so filledReels reaches
            // 2 on grid3 and that reel's final upgrade is redrawn until it differs from grid1's.
            CreateItem(grid1);
            CreateItem2(grid2);
            CreateItem(grid3);
        }
    }

    IEnumerator HideOnDelay()
    {
        yield return new WaitForSeconds(5);
        OnHideUpgradeButton();
    }

    void CreateItem(UIGrid parent)
    {
        for (int i = 0; i < 9; i++)
        {
            
            // Fillers are drawn without JudgeRecycle, so they may repeat or show owned upgrades;
            // only the final item is filtered.
            int index = Random.Range(0, Upgrade.Count);

            NGUITools.AddChild(parent.gameObject, (GameObject)Resources.Load("Prefabs/UI/Upgrade/" + Upgrade[index].name));
            parent.repositionNow = true;
        }
        int r = JudgeRecycle();
        filledReels += 1;
        if (filledReels >= 2)//如果已经有两个道具，那么重新随机
        {
            filledReels = 0;
            while (r == firstFinalIndex)
            {
                r = JudgeRecycle();
            }

        }
        // firstFinalIndex keeps the drawn index even in training mode, where the displayed item is
        // then replaced.
        firstFinalIndex = r;
        if (MapMgr.Instance.index == 4){
            r = 12;
        }
        NGUITools.AddChild(parent.gameObject, (GameObject)Resources.Load("Prefabs/UI/Upgrade/" + Upgrade[r].name));
        parent.repositionNow = true;
    }
    void CreateItem2(UIGrid parent)
    {
        for (int i = 0; i < 9; i++)
        {
            int index = Random.Range(0, ChangeWeapon.Count);
            NGUITools.AddChild(parent.gameObject, (GameObject)Resources.Load("Prefabs/UI/ChangeWeapon/" + ChangeWeapon[index].name));
            parent.repositionNow = true;
        }
        GameObject target;
        // Redraws until the weapon prefab's gun type differs from the one the player holds, so the
        // final item always changes the weapon.
        do{
            int index = Random.Range(0, ChangeWeapon.Count);
            target = (Resources.Load("Prefabs/UI/ChangeWeapon/" + ChangeWeapon[index].name)) as GameObject;
        }while(target.GetComponent<Gun>().gunType == Player.Instance.Gun);

        NGUITools.AddChild(parent.gameObject, target);
        parent.repositionNow = true;
    }

    void CreateItem3(UIGrid parent)
    {
        for (int i = 0; i < 9; i++)
        {
            int index = Random.Range(0, Upgrade.Count);
            NGUITools.AddChild(parent.gameObject, (GameObject)Resources.Load("Prefabs/UI/Upgrade/" + Upgrade[index].name));
            parent.repositionNow = true;
        }

        // In 1v1 the three reels are filled in sequence, and filledReels counts 1, 2, 3 to keep
        // their final items distinct.
        int index1 = JudgeRecycle();
        filledReels += 1;

        if (filledReels == 1)
        {
            firstFinalIndex = index1;
        }

        if (filledReels == 2)
        {
            while (index1 == firstFinalIndex)
            {
                index1 = JudgeRecycle();
            }
            secondFinalIndex = index1;
        }

        // On the third reel the counter returns to 0, so the next OnInitUpgradeButton starts again
        // at reel one.
        if (filledReels == 3)
        {
            filledReels = 0;
            while (index1 == firstFinalIndex || index1 == secondFinalIndex)
            {
                index1 = JudgeRecycle();
            }
        }

        NGUITools.AddChild(parent.gameObject, (GameObject)Resources.Load("Prefabs/UI/Upgrade/" + Upgrade[index1].name));
        parent.repositionNow = true;
    }


    /// <summary>
    /// Draws random upgrade indices until one is not already owned, checking the matching Player
    /// flag for indices 2, 4, 5 and 9 through 15. Any other index, such as 0, 1, 3, 6, 7 or 8, is
    /// accepted at once. For example, if IsShield is set, drawing 4 is rejected and another draw
    /// follows.
    /// </summary>
    int JudgeRecycle()
    {
        int index = 0;
        do
        {
            index = Random.Range(0, Upgrade.Count);
            switch (index)
            {
                case 2:
                    if (Player.Instance.Xuanzhuandunpai)
                    {
                        IsShouldRecycle = true;
                    }
                    else
                    {
                        IsShouldRecycle = false;
                    }
                    break;
                case 4:
                    if (Player.Instance.IsShield)
                    {
                        IsShouldRecycle = true;
                    }
                    else
                    {
                        IsShouldRecycle = false;
                    }
                    break;
                case 10:
                    if (Player.Instance.Biandabocai)
                    {
                        IsShouldRecycle = true;
                    }
                    else
                    {
                        IsShouldRecycle = false;
                    }
                    break;
                case 11:
                    if (Player.Instance.Chuangqiangshu)
                    {
                        IsShouldRecycle = true;
                    }
                    else
                    {
                        IsShouldRecycle = false;
                    }
                    break;

                case 12:
                    if (Player.Instance.Citie)
                    {
                        IsShouldRecycle = true;
                    }
                    else
                    {
                        IsShouldRecycle = false;
                    }
                    break;
                case 13:
                    if (Player.Instance.Xiaogenban)
                    {
                        IsShouldRecycle = true;
                    }
                    else
                    {
                        IsShouldRecycle = false;
                    }
                    break;
                case 14:
                    if (Player.Instance.Xixuedafa)
                    {
                        IsShouldRecycle = true;
                    }
                    else
                    {
                        IsShouldRecycle = false;
                    }
                    break;
                case 5:
                    if (Player.Instance.Xuanzhuanfibiao)
                    {
                        IsShouldRecycle = true;
                    }
                    else
                    {
                        IsShouldRecycle = false;
                    }
                    break;
                case 9:
                    if (Player.Instance.Jifenzengjia)
                    {
                        IsShouldRecycle = true;
                    }
                    else
                    {
                        IsShouldRecycle = false;
                    }
                    break;
                case 15:
                    if (Player.Instance.IsThroughWall)
                    {
                        IsShouldRecycle = true;
                    }
                    else
                    {
                        IsShouldRecycle = false;
                    }
                    break;
                default:
                    IsShouldRecycle = false;
                    break;
            }
        } while (IsShouldRecycle);

        return index;
    }
}
