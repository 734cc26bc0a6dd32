/*
 * Fills a purchase prompt each time it is enabled, writing the static gold and diamond amounts
 * into the "×" labels and choosing which of the two panels to show. OnCloseBuyWindow hides it.
 */
using UnityEngine;

public class UIBuyGoldOrDiamond : MonoBehaviour
{
    [SerializeField]
    private GameObject goldObj;

    [SerializeField]
    private GameObject diamondObj;

    /// <summary>
    /// Callers set these statics before enabling the window, because OnEnable reads them only at
    /// that moment.
    /// </summary>
    public static int gold;

    public static int diamond;


	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}

    void OnEnable()
    {
        var goldLabel = goldObj.transform.FindChild("goldNumber").GetComponent<UILabel>();
        var diamondLabel = diamondObj.transform.FindChild("diamondNumber").GetComponent<UILabel>();
        goldLabel.text = "×" + gold;
        diamondLabel.text = "×" + diamond;
        // A gold amount of 0 shows the diamond panel. Otherwise a diamond amount of 0 shows the
        // gold panel. When both are nonzero, both panels keep their current active state.
        if (gold == 0)
        {
            goldObj.SetActive(false);
            diamondObj.SetActive(true);
        }
        else if (diamond == 0)
        {
            goldObj.SetActive(true);
            diamondObj.SetActive(false);
        }

    }

    /// <summary>
    /// 关闭购买窗口
    /// </summary>
    public void OnCloseBuyWindow()
    {
        gameObject.SetActive(false);
    }
}
