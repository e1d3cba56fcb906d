/*
 * Runs the startup scene. Start initialises the tracking plugins and the Soomla store, then a
 * per-frame delegate steps through the phases. The first frame starts ranking sign-in and a
 * coroutine for the review prompt, after which UpdateLogo waits for two seconds in total and loads
 * the "game" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using Soomla.Store;
using Parse;

public class Init : MonoBehaviour
{
	//定数
	static readonly float ShowSec = 2f;

	//変数
	private float _Timer;
	/// <summary>
	/// Holds the current phase; Utility.Nothing idles, and Start replaces it before the first
	/// Update.
	/// </summary>
	private System.Action _Update = Utility.Nothing;

	//------------------------
	// 初期化
	//------------------------
	private void Awake()
	{
	}


	//------------------------
	// 初期化
	//------------------------
	private void Start()
	{
		_Update = UpdateUnitySplash;
		Application.targetFrameRate = 30;

		// パーティートラッキング開始
		Partytrack.start( Define.PARTY_TRACK_ID, Define.PARTY_TRACK_KEY );

		// チカクラ開始
		IgaworksUnityAOS.IgaworksUnityPluginAOS.InitPlugin();
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startApplication();
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startSession();
	
		// ソーマの初期化
		SoomlaStore.Initialize( new PurchaseItem() );
	}

	//------------------------
	// 更新
	//------------------------
	private void Update()
	{
		_Update();
	}

	//------------------------
	// ユニティロゴ更新
	//------------------------
	private void UpdateUnitySplash()
	{
		_Timer += Time.deltaTime;

		// Stores the player's rank into ParameterManager.RankingStatic whenever a leaderboard load
		// reports one.
		RankingUtility.CallbackRanking += (int rank) => {
			ParameterManager.RankingStatic = rank;
		};
		RankingUtility.Auth();

		// Idling here makes this phase last one frame, so the handler above is added only once.
		_Update = Utility.Nothing;
		StartCoroutine( WaitReview() );
	}

	//------------------------
	// レビュー確認
	//------------------------
	private IEnumerator WaitReview()
	{
		// レビューダイアログ
		if( !Singleton<SaveManager>.Instance.Config.IsReview && Singleton<SaveManager>.Instance.Param.BallSize >= 10 )
		{
			// Runs only for players who have not reviewed and whose saved size level is at least
			// 10. Each such launch lowers the counter, and at zero or below the counter resets to
			// REVIEW_INTERVAL and the dialog shows; a counter of 2 shows the dialog on the second
			// qualifying launch.
			Singleton<SaveManager>.Instance.Config.ReviewInterval -= 1;
			if( Singleton<SaveManager>.Instance.Config.ReviewInterval <= 0 )
			{
				Singleton<SaveManager>.Instance.Config.ReviewInterval = Define.REVIEW_INTERVAL;
				Plugins.ShowReviewAndPlusOne( Define.TEXT_REVIEW, Define.TEXT_REVIEW_YES, Define.TEXT_REVIEW_NO );
			}

			Singleton<SaveManager>.Instance.Save();
		}

		// The logo phase starts only after the end of this frame.
		yield return new WaitForEndOfFrame();

		_Update = UpdateLogo;
	}

	//------------------------
	// ロゴ更新
	//------------------------
	private void UpdateLogo()
	{
		// _Timer already includes the splash frame's time, so the two seconds are counted from
		// that frame.
		_Timer += Time.deltaTime;

		if( _Timer >= ShowSec )
		{
			_Update = Utility.Nothing;
			SceneManager.LoadScene( "game" );
		}
	}
}
