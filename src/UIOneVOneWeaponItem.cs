/*
 * Marks one weapon choice. A click stores its gun in MapMgr.guntype, and every frame Update shows
 * the select mark only on items whose gun equals that value, so the items behave as one
 * single-choice group.
 */
using UnityEngine;

public class UIOneVOneWeaponItem : MonoBehaviour
{
    /// <summary>
    /// 枪支种类
    /// </summary>
    [SerializeField]
    private KPIFGun gun;

    /// <summary>
    /// 选中标志
    /// </summary>
    [SerializeField]
    private GameObject selectSp;

    public void OnWeaponItemClick()
    {
        selectSp.gameObject.SetActive(true);
        MapMgr.Instance.guntype = gun;
    }


    void Start()
    {
        selectSp.gameObject.SetActive(false);
    }
    void OnEnable()
    {
        selectSp.gameObject.SetActive(false);
    }
    void Update()
    {
        if (gun == MapMgr.Instance.guntype)
        {
            selectSp.gameObject.SetActive(true);
        }
        else
        {
            selectSp.gameObject.SetActive(false);
        }
    }
}
