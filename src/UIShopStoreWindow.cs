/*
 * Handles store purchases. Each buy button passes a product code and a ShopItemEnum to
 * PayControl.Pay. On a successful callback it finds the first UIShopItem with that enum, credits
 * its gold and diamonds by constructing a PricingPoint, copies the amounts into the display
 * window's static fields and opens that window. The new-player pack, code "1", sells only once,
 * guarded by a PlayerPrefs flag written after payment.
 */
using UnityEngine;


public class PricingPoint
{
	public int gold;
	public int diamond;
	/// <summary>
	/// Constructing a PricingPoint adds its gold and diamonds to the player's balances.
	/// </summary>
	public PricingPoint(int gold, int diamond)
	{
		this.gold = gold;
		this.diamond = diamond;
		GoldMgr.Instance.AddCoins(gold);
		JewelMgr.Instance.AddJewel(diamond);
	}
    
	/// <summary>
	/// These write-only setters change the stored amounts without crediting anything.
	/// </summary>
	public int Gold
	{
		set
		{
			gold = value;
		}
	}
	public int Ddiamond
	{
		set
		{
			diamond = value;
		}
	}
}
public class UIShopStoreWindow : MonoBehaviour
{
	public GameObject hintTitlePrefabs;
	public UIShopItem[] shopItem;
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}

	/// <summary>
	/// 关闭商店界面
	/// </summary>
	public void OnExitShopStoreWindow()
	{
		gameObject.SetActive(false);
	}

    //新手礼包
	public void OnNewPlayerGift()
	{
		// The flag is written only after a successful code "1" payment, so later presses return
		// before paying.
		if(PlayerPrefs.GetString("KeyNewPlayerGift") == "KeyNewPlayerGift")
		{
			return;
		}
		GetPayGiftFunc("1", ShopItemEnum.NewPlayerGift);
	}

    //超值礼包
	public void OnProfusionGift()
	{
		GetPayGiftFunc("2", ShopItemEnum.ProfusionGift);

	}

    //复活礼包
	public void OnReseriveGift()
	{
	}

	/// <summary>
	/// 买金币包
	/// </summary>
	public void OnBuyGold()
	{
		GetPayFunc("4", ShopItemEnum.BuyGold);
	}

	/// <summary>
	/// 买钻石包1
	/// </summary>
	public void OnBuyDiamond_1()
	{
		GetPayFunc("5", ShopItemEnum.BuyDiamond1);
	}

	/// <summary>
	/// 买钻石包2
	/// </summary>
	public void OnBuyDiamond_2()
	{
		GetPayFunc("6", ShopItemEnum.BuyDiamond2);
	}

	/// <summary>
	/// 买钻石包3
	/// </summary>
	public void OnBuyDiamond_3()
	{
		GetPayFunc("7", ShopItemEnum.BuyDiamond3);
	}

	/// <summary>
	/// 买钻石包4
	/// </summary>
	public void OnBuyDiamond_4()
	{
		GetPayFunc("8", ShopItemEnum.BuyDiamond4);
	}

	public void OnSaveMePageBtn()
	{
		// Revive codes 1 to 4 pick diamond packs 1 to 4, matching the hint texts on the death
		// screen. Any other code buys pack 1.
		int currCode = PayControl.Instance.GetReviveCodeControl();
		if(currCode >= 1 && currCode <= 4)
		{
			switch(currCode)
			{
				case 1:
					OnBuyDiamond_1();
					break;
				case 2:
					OnBuyDiamond_2();
					break;
				case 3:
					OnBuyDiamond_3();
					break;
				case 4:
					OnBuyDiamond_4();
					break;
				default:
					break;
			}
		}
		else
		{
			OnBuyDiamond_1();
		}
	}
	#region 【私有方法】

	private void GetPayGiftFunc(string s, ShopItemEnum shopItemEnu)
	{
		PayControl.Instance.Pay(s, delegate (bool isPay)
		{
			if(isPay)
			{
				int count = 0;
				// count stops at the first item whose enum matches and indexes the gold and
				// diamond amounts read below.
				for(; count < shopItem.Length; count++)
				{
					if(shopItem[count].shopItemEnum == shopItemEnu)
					{
						break;
					}
				}
				Debug.LogError("付费成功..................id = " + count);
				PropGiftShow(shopItem[count].gold, shopItem[count].diamond, WindowID.PropGift);
				if(s == "1")
				{
					// The hint title is parented to this window and reset to zero position and
					// unit scale, so it appears centred at normal size.
					GameObject hintTitle = Instantiate(hintTitlePrefabs) as GameObject;

					hintTitle.transform.parent = transform;
					hintTitle.transform.localPosition = Vector3.zero;
					hintTitle.transform.localScale = Vector3.one;
					PlayerPrefs.SetString("KeyNewPlayerGift", "KeyNewPlayerGift");
				}
			}
			else
			{
				Debug.LogError("没有支付..........................");
			}
		});

	}

	private void GetPayFunc(string s, ShopItemEnum shopItemEnu)
	{
		PayControl.Instance.Pay(s, delegate (bool isPay)
		{
			if(isPay)
			{
				int count = 0;
				for(; count < shopItem.Length; count++)
				{
					if(shopItem[count].shopItemEnum == shopItemEnu)
					{
						break;
					}
				}
				Debug.LogError("付费成功..................id = " + count);
				BuyGoldOrDiamondShow(shopItem[count].gold, shopItem[count].diamond, WindowID.BuyGoldOrDiamond);
			}
			else
			{
				Debug.LogError("没有支付..........................");
			}

		});
	}

	/// <summary>
	/// 购买金币或者钻石成功的界面显示
	/// </summary>
	/// <param name="gold">Gold.</param>
	/// <param name="diamond">Diamond.</param>
	private void BuyGoldOrDiamondShow(int gold, int diamond, WindowID id)
	{
		// Creating the PricingPoint is what credits the balances; the static fields only feed the
		// window opened next.
		PricingPoint pp = new PricingPoint(gold, diamond);
		UIBuyGoldOrDiamond.gold = gold;
		UIBuyGoldOrDiamond.diamond = diamond;
		UIWindowMount.ChangeWindowCopy(id, null);
	}

	/// <summary>
	/// 购买道具礼包成功的界面显示
	/// </summary>
	/// <param name="gold">Gold.</param>
	/// <param name="diamond">Diamond.</param>
	private void PropGiftShow(int gold, int diamond, WindowID id)
	{
		PricingPoint pp = new PricingPoint(gold, diamond);
		// UIPropGiftShow reads these statics in OnEnable, so they are assigned before
		// ChangeWindowCopy opens it.
		UIPropGiftShow.gold = gold;
		UIPropGiftShow.diamond = diamond;
		UIWindowMount.ChangeWindowCopy(id, null);
	}

	#endregion
}
