/*
 * Drives the upgrade shop screen, where four ball stats (size, power, speed, growth) go up one
 * level for points or ten levels through a store purchase. OnTapPurchase either spends points
 * through ParameterManager at once or starts a Soomla market purchase. The purchase result comes
 * back later through onMarketPurchase, which matches the payload string, applies the levels and
 * sets a flag so that Update refreshes the labels on the next frame. UpdateText writes levels,
 * prices and total points, and enables each button only when points cover its price. During the
 * PowerUp tutorial step, Update enables the buttons by level instead.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Numerics;
using Soomla.Store;
using Parse;

public class GameShop : MonoBehaviour
{
	//==========================================================
	//定数
	//==========================================================
	private const string PayloadSize = "size";
	/// <summary>
	/// The payload strings travel with each market purchase and are matched again in
	/// onMarketPurchase, so each must stay distinct and the same in both places.
	/// </summary>
	private const string PayloadPower = "power";
	private const string PayloadSpeed = "speed";
	private const string PayloadGrowth = "growth";
	private const string PayloadAll = "all";

	/// <summary>
	/// Orders the TextList entries as a level label followed by a price label for each stat; Max
	/// only sizes the list when it is constructed.
	/// </summary>
	private enum TextIndex
	{
		SizeLevel,
		SizePoint,
		PowerLevel,
		PowerPoint,
		SpeedLevel,
		SpeedPoint,
		GrowthLevel,
		GrowthPoint,
		Max
	}

	//==========================================================
	// 公開変数
	//==========================================================
	public enum Type
	{
		/// <summary>
		/// OnTapPurchase casts its int argument to this enum, so reordering these values changes
		/// which action a caller's number selects.
		/// </summary>
		Size,
		Power,
		Speed,
		Growth,
		PurchaseSize,
		PurchasePower,
		PurchaseSpeed,
		PurchaseGrowth,
		All
	}
	/// <summary>
	/// Indexes _ButtonList, whose entries Start adds in this same order.
	/// </summary>
	public enum ButtonType
	{
		Size,
		Power,
		Speed,
		Growth
	}

	public GameObject ShopResult;
	public Text TextPointShop;
	/// <summary>
	/// Must be filled in TextIndex order, since Start also takes each level label's parent Button
	/// from it.
	/// </summary>
	public List<Text> TextList = new List<Text>( ( int )TextIndex.Max );

	private List<Button> _ButtonList = new List<Button>();

	//==========================================================
	// メンバー変数
	//==========================================================
	private ParameterManager _Param;
	/// <summary>
	/// Set by onMarketPurchase and consumed once by Update, which clears it before calling
	/// UpdateText.
	/// </summary>
	private bool _IsUpdateText;

	//==========================================================
	// 処理
	//==========================================================
	//------------------------
	// 初期化
	//------------------------
	private void Start()
	{
		// Every handler below relies on this cached reference, so none of them may run before
		// Start.
		_Param = Singleton<ParameterManager>.Instance;

		// Each upgrade button is the parent of its level label, which yields entries in ButtonType
		// order.
		_ButtonList.Add( TextList[(int)TextIndex.SizeLevel].transform.parent.GetComponent<Button>() );
		_ButtonList.Add( TextList[(int)TextIndex.PowerLevel].transform.parent.GetComponent<Button>() );
		_ButtonList.Add( TextList[(int)TextIndex.SpeedLevel].transform.parent.GetComponent<Button>() );
		_ButtonList.Add( TextList[(int)TextIndex.GrowthLevel].transform.parent.GetComponent<Button>() );

		// Removing the handler first keeps it from being added twice to the static event.
		StoreEvents.OnMarketPurchase -= onMarketPurchase;
		StoreEvents.OnMarketPurchase += onMarketPurchase;
	}

	//------------------------
	// 更新
	//------------------------
	private void Update()
	{
		// テキスト表示更新
		if ( _IsUpdateText )
		{
			_IsUpdateText = false;
			UpdateText();
		}

		// チュートリアル
		if( Singleton<TutorialManager>.Instance.IsTutorial && Singleton<TutorialManager>.Instance.CurrentCmd == TutorialCommand.Cmd.PowerUp )
		{
			// In the PowerUp tutorial step each stat must reach level 5, and points are ignored. A
			// button stays enabled, with its "Tutorial" child shown, only while its level is below
			// 5; with size at 5 and power at 3, size is disabled and unmarked while power is
			// enabled and marked.
			const int MaxLevel = 5;
			
			_ButtonList[(int)ButtonType.Size].interactable = _Param.BallSize < MaxLevel;
			_ButtonList[(int)ButtonType.Power].interactable = _Param.BallPower < MaxLevel;
			_ButtonList[(int)ButtonType.Speed].interactable = _Param.BallSpeed < MaxLevel;
			_ButtonList[(int)ButtonType.Growth].interactable = _Param.BallGrowth < MaxLevel;

			_ButtonList[(int)ButtonType.Size].transform.FindChild( "Tutorial" ).gameObject.SetActive( _Param.BallSize < MaxLevel );
			_ButtonList[(int)ButtonType.Power].transform.FindChild( "Tutorial" ).gameObject.SetActive( _Param.BallPower < MaxLevel );
			_ButtonList[(int)ButtonType.Speed].transform.FindChild( "Tutorial" ).gameObject.SetActive( _Param.BallSpeed < MaxLevel );
			_ButtonList[(int)ButtonType.Growth].transform.FindChild( "Tutorial" ).gameObject.SetActive( _Param.BallGrowth < MaxLevel );

			// Once all four stats are at 5 or more, the tutorial action is marked done and the
			// Back button disabled in OnShow is enabled, with its first child shown. This branch
			// runs every frame while the step lasts.
			if( _Param.BallSize >= MaxLevel && _Param.BallPower >= MaxLevel && _Param.BallSpeed >= MaxLevel && _Param.BallGrowth >= MaxLevel )
			{
				Singleton<TutorialManager>.Instance.IsEndAction = true;

				ShopResult.transform.FindChild( "Back" ).GetComponent<Button>().interactable = true;
				ShopResult.transform.FindChild( "Back" ).GetChild( 0 ).gameObject.SetActive( true );
			}
		}
	}

	//------------------------
	// 表示
	//------------------------
	public void OnShow()
	{
		// Labels are refreshed on each open because points and levels may have changed since the
		// last view.
		ShopResult.SetActive( true );
		UpdateText();

		// When the tutorial's IsTapButton check for the Shop button holds, Back stays disabled
		// until the tutorial branch in Update enables it.
		if( Singleton<TutorialManager>.Instance.IsTapButton( TutorialCommand.Button.Shop ) )
		{
			ShopResult.transform.FindChild( "Back" ).GetComponent<Button>().interactable = false;
		}
	}

	//------------------------
	// 非表示
	//------------------------
	public void OnHide()
	{
		ShopResult.SetActive( false );
		// Hands control back to the Result component on the same GameObject.
		GetComponent<Result>().OnHideShop();
	}

	//------------------------
	// ポイント購入
	//------------------------
	public void OnTapPurchase( int type )
	{
		// The Size to Growth cases deduct the current price through ParameterManager and refresh
		// at once. The market cases only start a purchase; levels change later in
		// onMarketPurchase. An int outside the enum matches no case but still plays the sound.
		switch( ( Type )type )
		{
		case Type.Size:
			_Param.AddLevelSize();
			UpdateText();
			break;
		case Type.Power:
			_Param.AddLevelPower();
			UpdateText();
			break;
		case Type.Speed:
			_Param.AddLevelSpeed();
			UpdateText();
			break;
		case Type.Growth:
			_Param.AddLevelGrowth();
			UpdateText();
			break;
		// The payload is the string matched later in onMarketPurchase; the product IDs come from
		// PurchaseItem.
		case Type.PurchaseSize:
			SoomlaStore.BuyMarketItem( PurchaseItem.ID_SIZE_UP, PayloadSize );
			break;
		case Type.PurchasePower:
			SoomlaStore.BuyMarketItem( PurchaseItem.ID_POWER_UP, PayloadPower );
			break;
		case Type.PurchaseSpeed:
			SoomlaStore.BuyMarketItem( PurchaseItem.ID_SPEED_UP, PayloadSpeed );
			break;
		case Type.PurchaseGrowth:
			SoomlaStore.BuyMarketItem( PurchaseItem.ID_GROWTH_UP, PayloadGrowth );
			break;
		case Type.All:
			SoomlaStore.BuyMarketItem( PurchaseItem.ID_ALL_UP, PayloadAll );
			break;
		}

		// The confirm sound plays for every tap, including those that only start a purchase.
		Singleton<SoundManager>.Instance.PlaySe( SoundManager.Se.Decide );
	}

	//------------------------
	// 表示テキスト更新
	//------------------------
	private void UpdateText()
	{
		// Levels are formatted with Define.TEXT_SHOP_LV; prices and the total point count go
		// through Utility.GetTextBigValue.
		TextPointShop.text = Utility.GetTextBigValue( Define.TEXT_RESULT_TOTAL_POINT2, _Param.Point );
		TextList[(int)TextIndex.SizeLevel].text = string.Format( Define.TEXT_SHOP_LV, _Param.BallSize );
		TextList[(int)TextIndex.SizePoint].text = Utility.GetTextBigValue( Define.TEXT_BIG_VALUE, _Param.BallSizePrice );
		TextList[(int)TextIndex.PowerLevel].text = string.Format( Define.TEXT_SHOP_LV, _Param.BallPower );
		TextList[(int)TextIndex.PowerPoint].text = Utility.GetTextBigValue( Define.TEXT_BIG_VALUE, _Param.BallPowerPrice );
		TextList[(int)TextIndex.SpeedLevel].text = string.Format( Define.TEXT_SHOP_LV, _Param.BallSpeed );
		TextList[(int)TextIndex.SpeedPoint].text = Utility.GetTextBigValue( Define.TEXT_BIG_VALUE, _Param.BallSpeedPrice );
		TextList[(int)TextIndex.GrowthLevel].text = string.Format( Define.TEXT_SHOP_LV, _Param.BallGrowth );
		TextList[(int)TextIndex.GrowthPoint].text = Utility.GetTextBigValue( Define.TEXT_BIG_VALUE, _Param.BallGrowthPrice );

		// チュートリアル
		if( Singleton<TutorialManager>.Instance.IsTutorial && Singleton<TutorialManager>.Instance.CurrentCmd == TutorialCommand.Cmd.PowerUp )
		{
			// Returning here leaves button states to the level-based tutorial rule in Update
			// rather than the point check below.
			return;
		}

		// A button is enabled when points are at least its price: 500 points against a price of
		// 500 enables it, while 499 does not.
		_ButtonList[(int)ButtonType.Size].interactable = _Param.Point >= _Param.BallSizePrice;
		_ButtonList[(int)ButtonType.Power].interactable = _Param.Point >= _Param.BallPowerPrice;
		_ButtonList[(int)ButtonType.Speed].interactable = _Param.Point >= _Param.BallSpeedPrice;
		_ButtonList[(int)ButtonType.Growth].interactable = _Param.Point >= _Param.BallGrowthPrice;
	}

	//------------------------
	// アイテム購入
	//------------------------
	public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
	{
		// Each case passes true, which adds ten levels without deducting points; the all-items
		// payload does this for all four stats. Any other payload changes nothing.
		switch( payload )
		{
		case PayloadSize:
			_Param.AddLevelSize( true );
			// The label refresh is deferred to Update through this flag.
			_IsUpdateText = true;
			break;
		case PayloadPower:
			_Param.AddLevelPower(true);
			_IsUpdateText = true;
			break;
		case PayloadSpeed:
			_Param.AddLevelSpeed(true);
			_IsUpdateText = true;
			break;
		case PayloadGrowth:
			_Param.AddLevelGrowth(true);
			_IsUpdateText = true;
			break;
		case PayloadAll:
			_Param.AddLevelSize(true);
			_Param.AddLevelPower(true);
			_Param.AddLevelSpeed(true);
			_Param.AddLevelGrowth(true);
			_IsUpdateText = true;
			break;
		}

		// Google Analytics
		if( GoogleAnalyticsV4.instance != null )
		{
			// Whenever an analytics instance exists, each purchase is logged in its own session
			// with the payload as the event action, even a payload that matched no case.
			GoogleAnalyticsV4.instance.StartSession();
			GoogleAnalyticsV4.instance.LogEvent( "Purchase", payload, string.Empty, 1 );
			GoogleAnalyticsV4.instance.StopSession();
		}
	}
}
