using UnityEngine;

/// <summary>
/// Inspector data for one shop entry. Purchases look items up by shopItemEnum and read their gold
/// and diamond amounts.
/// </summary>
public class UIShopItem : MonoBehaviour
{
	public int gold;
	public int diamond;
	public ShopItemEnum shopItemEnum;

	// Use this for initialization
	void Start()
	{
	
	}

	// Update is called once per frame
	void Update()
	{
	
	}
}
