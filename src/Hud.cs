/*
 * Refreshes the in-game HUD each frame from GameManager and ParameterManager. During play, retry
 * and shot preparation it shows energy, bounce count and timer, and during the shot only energy.
 * It also toggles the tap-to-start prompt by game status and tutorial step.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hud : MonoBehaviour
{
	public Text TextEnergy;
	public Text TextScore;
	public Text TextBound;
	public Text TextTime;
	public GameObject TextTapToStart;

	private GameManager _Game;

	//------------------------
	// 初期化
	//------------------------
	private void Start()
	{
		// Both refreshes run once here so the labels hold values before the first status-driven
		// update.
		_Game = Singleton<GameManager>.Instance;
	
		UpdateHudGame();
		UpdateHudShot();
	}

	//------------------------
	// 更新
	//------------------------
	private void Update()
	{
		// Any status not listed leaves the labels as they were last written.
		switch( _Game.StatusGame )
		{
		case GameManager.Status.Game:
		case GameManager.Status.Retry:
		case GameManager.Status.PrepareShot:
			UpdateHudGame();
			break;
		case GameManager.Status.Shot:
			UpdateHudShot();
			break;
		}

		// チュートリアル
		bool isTapToStart = false;
		switch( Singleton<GameManager>.Instance.StatusGame )
		{
		case GameManager.Status.PreGame:
		case GameManager.Status.Retry:
			isTapToStart = true;

			// In PreGame or Retry the prompt is hidden while a tutorial is active, unless its
			// current step is TapScreen, WaitResult or WaitShot.
			if( Singleton<TutorialManager>.Instance.IsTutorial && Singleton<TutorialManager>.Instance.CurrentCmd != TutorialCommand.Cmd.TapScreen && Singleton<TutorialManager>.Instance.CurrentCmd != TutorialCommand.Cmd.WaitResult && Singleton<TutorialManager>.Instance.CurrentCmd != TutorialCommand.Cmd.WaitShot )
			{
				isTapToStart = false;
			}
			break;
		}

		// SetActive is called only when the wanted state differs from the current one.
		if( isTapToStart != TextTapToStart.activeSelf )
		{
			TextTapToStart.SetActive( isTapToStart );
		}
	}

	//------------------------
	// スコアー表示更新
	//------------------------
	private void UpdateHudGame()
	{
		TextEnergy.text = Utility.GetTextBigValue( Define.TEXT_ENERGY, Singleton<ParameterManager>.Instance.Energy );
		TextBound.text = string.Format( "{0}", Singleton<ParameterManager>.Instance.BoundNum );
		// Shows two decimals, so a timer of 3.14159 reads "3.14".
		TextTime.text = string.Format( "{0:F2}", Singleton<GameManager>.Instance.Timer );
	}

	//------------------------
	// スコアー表示更新
	//------------------------
	private void UpdateHudShot()
	{
		TextEnergy.text = Utility.GetTextBigValue( Define.TEXT_ENERGY, Singleton<ParameterManager>.Instance.Energy );
	}
}
