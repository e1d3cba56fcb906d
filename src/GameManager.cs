using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs a round: the first tap starts it, taps close the floor for GAME_SEC seconds, then the
/// ball is shot, and the result or, when the ball drops out, the retry follows.
/// </summary>
public class GameManager : Singleton<GameManager>
{
	public enum Status
	{
		PreGame,
		Game,
		PrepareShot,
		Shot,
		Result,
		Retry,
	}

	private Ball _Ball;
	private Collider2D _Reflect;
	private bool _IsPause;
	private float _JustTimer;

	public GameObject BallObject { get; private set; }
	public Status StatusGame { get; private set; }
	public bool IsGame { get { return StatusGame == Status.Game; } }
	public float Timer { get; private set; }
	public bool JustShot { get { return _JustTimer > 0f; } }

	/// <summary>
	/// Set by the tutorial; the timer holds while it is true, and setting it back to false lets
	/// the held ball go on.
	/// </summary>
	public bool IsPause
	{
		get { return _IsPause; }
		set
		{
			_IsPause = value;
			if( !value )
			{
				_Ball.TutorialPause( false );
			}
		}
	}

	//------------------------
	// 初期化
	//------------------------
	private void Start()
	{
		StatusGame = Status.PreGame;
		Timer = Define.GAME_SEC;
		BallObject = GameObject.FindWithTag( Define.TAG_NAME_BALL );
		_Ball = BallObject.GetComponent<Ball>();
		_Reflect = GameObject.FindWithTag( Define.TAG_NAME_REFLECT ).GetComponent<Collider2D>();
		_Reflect.enabled = false;
	}

	private void FixedUpdate()
	{
		_JustTimer -= Time.deltaTime;
	}

	//------------------------
	// 更新
	//------------------------
	private void Update()
	{
		bool tap = Singleton<UIManager>.Instance.IsTap();
		TutorialManager tutorial = Singleton<TutorialManager>.Instance;
		if( tap && tutorial.IsTutorial && tutorial.CurrentCmd == TutorialCommand.Cmd.TapScreen )
		{
			tutorial.IsEndAction = true;
		}

		switch( StatusGame )
		{
		case Status.PreGame:
			if( tap ) StatusGame = Status.Game;
			break;
		case Status.Game:
			UpdateGame( tap );
			break;
		case Status.Retry:
			if( tap ) SceneManager.LoadScene( "game" );
			break;
		}
	}

	private void UpdateGame( bool tap )
	{
		// タップで床を閉じ、ボールが上昇したら開く
		if( tap )
		{
			_Reflect.enabled = true;
			_JustTimer = Define.JustShotSec;
		}
		if( _Reflect.enabled && _Ball.RigidVelocityY > 0f )
		{
			_Reflect.enabled = false;
		}

		if( IsPause ) return;

		Timer -= Time.deltaTime;
		if( Timer <= 0f )
		{
			Timer = 0f;
			_Reflect.enabled = false;
			StatusGame = Status.PrepareShot;
			BallObject.SendMessage( "SendMessageShot" );
		}
	}

	public void OnShot()
	{
		StatusGame = Status.Shot;
	}

	public void OnResult()
	{
		StatusGame = Status.Result;
		Singleton<UIManager>.Instance.OnResult();
	}

	public void OnDead()
	{
		if( StatusGame != Status.Game ) return;

		StatusGame = Status.Retry;
		Singleton<UIManager>.Instance.OnFailure();
	}
}
