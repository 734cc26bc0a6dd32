/*
 * Asks the player to confirm leaving the game: confirming calls PayControl.DianXinExit, and
 * cancelling hides the dialog.
 */
using UnityEngine;

public class UIExitWindow : MonoBehaviour
{
 

    void OnEnable()
    {
        
    }

    void OnDisable() 
    {
        
    }

    void Update() {

    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void OnSureBtnClick()
    {
        PayControl.Instance.DianXinExit();
        
    }

    /// <summary>
    /// 继续游戏
    /// </summary>
    public void OnCancleBtnClick()
    {
        gameObject.SetActive(false);
    }
}
