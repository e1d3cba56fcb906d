/*
 * Implements the pause popup. Opening it stops game time and closing it restores normal speed, and
 * the pause button can be pressed only while the game is in the Game status.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pause : PopupBase
{
	public Button ButtonPause;

	private Resume _Resume;


	//------------------------
	// 初期化
	//------------------------
	private void Start()
	{
		_Resume = GetComponent<Resume>();
	}

	//------------------------
	// 更新
	//------------------------
	private void Update()
	{
		ButtonPause.interactable = Singleton<GameManager>.Instance.StatusGame == GameManager.Status.Game;
	}

	//------------------------
	// 表示
	//------------------------
	public override void OnOpen()
	{
		base.OnOpen();

		// A timeScale of 0 halts time-based updates until OnClose sets it back to 1.
		Time.timeScale = 0f;
	}

	//------------------------
	// 非表示
	//------------------------
	public override void OnClose()
	{
		base.OnClose();

		Time.timeScale = 1f;
	}

	//------------------------
	// ポーズ
	//------------------------
	public void OnResume()
	{
		// ポーズを閉じて、resumeを開く
		OnClose();
		// The close above restores the time scale before the Resume popup on the same GameObject
		// opens.
		_Resume.OnOpen();
    }
}
