/*
 * Holds a weapon type and upgrade info. Each public method forwards its argument to
 * Player.Instance and then hides the in-game upgrade button.
 */
using UnityEngine;


public class Gun : MonoBehaviour
{
    public KPIFGun gunType;
    public UpgradeGunInfoType upgrageGunInfoType;

    void Start()
    {
    }
    void Update()
    {
    }

    public void OnChangeWeapon(KPIFGun gun)
    {
        Player.Instance.OnChangeGunforPlayerMove(gun);
        UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().UpgradeButton.OnHideUpgradeButton();
    }

    public void OnUpgradeWeapon(UpgradeGunInfoType gunInfo)
    {
        Player.Instance.OnUpgradeGun(gunInfo);
        UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().UpgradeButton.OnHideUpgradeButton();

    }
}
