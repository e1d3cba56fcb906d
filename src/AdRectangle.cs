/*
 * Places web views that show ad pages on screen, one per ad slot. The views live in a static array
 * shared by every instance, so a slot's view outlives the component that created it. On Start,
 * each component maps its Type to a slot and creates that view once, loading the slot's URL and
 * setting margins from the screen size and scale. Show and Hide switch a slot's visibility by
 * type. Update hides any visible view while no fade transition is running, and resuming the app
 * rebuilds a visible view.
 */
using UnityEngine;

public class AdRectangle : MonoBehaviour
{
	public enum AdType
	{
		Center,
		Result,
		Max,
	}

	/// <summary>
	/// Read once in Start to pick the slot, so changing it later does not move the component to
	/// another view.
	/// </summary>
	public	AdType			Type;


	private	int				_Index;

	/// <summary>
	/// Indexed by AdType value, with Max giving the length: Center is slot 0 and Result is slot 1.
	/// </summary>
	private	static			WebViewObject[] _WebView = new WebViewObject[(int)AdType.Max];

	/// <summary>
	/// The order must match AdType: Center loads the popup URL and Result loads the other one.
	/// </summary>
	private			string[] URL              = new string[]{ Define.URL_AD_RECTANGLE_POPUP, Define.URL_AD_RECTANGLE };
	/// <summary>
	/// Base sizes in pixels; the S and SS pairs replace them at lower screen scales.
	/// </summary>
	private readonly int     Width            = 900;
	private readonly int     Height           = 750;
	private readonly int     WidthS           = 600;
	private readonly int     HeightS          = 500;
	private readonly int     WidthSS          = 300;
	private readonly int     HeightSS         = 250;
	private readonly int     Bottom           = 180;
	private readonly int     PopupY           = 200;

	void Start()
	{
		_Index = (int)Type;
		Init();
	}

	void Update()
	{
		foreach( var view in _WebView )
		{
			// Each instance walks every slot, not just its own, so any live instance hides all
			// views outside a fade transition.
			if( view == null ) continue;

			// 再表示してないか
			if( ! Singleton<FadeManager>.Instance.IsTransition && view.IsVisible )
			{
				view.SetVisibility( false );
			}
		}
	}

	void Init()
	{
		if( _WebView[_Index] == null )
		{
			// No view is created at exactly 640 by 960, so Show and Hide do nothing for this slot
			// because of their null checks.
			if( Resolution.width == 640 && Resolution.height == 960 ) return;

			_WebView[_Index] = new WebViewObject();
			_WebView[_Index].Init( name, (msg)=>
			{
				UnityEngine.Debug.Log( msg );
			});

			_WebView[_Index].SetAd();
			_WebView[_Index].LoadURL( URL[_Index] );
			_WebView[_Index].SetScreenSize( Resolution.width, Resolution.height );

			if( Type == AdType.Result )
			{
				float resRate = Utility.GetScreenScale();
				if( resRate > 2.0f )
				{
					// >>>>>>>>>>>>>>>>>>>
					
					// 矩形判定
					var sw = Utility.ScalingWidth( Width );
					var sh = Utility.ScalingHeight( Height );
					// The scaled size is used only when it is at least the base size; otherwise
					// the base size is centered, while the bottom margin stays scaled.
					if( sw >= Width && sh >= Height )
					{
						// ============

						var left = (int)(Resolution.width * 0.5f - sw * 0.5f);
						var btn = Utility.ScalingHeight( Bottom );
						var top = Resolution.height - btn - sh;
						_WebView[_Index].SetMargins( left, top, left, btn );

						// ============
					}
					else
					{
						// ============
						
						var left = (int)(Resolution.width * 0.5f - Width * 0.5f);
						var btn = Utility.ScalingHeight( Bottom );
						var top = Resolution.height - btn - Height;
						_WebView[_Index].SetMargins( left, top, left, btn );
						
						// ============
					}

					// <<<<<<<<<<<<<<<<<<
				}
				else
				{
					// >>>>>>>>>>>>>>>>>>>
					
					var w = WidthS;
					var h = HeightS;
					// A scale of exactly 1.0 uses the smallest size.
					if( resRate == 1.0f )
					{
						w = WidthSS;
						h = HeightSS;
					}
					
					var left = (int)(Resolution.width * 0.5f - w * 0.5f);
					var btn = Utility.ScalingHeight( Bottom );
					var top = Resolution.height - btn - h;
					
					var sh = Resolution.height - (top + btn);
					
					if( sh < h )
					{
						// 縦のスペースが足りないときけ引き延ばす
						sh = h - sh;
						sh /= 2;
						
						top -= sh;
						btn -= sh;
					}
					
					_WebView[_Index].SetMargins( left, top, left, btn );
					
					// <<<<<<<<<<<<<<<<<<<
				}
			}
			else
			{
				float resRate = Utility.GetScreenScale();
				if( resRate > 2.0f )
				{
					// >>>>>>>>>>>>>>>>>>>
					
					// 矩形判定
					var sw = Utility.ScalingWidth( Width );
					var sh = Utility.ScalingHeight( Height );
					if( sw >= Width && sh >= Height )
					{
						// ============
						
						var left	= (int)(Resolution.width * 0.5f - Utility.ScalingHeight(Width) * 0.5f);
						var middle	= (int)(Resolution.height * 0.5f - Utility.ScalingHeight(Height) * 0.5f);
						// Offsetting top and bottom by the same py from middle keeps the height at
						// Height minus two middles, but moves the view down by py.
						var top		= middle + Utility.ScalingHeight( PopupY );
						var btn		= middle - Utility.ScalingHeight( PopupY );
						_WebView[_Index].SetMargins( left, top, left, btn );

						// ============
					}
					else
					{
						// ============

						var left = (int)(Resolution.width * 0.5f - Width * 0.5f);
						var middle = (int)(Resolution.height * 0.5f - Height * 0.5f);

						var py = Utility.ScalingHeight( PopupY );

						// Adds half the difference between the base and scaled Height to the
						// downward shift.
						py += (Height - Utility.ScalingHeight( Height ))/2;

						var top = middle + py;
						var btn = middle - py;
						_WebView[_Index].SetMargins( left, top, left, btn );
						
						// ============
					}

					// <<<<<<<<<<<<<<<<<<<
				}
				else
				{
					// >>>>>>>>>>>>>>>>>>>
					
					var w = Utility.ScalingHeight( Width );
					var h = HeightS;
					// This branch runs only for a scale of at most 2. Exactly 2 enforces a minimum
					// of WidthS, 1 to 2 enforces WidthSS with HeightSS, and below 1 keeps the
					// scaled width with HeightS.
					if( resRate >= 2.0f )
					{
						w = System.Math.Max( w, WidthS );
					}
					else if( resRate >= 1.0f )
					{
						w = System.Math.Max( w, WidthSS );
						h = HeightSS;
					}
					var left = (int)(Resolution.width * 0.5f - w * 0.5f);
					var middle = (int)(Resolution.height * 0.5f - h * 0.5f);

					var py = Utility.ScalingHeight( PopupY );

					py += (h - Utility.ScalingHeight( Height )) / 2;

					var top = middle + py;
					var btn = middle - py;

					var sh = Resolution.height - (top + btn);
					if( sh < h )
					{
						// 縦のスペースが足りないときけ引き延ばす
						sh = h - sh;
						sh /= 2;

						top -= sh;
						btn -= sh;
					}

					_WebView[_Index].SetMargins( left, top, left, btn );
					
					// <<<<<<<<<<<<<<<<<<<
				}
			}
		}
	}

	public	static	void	Show( AdType type )
	{
		int index = (int)type;
		if( _WebView[index] != null )
		{
			_WebView[index].SetVisibility( true );
		}
	}

	public	static	void	Hide( AdType type )
	{
		int index = (int)type;
		if( _WebView[index] != null )
		{
			_WebView[index].SetVisibility( false );
			// Reloads the page after hiding it.
			_WebView[index].Reload();
		}
	}

	public void OnApplicationPause( bool pause )
	{
		if( ! pause && _WebView[_Index] != null )
		{
			if( _WebView[_Index].IsVisible )
			{
				// On resume, a visible view is destroyed and its slot cleared so that Init builds
				// a fresh one, which is then made visible again.
				_WebView[_Index].OnDestroy();
				_WebView[_Index] = null;
				Init();
				_WebView[_Index].SetVisibility( true );
			}
		}
	}
}
