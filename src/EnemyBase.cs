using UnityEngine;
using System.Numerics;

/// <summary>
/// An enemy of the column that the shot ball flies through. The inspector ID picks its row in
/// Define.Enemy; rows of ID 1000 and up are bosses, which fight the ball before they settle.
/// </summary>
public class EnemyBase : MonoBehaviour
{
	// ボス戦の演出時間
	private static readonly float BossPerformanceSec = 2.0f;

	private static bool _IsAlternately;

	public int ID;

	protected Define.EnemyData _Data;

	public BigInteger Vital { get; private set; }
	public bool IsBoss { get { return ID >= 1000; } }

	// Use this for initialization
	protected virtual void Start()
	{
		_Data = System.Array.Find( Define.Enemy, data => data.ID == ID );
		Reset();
	}

	// Update is called once per frame
	protected virtual void Update()
	{
	}

	protected virtual int GetAnimationType()
	{
		return _Data.Type;
	}

	/// <summary>
	/// The height this enemy is placed at.
	/// </summary>
	public virtual float GetSetHeight()
	{
		return 1.0f;
	}

	protected virtual void Reset()
	{
		Vital = _Data.Vital;
		GetComponent<Animator>().SetInteger( "Type", GetAnimationType() );
	}

	// 呼ぶたびに見た目を交互にする
	protected void SetAlternately()
	{
		_IsAlternately = !_IsAlternately;
		GetComponent<Animator>().SetInteger( "Alternately", _IsAlternately ? 1 : 0 );
	}

	protected virtual void CreateEffectCommon( Vector3 pos )
	{
		CreateEffectCrash( pos );
	}

	protected void CreateEffectEnemyType0()
	{
		CreateEffectCrash( transform.position );
	}

	protected void CreateEffectEnemyType1()
	{
		CreateEffectCrash( transform.position );
	}

	private void CreateEffectCrash( Vector3 pos )
	{
		Singleton<EffectManager>.Instance.Get( EffectManager.Def.EFT_CRASH_ENEMY ).transform.position = pos;
	}

	// 発射されたボールが当たった
	private void OnTriggerEnter2D( Collider2D other )
	{
		Ball ball = other.GetComponent<Ball>();
		if( ball == null || Vital <= 0 ) return;

		if( IsBoss )
		{
			ball.StartPerformance( gameObject, BossPerformanceSec, () => Settle( ball ) );
		}
		else
		{
			Settle( ball );
		}
	}

	// ボールの残りエネルギーで倒せるか決める
	private void Settle( Ball ball )
	{
		if( ball.Vital < Vital )
		{
			Vital -= ball.Vital;
			ball.Vital = 0;
			return;
		}

		ball.Vital -= Vital;
		Vital = 0;

		ParameterManager param = Singleton<ParameterManager>.Instance;
		param.BrokeNum++;
		param.GetPoint += _Data.Point;
		CreateEffectCommon( transform.position );

		if( IsBoss )
		{
			int index = ( ID - 1000 ) / 100;
			GameObject eft = Singleton<EffectManager>.Instance.Get( EffectManager.Def.EFT_CRASH_BOSS );
			eft.transform.position = transform.position;
			// 撃破エフェクトが終わるまでリザルトを待たせる
			ball.IsWaitCrashEffect = true;
			eft.GetComponent<EffectAutoDelete>().Callback = () => ball.IsWaitCrashEffect = false;

			// 物語はチュートリアル中の表を上書きしないよう、チュートリアル外でだけ流す
			if( !Singleton<TutorialManager>.Instance.IsTutorial )
			{
				Singleton<TutorialManager>.Instance.RunBoss( index );
			}
			param.StageProgress = System.Math.Max( param.StageProgress, index + 1 );
		}

		gameObject.SetActive( false );
	}
}
