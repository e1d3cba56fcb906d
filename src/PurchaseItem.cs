/*
 * Describes the store catalogue passed to SoomlaStore.Initialize: five single-use goods bought
 * through the market, four that each raise one stat and one that raises all of them. GameShop buys
 * them with the same ID constants and applies the levels when the purchase event arrives. The
 * catalogue has no virtual currencies, currency packs or categories, so those arrays are empty.
 */
using UnityEngine;
using Soomla.Store;

public class PurchaseItem : IStoreAssets
{
	/// <summary>
	/// Each ID serves both as the item ID and as the market product ID, so it must match the
	/// product registered with the market.
	/// </summary>
	public const string ID_SIZE_UP  = "com.app.xmaterial.sizeup";
	public const string ID_POWER_UP = "com.app.xmaterial.powerup";
	public const string ID_SPEED_UP = "com.app.xmaterial.speedup";
	public const string ID_GROWTH_UP = "com.app.xmaterial.growthup";
	public const string ID_ALL_UP = "com.app.xmaterial.allup";

	public static VirtualGood ItemSizeUp = new SingleUseVG( 
		"サイズレベルアップ", 									// Name
		"Xのサイズレベルを10レベルアップします", 		// Description
		ID_SIZE_UP, 											// Item ID
		new PurchaseWithMarket( ID_SIZE_UP, 120f ) );			// Purchase Type

	public static VirtualGood ItemPowerUp = new SingleUseVG( 
		"エネルギーレベルアップ", 									// Name
		"Xのエネルギーレベルを10レベルアップします", 		// Description
		ID_POWER_UP, 											// Item ID
		new PurchaseWithMarket( ID_POWER_UP, 120f ) );			// Purchase Type

	public static VirtualGood ItemSpeedUp = new SingleUseVG( 
		"スピードレベルアップ", 									// Name
		"Xのスピードレベルを10レベルアップします", 			// Description
		ID_SPEED_UP, 											// Item ID
		new PurchaseWithMarket( ID_SPEED_UP, 120f ) );			// Purchase Type

	public static VirtualGood ItemGrowthUp = new SingleUseVG( 
		"装置のレベルアップ", 									// Name
		"装置のエネルギーレベルを10レベルアップします", 		// Description
		ID_GROWTH_UP, 											// Item ID
		new PurchaseWithMarket( ID_GROWTH_UP, 120f ) );			// Purchase Type

	/// <summary>
	/// Priced at 360, three times the 120 of each single-stat item.
	/// </summary>
	public static VirtualGood ItemAllUp = new SingleUseVG( 
		"全アイテムのレベルアップ", 							// Name
		"各アイテムレベルを10レベルアップします", 				// Description
		ID_ALL_UP, 												// Item ID
		new PurchaseWithMarket( ID_ALL_UP, 360 ) );				// Purchase Type

	public int GetVersion()
	{
		// Returns the catalogue version number that is reported to Soomla.
		return 1;
	}

	public VirtualCurrency[] GetCurrencies()
	{
		return new VirtualCurrency[]{ };
	} 

	public VirtualGood[] GetGoods()
	{
		return new VirtualGood[] {ItemSizeUp, ItemPowerUp, ItemSpeedUp, ItemGrowthUp, ItemAllUp };
	}

	public VirtualCurrencyPack[] GetCurrencyPacks()
	{
		return new VirtualCurrencyPack[] {};
	}

	public VirtualCategory[] GetCategories()
	{
		return new VirtualCategory[] {};
	}
}
