/*
 * Shows the round's result and then counts its points into the total over several frames. OnShow
 * first fixes the round's parameters through ParameterManager.DecisionParam, then fills the
 * labels. StartAddPoint sets the amount and a per-frame step, and Update moves one step at a time
 * from _AddPoint into _Param.Point. When nothing is left, Update saves the new total and ends the
 * tutorial's Point step. Start must run before OnShow or Update, since both read _Param.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Numerics;

/// <summary>
/// Result screen after the shot: fixes the round's parameters, shows them, and leads to the shop
/// or a retry.
/// </summary>
public class Result : MonoBehaviour
{
	// ポイント加算にかけるフレーム数
	private static readonly int AddPointFrames = 30;

	public GameObject ResultUI;
	public Text TextPlayNum;
	public Text TextBroke;
	public Text TextRanking;
	public Text TextPoint;

	private ParameterManager _Param;
	private BigInteger _AddPoint;
	private BigInteger _AddStep;

	//------------------------
	// 初期化
	//------------------------
	private void Start()
	{
		_Param = Singleton<ParameterManager>.Instance;
	}

	//------------------------
	// 更新
	//------------------------
	private void Update()
	{
		// ポイント加算演出
		if( _AddPoint > 0 )
		{
			// Taking the minimum stops the last step from overshooting: 100 points at a step of 3
			// move 99 in 33 frames, then the final 1.
			BigInteger add = BigInteger.Min( _AddStep, _AddPoint );
			_AddPoint -= add;
			_Param.Point += add;
			UpdatePoint();

			if( _AddPoint == 0 )
			{
				SaveManager save = Singleton<SaveManager>.Instance;
				// The total is saved as its decimal text.
				save.Param.Point = _Param.Point.ToString();
				save.Save();
				EndTutorialAction( TutorialCommand.Cmd.Point );
			}
		}
	}

	//------------------------
	// 表示
	//------------------------
	public void OnShow()
	{
		_Param.DecisionParam();

		ResultUI.SetActive( true );
		TextPlayNum.text = string.Format( Define.TEXT_RESULT_PLAYNUM, _Param.PlayNum );
		TextBroke.text = string.Format( Define.TEXT_RESULT_BROKE, _Param.BrokeNum );
		TextRanking.text = string.Format( Define.TEXT_RESULT_RANKING, _Param.Ranking );
		UpdatePoint();

		EndTutorialAction( TutorialCommand.Cmd.WaitResult );
	}

	public void StartAddPoint( int point )
	{
		_AddPoint = point;
		// The step is at least 1, so 20 points take 20 frames. A point of 0 leaves _AddPoint at 0,
		// so Update neither saves nor ends the tutorial step.
		_AddStep = BigInteger.Max( 1, point / AddPointFrames );
	}

	//------------------------
	// ボタン
	//------------------------
	public void OnTapShop()
	{
		EndTutorialButton( TutorialCommand.Button.Shop );
		ResultUI.SetActive( false );
		GetComponent<GameShop>().OnShow();
	}

	public void OnTapRetry()
	{
		EndTutorialButton( TutorialCommand.Button.Retry );
		SceneManager.LoadScene( "game" );
	}

	public void OnHideShop()
	{
		EndTutorialButton( TutorialCommand.Button.Back );
		ResultUI.SetActive( true );
		UpdatePoint();
	}

	private void UpdatePoint()
	{
		// GetTextBigValue divides the total by the largest unit it reaches and fills the format
		// with the quotient and the unit.
		TextPoint.text = Utility.GetTextBigValue( Define.TEXT_RESULT_TOTAL_POINT2, _Param.Point );
	}

	private void EndTutorialAction( TutorialCommand.Cmd cmd )
	{
		TutorialManager tutorial = Singleton<TutorialManager>.Instance;
		// Only the tutorial step waiting for this exact command is ended; any other step is left
		// running.
		if( tutorial.IsTutorial && tutorial.CurrentCmd == cmd )
		{
			tutorial.IsEndAction = true;
		}
	}

	private void EndTutorialButton( TutorialCommand.Button button )
	{
		if( Singleton<TutorialManager>.Instance.IsTapButton( button ) )
		{
			Singleton<TutorialManager>.Instance.IsEndAction = true;
		}
	}
}
