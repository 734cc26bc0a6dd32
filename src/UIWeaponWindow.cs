/*
 * Builds the weapon introduction grid once in Start, with one UIWeaponItem per entry of the
 * configured weapon list.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWeaponWindow : MonoBehaviour
{
    public UIScrollView scrollview;
    public UIWeaponItem prefab;

    void Start()
    {
        InitWeaponIntroduceWindow();
    }

    void InitWeaponIntroduceWindow()
    {
        // The prefab is hidden so that only placed clones show.
        prefab.gameObject.SetActive(false);
        List<WeaponIntroduceItem> list = UIManager.Instance.confList.weponintro.list;
        if (list == null)
        {
            return;
        }

        
        int row = 1;
        int index = 0;

        for (int i = 0; i < list.Count; i++)
        {
           
            GameObject go = GameObject.Instantiate(prefab.gameObject);
            go.transform.parent = scrollview.transform;
            go.GetComponent<UIDragScrollView>().scrollView = scrollview;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.transform.localEulerAngles = Vector3.zero;
            go.GetComponent<UIWeaponItem>().SetParam(list[i].iconString,list[i].weaponName, list[i].weaponIntroduce);
            // Two cards per row, 480 apart from x -240, with rows 150 apart from y 150: index 3
            // moves row to 2, giving column 1, x 240 and y 0.
            if (index>row*2-1)
            {
                row ++;
            }
            go.transform.localPosition = new Vector3(-240 + 480 * (index - 2 * (row - 1)), 150 - 150 * (row - 1), 0);
            go.gameObject.SetActive(true);
            index++;
        }

    }
}
