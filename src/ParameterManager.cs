/*
 * Holds the player's runtime numbers: points, four ball stat levels with their prices, per-play
 * results and stage state, all loaded from SaveManager in Start. The upgrade methods change a
 * level through LevelUp, which also recomputes that stat's price, and then write the level and
 * points back to the save. DecisionParam ends a play by scaling the earned points, adding them to
 * the totals, saving and reporting the total score. CalcEnergy and the rate getters turn levels
 * into gameplay values.
 */
using UnityEngine;
using System.Numerics;

public class ParameterManager : Singleton<ParameterManager>
{
	//==========================================================
	// メンバー変数
	//==========================================================
	private SaveManager _Save;

	/// <summary>
	/// Both arrays are indexed by Define.ItemType, with size, power, speed and growth at 0 to 3 to
	/// match the properties below.
	/// </summary>
	private int[] _BallLevel = new int[(int)Define.ItemType.Max];
	private BigInteger[] _BallPrice = new BigInteger[(int)Define.ItemType.Max];

	//==========================================================
	// プロパティー
	//==========================================================
	public static int RankingStatic = -1;
	/// <summary>
	/// RankingStatic stays -1 until the ranking callback stores a rank.
	/// </summary>
	public int Ranking{ get { return RankingStatic; } }
	public BigInteger Point{ get; set; }
	public int PlayNum{ get; set; }		// プレイ回数

	public int BallSize{ get { return _BallLevel[0]; } }
	public int BallPower{ get { return _BallLevel[1]; } }
	public int BallSpeed{ get { return _BallLevel[2]; } }
	public int BallGrowth{ get { return _BallLevel[3]; } }
	public BigInteger BallSizePrice{ get { return _BallPrice[0]; } }
	public BigInteger BallPowerPrice{ get { return _BallPrice[1]; } }
	public BigInteger BallSpeedPrice{ get { return _BallPrice[2]; } }
	public BigInteger BallGrowthPrice{ get { return _BallPrice[3]; } }

	/// <summary>
	/// These per-play values are zeroed in Start.
	/// </summary>
	public BigInteger Energy{ get; set; }
	public int BrokeNum{ get; set; }
	public BigInteger GetPoint{ get; set; }
	public int BoundNum{ get; set; }
	public int JustBoundNum{ get; set; }

	public int StageLevel{ get; set; }
	public int StageProgress{ get; set; }

	//------------------------
	// 初期化
	//------------------------
	private void Start()
	{
		_Save = Singleton<SaveManager>.Instance;

		PlayNum = _Save.Param.PlayNum;
		// Points and the running total are kept in the save as strings and parsed back into
		// BigInteger; Parse throws if the saved text is not a number.
		Point = BigInteger.Parse( _Save.Param.Point );

		_BallLevel[0] = _Save.Param.BallSize;
		_BallLevel[1] = _Save.Param.BallPower;
		_BallLevel[2] = _Save.Param.BallSpeed;
		_BallLevel[3] = _Save.Param.BallGrowth;

		// A step of 0 keeps the loaded levels and only computes their prices.
		LevelUp( Define.ItemType.Size, 0 );
		LevelUp( Define.ItemType.Power, 0 );
		LevelUp( Define.ItemType.Speed, 0 );
		LevelUp( Define.ItemType.Growth, 0 );

		Energy = 0;
		BrokeNum = 0;
		GetPoint = 0;
		BoundNum = 0;
		JustBoundNum = 0;

		StageLevel = _Save.Param.StageLevel;
		StageProgress = _Save.Param.StageProgress;
	}

	//------------------------
	// 更新
	//------------------------
	private void Update()
	{
	}

	//------------------------
	// パラメタを確定
	//------------------------
	public void DecisionParam()
	{
		// Kept so that the report below can tell whether stage progress changed during this play.
		int bkStageProgress = _Save.Param.StageProgress;

		// プレイ回数
		PlayNum++;

		// ポイントを確定
		GetPoint = GetPoint * ( int )( Define.CalcEnergy.RateD * 100f ) / 100;
		// GetPoint was just scaled by RateD in whole percent, with truncation: a RateD of 1.5 and
		// 1000 earned gives 1000 * 150 / 100 = 1500.
		Point += GetPoint;
		// The running total adds the scaled gain to the saved total rather than to Point, so
		// spending never lowers it.
		BigInteger total = BigInteger.Parse( _Save.Param.TotalPoint ) + GetPoint;

		// セーブ
		_Save.Param.PlayNum = PlayNum;
		_Save.Param.Point = Point.ToString();
		_Save.Param.TotalPoint = total.ToString();

		_Save.Param.StageLevel = StageLevel;
		_Save.Param.StageProgress = StageProgress;

		_Save.Save();

		// レポート
		try
		{
			// スコアーランキング
			if( total > 0 )
			{
				// スコアの表示には制限がある為、ここで表示可能な最大値で制限します
				if( total <= Define.RANKING_MAX )
				{
					// Reached only for totals above zero. Any exception thrown while reporting is
					// swallowed, and by then the save has already completed.
					RankingUtility.ReportScore( BigInteger.ToInt64( total ) );
				}
				else
				{
					RankingUtility.ReportScore( Define.RANKING_MAX );
				}
			}

			// 進捗報告
			if( GoogleAnalyticsV4.instance != null && bkStageProgress != StageProgress )
			{
				// Progress is logged only when StageProgress differs from the value saved before
				// this play.
				GoogleAnalyticsV4.instance.StartSession();
				GoogleAnalyticsV4.instance.LogEvent( "Game", "Progress", StageProgress.ToString(), 1 );
				GoogleAnalyticsV4.instance.StopSession();
			}
		}
		catch
		{
		}
	}

	//------------------------
	// ボールレベルアップ
	//------------------------
	public void AddLevelSize( bool purchase = false )
	{
		// Point must cover the price before this is called, because nothing here checks it.
		// Passing purchase=true skips the cost and adds 10 levels instead of 1.
		if( !purchase )
		{
			Point -= BallSizePrice;
		}

		LevelUp( Define.ItemType.Size, purchase ? 10 : 1 );

		// セーブ
		_Save.Param.BallSize = BallSize;
		_Save.Param.Point = Point.ToString();
		_Save.Save();
	}

	/// <summary>
	/// Follows the same pattern as AddLevelSize, applied to power.
	/// </summary>
	public void AddLevelPower( bool purchase = false )
	{
		if( !purchase )
		{
			Point -= BallPowerPrice;
		}

		LevelUp( Define.ItemType.Power, purchase ? 10 : 1 );

		// セーブ
		_Save.Param.BallPower = BallPower;
		_Save.Param.Point = Point.ToString();
		_Save.Save();
	}

	public void AddLevelSpeed( bool purchase = false )
	{
		if( !purchase )
		{
			Point -= BallSpeedPrice;
		}

		LevelUp( Define.ItemType.Speed, purchase ? 10 : 1 );

		// セーブ
		_Save.Param.BallSpeed = BallSpeed;
		_Save.Param.Point = Point.ToString();
		_Save.Save();
	}

	public void AddLevelGrowth( bool purchase = false )
	{
		if( !purchase )
		{
			Point -= BallGrowthPrice;
		}

		LevelUp( Define.ItemType.Growth, purchase ? 10 : 1 );

		// セーブ
		_Save.Param.BallGrowth = BallGrowth;
		_Save.Param.Point = Point.ToString();
		_Save.Save();
	}

	/// <summary>
	/// Adds the step to the level, then sets the price through the three-argument Pow from the
	/// item's PriceRate, level − 1 and Price, so a level-1 item uses exponent 0.
	/// </summary>
	public void LevelUp( Define.ItemType type, int up )
	{
		int index = ( int )type;
		Define.ItemData data = Define.Item[index];

		_BallLevel[index] += up;
		_BallPrice[index] = BigInteger.Pow( data.PriceRate, _BallLevel[index] - 1, data.Price );
	}

	public void CalcEnergy()
	{
		Define.CalcEnergyData data = Define.CalcEnergy;
		Define.ItemData itemPow = Define.Item[( int )Define.ItemType.Power];
		Define.ItemData itemGro = Define.Item[( int )Define.ItemType.Growth];

		if( BallGrowth <= 150 && BallPower <= 150 )
		{
			// With both levels at most 150, the sum is computed in double as growth power ×
			// bounces × RateA + power × RateB + speed term × RateC. Each power is Power ×
			// PowerRate^(level − 1), and the speed term grows with bounces and with
			// JustShotRate^JustBoundNum.
			double gro = System.Math.Pow( itemGro.PowerRate, BallGrowth - 1 ) * itemGro.Power;
			double pow = System.Math.Pow( itemPow.PowerRate, BallPower - 1 ) * itemPow.Power;
			double spe = GetRateFirstSpeed() * ( 1f + data.RateSpeed * BoundNum ) * System.Math.Pow( Define.JustShotRate, JustBoundNum );
			double energy = gro * BoundNum * data.RateA + pow * data.RateB + spe * data.RateC;

			// 最初の少数が0.1以上なら切り上げる
			energy = System.Math.Ceiling( System.Math.Floor( energy * 10f ) / 10f );

			// Rounding example: 12.05 → floor(120.5) / 10 = 12.0 → 12, while 12.15 → 12.1 → 13.
			Energy = ( ulong )energy;
		}
		else
		{
			// Above 150 the sum is done in BigInteger as fixed-point tenths. Each factor is
			// multiplied by 10 and truncated to int, and the product is divided by 10, so a RateA
			// of 1.25 acts as 1.2. The speed term is cut to a whole number, so 7.96 becomes 79 /
			// 10 = 7.
			BigInteger gro = BigInteger.Pow( itemGro.PowerRate.ToString(), BallGrowth - 1, ( int )( itemGro.Power * 10f ) ) / 10;
			BigInteger pow = BigInteger.Pow( itemPow.PowerRate.ToString(), BallPower - 1, ( int )( itemPow.Power * 10f ) ) / 10;
			double spe = GetRateFirstSpeed() * ( 1f + data.RateSpeed * BoundNum ) * System.Math.Pow( Define.JustShotRate, JustBoundNum );
			BigInteger energy = gro * BoundNum * ( int )( data.RateA * 10f ) / 10;
			energy += pow * ( int )( data.RateB * 10f ) / 10;
			energy += ( (int)( spe * 10d ) / 10 ) * ( int )( data.RateC * 10f ) / 10;

			Energy = energy;
		}
	}

	/// <summary>
	/// Computes Power × PowerRate^(speed level − 1), so level 1 yields Power itself.
	/// </summary>
	public float GetRateFirstSpeed()
	{
		Define.ItemData data = Define.Item[( int )Define.ItemType.Speed];

		// 初速の倍率
		return ( float )System.Math.Pow( data.PowerRate, BallSpeed - 1 ) * data.Power;
	}

	public float GetBallFirstSpeed()
	{
		// 初速
		float speed = Define.BallSpeed + GetRateFirstSpeed();
		// Keeps the result within Define.BallSpeed and BallFirstSpeedMax.
		speed = Mathf.Clamp( speed, Define.BallSpeed, Define.BallFirstSpeedMax );

		return speed;
	}

	public float GetRateSize()
	{
		Define.ItemData data = Define.Item[( int )Define.ItemType.Size];

		// サイズの倍率
		return ( float )System.Math.Pow( data.PowerRate, BallSize - 1 ) * data.Power;
	}

	/// <summary>
	/// The size multiplier uses the same formula as speed, scaled by Define.BallScaling.
	/// </summary>
	public float GetBallSize()
	{
		// サイズの倍率
		return Define.BallScaling * GetRateSize();
	}

	/// <summary>
	/// Reloads the four levels from the save; the prices in _BallPrice are not recomputed here.
	/// </summary>
	public void UpdateParam()
	{
		_BallLevel[0] = _Save.Param.BallSize;
		_BallLevel[1] = _Save.Param.BallPower;
		_BallLevel[2] = _Save.Param.BallSpeed;
		_BallLevel[3] = _Save.Param.BallGrowth;
	}
}
