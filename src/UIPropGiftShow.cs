/*
 * Shows the gold and diamond counts of a bought gift pack. It reads them from the static fields on
 * each enable, so they must be set before the window activates.
 */
using UnityEngine;

public class UIPropGiftShow : MonoBehaviour
{
	[SerializeField]
	private UILabel goldLabel;

	[SerializeField]
	private UILabel diamondLabel;

	public static int gold;
	public static int diamond;
	void OnEnable()
	{
		goldLabel.text = "×" + gold;
		diamondLabel.text = "×" + diamond;
	}
	void Start()
	{
	}
	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// 关闭红包界面
	/// </summary>
	public void OnClosePropGiftWindow()
	{
		gameObject.SetActive(false);
	}
}
