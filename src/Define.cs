/*
 * Holds the game's tuning tables, text templates, asset paths and service keys as static readonly
 * values, plus the small data classes those tables use. Everything is set once, when Define is
 * first accessed. Static field initialisers run top to bottom, so a value built from others, such
 * as the share messages, needs its parts declared above it. The enemy table, the unit table and
 * the resource paths must stay in step with the enemy types, effect kinds and asset names they
 * refer to.
 */
using UnityEngine;

/// <summary>
/// Every value is static, so callers read Define.X without an instance; the nested classes are
/// plain containers filled by the object initialisers below.
/// </summary>
public class Define
{

    /// <summary>
    /// Pairs a power-of-ten threshold with a unit label; BigValue lists eighteen of them, each
    /// 10,000 times the one before, from 10^4 labelled 万 up to 10^72 labelled 無限大.
    /// </summary>
    public class ValueData {
		/// <summary>
		/// BigInteger because the later thresholds, up to 10^72, lie far past the 64-bit range of
		/// about 9.2 × 10^18.
		/// </summary>
		public System.Numerics.BigInteger Value;
		public string Unit;

		/// <summary>
		/// Takes the threshold as a decimal string because no C# integer literal can hold numbers
		/// this large exactly.
		/// </summary>
		public ValueData(string v, string unit) {
			// BigInteger.Parse throws FormatException on anything but an optional sign, digits and
			// surrounding white space. Since BigValue is built in Define's static initialiser, one
			// bad string would make every later access to Define throw
			// TypeInitializationException.
			Value = System.Numerics.BigInteger.Parse(v);
			Unit = unit;
		}
	}


	/// <summary>
	/// Item holds four of these, the same count as the ItemType values before Max.
	/// </summary>
	public class ItemData {
		public int Price;
		public float Power;
		/// <summary>
		/// Stored as text, unlike the three numeric fields beside it; every Item entry sets it to
		/// the string "1.3f".
		/// </summary>
		public string PriceRate;
		/// <summary>
		/// Item's entries set 1.08, 1.2, 1.05 and 1.28, all above 1.
		/// </summary>
		public float PowerRate;
	};


    /// <summary>
    /// Coefficients for the energy calculation; CalcEnergy below fills every field, and its inline
    /// comments name each role.
    /// </summary>
    public class CalcEnergyData
    {
        public float RateA;
        public float RateB;
        public float RateC;
        public float RateD;
        public float RateSpeed;
        public float RateSize;
    };


	/// <summary>
	/// One row of the Enemy table. Vital and Point are long because later rows exceed the int
	/// range, e.g. Vital 3,011,167,500 for ID 1600.
	/// </summary>
	public class EnemyData {
        /// <summary>
        /// Ten rows have IDs 1000 to 1900 in steps of 100 and reuse the ID as their Type; the other
        /// rows run from 1 to 20.
        /// </summary>
        public int ID;
		/// <summary>
		/// Several rows share a Type, e.g. IDs 1 and 11 both use Type 0 with Size 0.9 and 1.3, so
		/// Type alone does not identify a row.
		/// </summary>
		public int Type;
		public float Size;
		public long Vital;
		/// <summary>
		/// Every row in Enemy sets 100.
		/// </summary>
		public int AppearBalance;
		/// <summary>
		/// Rows are listed in ascending order of this value, 0 through 3250. Each 1000-series row
		/// except the last is followed by a regular row one level higher, e.g. ID 1100 at 250, then
		/// ID 5 at 251.
		/// </summary>
		public int AppearLevel;
		/// <summary>
		/// For most rows Point is 3.3 to 3.5 times Vital, e.g. ID 1100: 1720 × 3.5 = 6020, and ID
		/// 1900: 73,171,370,250,000 × 3.3 = 241,465,521,825,000.
		/// </summary>
		public long Point;
	};

    /// <summary>
    /// Max is 4, one past Growth, and works as the count of the real values before it.
    /// </summary>
    public enum ItemType
    {
        Size,
        Power,
        Speed,
        Growth,
        Max
    }

	/// <summary>
	/// 定数
	/// </summary>

	//宣伝
	public static readonly string PACKAGE_NAME = "com.app.xmaterial";
	/// <summary>
	/// SHARE_INSTAGRAM_COMMENT reads this field, so it must stay declared above that line for the
	/// initialiser to see a set value.
	/// </summary>
	public static readonly string APP_NAME = "X(エックス)";
	public static readonly string APP_ID = "YOUR_APP_ID";

    //バージョン
    public static readonly string VERSION = "1.1.8";

    //保存先
    public static readonly string SAVE_FILE = Application.persistentDataPath + "/savedata.bin"; //通常

    //バランス
    public static readonly float BASE_SCREEN_WIDTH = 1080f;
    /// <summary>
    /// Together with BASE_SCREEN_WIDTH this gives a 1080 × 1920 portrait reference size, a 9:16
    /// ratio.
    /// </summary>
    public static readonly float BASE_SCREEN_HEIGHT = 1920f;
    public static readonly float GAME_SEC = 15.0f;
	public static readonly int VIDEO_INTERVAL = 4;
    public static readonly int REVIEW_INTERVAL = 3;
    public static readonly float RECTANGLE_DELAY_SEC = 0.9f;

    //タグ
    public static readonly string TAG_NAME_STAGE = "Stage";
    /// <summary>
    /// These strings must match the tags registered in the project exactly, case included, or tag
    /// comparisons will not match.
    /// </summary>
    public static readonly string TAG_NAME_BALL = "Ball";
    public static readonly string TAG_NAME_REFLECT = "Reflect";
    public static readonly string TAG_NAME_DEADZONE = "DeadZone";
    public static readonly string TAG_NAME_ENEMY = "Enemy";

    //ランキングID
    public static readonly string RANKING_ID = "YOUR_LEADERBOARD_ID";
    /// <summary>
    /// Sits 807 below long.MaxValue, which is 9,223,372,036,854,775,807.
    /// </summary>
    public static readonly long RANKING_MAX = 9223372036854775000L;

	//ストアURL 
	public static readonly string STORE_PATH = "https://play.google.com/store/apps/details?id=" + PACKAGE_NAME;

	//共有メッセージ
	public static readonly string SHARE_APP_NAME = "世界の終わりを見たことある？";
	/// <summary>
	/// The combined share strings below are built once from these pieces at initialisation, so
	/// editing STORE_PATH changes all three of them.
	/// </summary>
	public static readonly string SHARE_HASH_TAG = "#X #エックス #物理ゲーム";
	/// <summary>
	/// {0} receives the stage value, e.g. string.Format(SHARE_MESSAGE_HINT, 3) gives "STAGE3 挑戦中！".
	/// </summary>
	public static readonly string SHARE_MESSAGE_HINT = "STAGE{0} 挑戦中！";
	public static readonly string SHARE_MESSAGE_SS = "STAGE{0}";
	public static readonly string SHARE_MESSAGE_CLEAR = "STAGE{0} クリア！";
    /// <summary>
    /// Joins SHARE_APP_NAME, STORE_PATH and SHARE_HASH_TAG with single spaces. Moved above any of
    /// them, it would read that field as null during initialisation, and that part would silently
    /// drop out of the text.
    /// </summary>
    public static readonly string SHARE_TWITTER_COMMENT = SHARE_APP_NAME + " " + STORE_PATH + " " + SHARE_HASH_TAG;
    /// <summary>
    /// Same as the string above, minus SHARE_HASH_TAG.
    /// </summary>
    public static readonly string SHARE_LINE_COMMENT = SHARE_APP_NAME + " " + STORE_PATH;
    /// <summary>
    /// Uses APP_NAME rather than SHARE_APP_NAME, with a newline instead of a space before the store
    /// link.
    /// </summary>
    public static readonly string SHARE_INSTAGRAM_COMMENT = APP_NAME + "\n" + STORE_PATH;

    //文言
    public static readonly string TEXT_ENERGY = "{0}{1}";
    /// <summary>
    /// Format templates for string.Format; one that contains {1} needs two arguments, and passing
    /// fewer throws FormatException.
    /// </summary>
    public static readonly string TEXT_RESULT_PLAYNUM = "{0}";
    public static readonly string TEXT_RESULT_BROKE = "{0}";
    public static readonly string TEXT_RESULT_RANKING = "{0}";
    public static readonly string TEXT_RESULT_TOTAL_POINT2 = "{0}{1}";
    /// <summary>
    /// Value then unit with no separator, e.g. string.Format(TEXT_BIG_VALUE, 12, "万") gives "12万".
    /// </summary>
    public static readonly string TEXT_BIG_VALUE  = "{0}{1}";
    /// <summary>
    /// e.g. level 5 formats as "LV.5".
    /// </summary>
    public static readonly string TEXT_SHOP_LV  = "LV.{0}";
	/// <summary>
	/// Body text of the review prompt; TEXT_REVIEW_YES and TEXT_REVIEW_NO are its two answer
	/// labels.
	/// </summary>
	public static readonly string TEXT_REVIEW  = "プレイ頂きありがとうございます！よろしければレビューで応援コメントをお願いします。";
	public static readonly string TEXT_REVIEW_YES  = "レビューする";
	public static readonly string TEXT_REVIEW_NO  = "レビューしない";

    //パーティトラック
    public static readonly int PARTY_TRACK_ID = 0;
    /// <summary>
    /// Service keys and IDs are plain strings, except PARTY_TRACK_ID and ADSTIR_SPOT, which are
    /// ints.
    /// </summary>
    public static readonly string PARTY_TRACK_KEY = "YOUR_PARTY_TRACK_KEY";
    //I'M AD
    public static readonly string IGA_APP_KEY = "";
    public static readonly string IGA_HASH_KEY = "";
    //NEND
    public static readonly string NEND_KEY = "YOUR_NEND_KEY";
    public static readonly string NEND_ID = "YOUR_NEND_ID";
    //ADSTIR
    public static readonly string ADSTIR_MEDIA_ID = "YOUR_ADSTIR_MEDIA_ID";
    public static readonly int ADSTIR_SPOT = 1;
    //ADMOB BANNER
    public static readonly string ADMOB_BANNER_ID = "YOUR_ADMOB_BANNER_ID";
    //ADMOB RECT
    public static readonly string ADMOB_RECTANGLE_ID = "YOUR_ADMOB_RECTANGLE_ID";
    public static readonly string ADMOB_RECTANGLE2_ID = "YOUR_ADMOB_RECTANGLE2_ID";
    public static readonly string ADMOB_INST_ID = "YOUR_ADMOB_INTERSTITIAL_ID";
    //矩形広告
    public static readonly string URL_AD_RECTANGLE_POPUP = "YOUR_AD_RECTANGLE_POPUP_URL";
    public static readonly string URL_AD_RECTANGLE = "YOUR_AD_RECTANGLE_URL";

    //データ初期化----------------------------------------------------------[
	//アプリ上の能力
	public static readonly ItemData[] Item = {
		new ItemData() { Price = 20, Power = 1f,   PriceRate = "1.3f", PowerRate = 1.08f },
		new ItemData() { Price = 33, Power = 1f,   PriceRate = "1.3f", PowerRate = 1.2f },
		new ItemData() { Price = 26, Power = 1f, PriceRate = "1.3f", PowerRate = 1.05f },
		new ItemData() { Price = 38, Power = 0.5f,   PriceRate = "1.3f", PowerRate = 1.28f },
	};

	//エネルギー計算
	public static readonly CalcEnergyData CalcEnergy = new CalcEnergyData() {
		RateA = 1.3f,	//レベル差分割
		RateB = 3.0f,	//レベル倍率	
		RateC = 100.0f,	//エネルギー倍率	
        RateD = 1.0f,	//ブロック減少係数
        RateSpeed = 0.02f, //ブロック速度影響
        RateSize = 0.3f, //ブロックサイズ影響
	};

	//エネミー
	public static readonly EnemyData[] Enemy = {
        new EnemyData() {
            // The table has 30 rows. Vital grows from 2 to about 7.3 × 10^13 and Point to about
            // 2.4 × 10^14, both well inside long's maximum of about 9.2 × 10^18.
            ID= 1,
			Type = 0,	
			Size = 0.9f, 
			Vital = 2,  
			AppearBalance = 100,	
            AppearLevel = 0,    
			Point = 6
		},
		new EnemyData() { 
            ID= 2,
			Type = 1,	
			Size = 1.1f, 
            Vital = 3, 
			AppearBalance = 100,	
			AppearLevel = 30,
			Point = 7,
		},
		new EnemyData() { 
            ID= 1000,
            Type = 1000,	
			Size = 1f, 
            Vital = 150, 
			AppearBalance = 100,	
            AppearLevel = 100,    
            Point = 500,
        },
		new EnemyData() { 
            ID= 3,
			Type = 100,	
			Size = 1f, 
            Vital = 6,  
			AppearBalance = 100,	
            AppearLevel = 101,   
			Point = 20
		},
		new EnemyData() { 
            ID= 4,
            Type = 101,	
			Size = 1.2f, 
            Vital = 8,  
			AppearBalance = 100,	
            AppearLevel = 175,   
			Point = 28
		},
		new EnemyData() { 
            ID= 1100,
			Type = 1100,	
            Size = 1.1f, 
            Vital = 1720,
			AppearBalance = 100,	
			AppearLevel = 250,
			Point = 6020,
		},
		new EnemyData() { 
            ID= 5,
            Type = 200,	
			Size = 1.2f, 
            Vital = 76, 
			AppearBalance = 100,	
            AppearLevel = 251,   
			Point = 267
		},
		new EnemyData() { 
            ID= 6,
            Type = 201,	
			Size = 1.3f, 
            Vital = 114,   
			AppearBalance = 100,	
            AppearLevel = 350,    
			Point = 400
		},
		new EnemyData() { 
            ID= 1200,
            Type = 1200,	
			Size = 1.2f, 
            Vital = 25425,  
			AppearBalance = 100,	
            AppearLevel = 450,    
			Point = 88988
		},
		new EnemyData() { 
            ID= 7,
            Type = 300,	
			Size = 1.2f, 
            Vital = 1092, 
			AppearBalance = 100,	
            AppearLevel = 451,    
			Point = 3821
		},
		new EnemyData() { 
            ID= 8,
            Type = 301,	
			Size = 1.3f, 
            Vital = 1559, 
			AppearBalance = 100,	
            AppearLevel = 575,    
			Point = 5458
		},
		new EnemyData() { 
            ID= 1300,
			Type = 1300,	
            Size = 1.3f, 
            Vital = 389850,
			AppearBalance = 100,	
			AppearLevel = 700,
			Point = 1364475,
		},
		new EnemyData() { 
            ID= 9,
            Type = 400,	
			Size = 1.3f, 
            Vital = 18057,  
			AppearBalance = 100,	
            AppearLevel = 701,    
			Point = 63201
		},
		new EnemyData() { 
            ID= 10,
            Type = 401,	
			Size = 1.4f, 
            Vital = 24829, 
			AppearBalance = 100,	
            AppearLevel = 850,    
			Point = 86901
		},
		new EnemyData() { 
            ID= 1400,
            Type = 1400,	
			Size = 1.4f, 
            Vital = 6771525,
			AppearBalance = 100,	
            AppearLevel = 1000,   
			Point = 23023185
		},
		new EnemyData() { 
            ID= 11,
            Type = 0,	
			Size = 1.3f, 
            Vital = 300335,
			AppearBalance = 100,	
            AppearLevel = 1001,   
			Point = 1021138
		},
		new EnemyData() { 
            ID= 12,
            Type = 1,	
			Size = 1.4f, 
            Vital = 412960, 
			AppearBalance = 100,	
            AppearLevel = 1175,   
			Point = 1404064
		},
		new EnemyData() { 
            ID= 1500,
			Type = 1500,	
            Size = 1.5f, 
            Vital = 131396400,
			AppearBalance = 100,	
			AppearLevel = 1350,
			Point = 446747760,
			},
		new EnemyData() { 
            ID= 13,
            Type = 100,	
			Size = 1.3f, 
            Vital = 6022335,
			AppearBalance = 100,	
            AppearLevel = 1351,   
			Point = 20475939
		},
		new EnemyData() { 
            ID= 14,
            Type = 101,	
			Size = 1.4f, 
            Vital = 9033503, 
			AppearBalance = 100,	
            AppearLevel = 1550,   
			Point = 30713909
		},
		new EnemyData() { 
            ID= 1600,
            Type = 1600,	
			Size = 1.6f, 
            Vital = 3011167500,
			AppearBalance = 100,	
            AppearLevel = 1750,   
			Point = 10237969500
		},
		new EnemyData() { 
            ID= 15,
            Type = 200,	
			Size = 1.4f, 
            Vital = 133829667, 
			AppearBalance = 100,	
            AppearLevel = 1751,   
			Point = 441637900
		},
		new EnemyData() { 
            ID= 16,
            Type = 201,	
			Size = 1.5f, 
            Vital = 200744500, 
			AppearBalance = 100,	
            AppearLevel = 1975,   
			Point = 662456850
		},
		new EnemyData() { 
            ID= 1700,
            Type = 1700,	
			Size = 1.8f, 
            Vital = 75279187500,
			AppearBalance = 100,	
            AppearLevel = 2200,   
			Point = 248421318750,
		},
		new EnemyData() { 
            ID= 17,
            Type = 300,	
			Size = 1.5f, 
            Vital = 3252060900, 
			AppearBalance = 100,	
            AppearLevel = 2201,   
			Point = 10731800970
		},
		new EnemyData() { 
            ID= 18,
            Type = 301,	
			Size = 1.6f, 
            Vital = 4878091350, 
			AppearBalance = 100,	
            AppearLevel = 2450,   
			Point = 16097701455
		},
		new EnemyData() { 
            ID= 1800,
            Type = 1800,	
			Size = 2f, 
            Vital = 2032538062500,
			AppearBalance = 100,	
            AppearLevel = 2700,   
			Point = 6707375606250
		},
		new EnemyData() { 
            ID= 19,
            Type = 400,	
			Size = 1.6f, 
            Vital = 106431084000, 
			AppearBalance = 100,	
            AppearLevel = 2701,   
			Point = 351222577200
		},
		new EnemyData() { 
            ID= 20,
            Type = 401,	
			Size = 1.7f, 
            Vital = 159646626000, 
			AppearBalance = 100,	
            AppearLevel = 2975,   
            Point = 526833865800
        },
        new EnemyData()
        {
            ID = 1900,
            Type = 1900,
            Size = 2.5f,
            Vital = 73171370250000,
			AppearBalance = 100,	
            AppearLevel = 3250,   
			Point = 241465521825000
        },
	};
	//---------------------------------------------------------------------]

	public static readonly int[] BallVersionUpLevel = new int[] {
		1,
		10,
		25,
		50,
		80,
	};

	/// <summary>
	/// Five ascending thresholds, identical to BallVersionUpLevel; the two arrays are separate, so
	/// editing one leaves the other unchanged.
	/// </summary>
	public static readonly int[] StageVersionUpLevel = new int[] {
		1,
		10,
		25,
		50,
		80,
	};

	/// <summary>
	/// static readonly rather than const because C# cannot declare a Vector3 as const.
	/// </summary>
	public static readonly Vector3 StageCenterPos = new Vector3(10f, 0f, 18f);

    public static readonly float TutorialPauseBallPosY = 6.2f; //チュートリアルの開始ボール座標
    public static readonly float TutorialShotBallPosY = 34f; //チュートリアルの発射ボール座標

	/// <summary>
	/// MAX_STAGE equals the five entries in StageVersionUpLevel and BallVersionUpLevel, and
	/// MAX_BOSS equals the ten Enemy rows whose ID is 1000 or more.
	/// </summary>
	public static readonly int MAX_STAGE = 5;
	public static readonly int MAX_BOSS = 10;

	//ビデオ広告を見た時のリワード倍率（１プレイあたり）
	public static readonly int RATE_VIREO_REWARD = 4;

    public static readonly int TUTORIAL_LAST_NO = 10; //チュートリアル最後

	//エネルギー単位
	public static readonly ValueData[] BigValue = {
		new ValueData("10000", "万"),
		new ValueData("100000000", "億"),
		new ValueData("1000000000000", "兆"),
		new ValueData("10000000000000000", "京"),
		new ValueData("100000000000000000000", "垓"),
		new ValueData("1000000000000000000000000", "秭"),
		new ValueData("10000000000000000000000000000", "穣"),
		new ValueData("100000000000000000000000000000000", "溝"),
		new ValueData("1000000000000000000000000000000000000", "澗"),
		new ValueData("10000000000000000000000000000000000000000", "正"),
		new ValueData("100000000000000000000000000000000000000000000", "載"),
		new ValueData("1000000000000000000000000000000000000000000000000", "極"),
		new ValueData("10000000000000000000000000000000000000000000000000000", "恒"),
		new ValueData("100000000000000000000000000000000000000000000000000000000", "阿"),
		new ValueData("1000000000000000000000000000000000000000000000000000000000000", "那"),
		new ValueData("10000000000000000000000000000000000000000000000000000000000000000", "不"),
		new ValueData("100000000000000000000000000000000000000000000000000000000000000000000", "無"),
		new ValueData("1000000000000000000000000000000000000000000000000000000000000000000000000", "無限大"),
	};

	//ボール速度
	public static readonly float BallSpeed = 18f;
	//ボール最初の最高速度
	public static readonly float BallFirstSpeedMax = 60f;
	//ボール最高速度
	public static readonly float BallSpeedMax = 140f;
	//リリース最大速度
	public static readonly float MaxReleaseSpeed = 200f;

	//ボールスケーリング（通常）
	public static readonly float BallScaling = 1f;
	//ボールスケーリング（パワーアップ時）
	public static readonly float BallScalingMax = 4f;
	//ボールスケーリング射出時
	public static readonly float BallScalingShot = 4.0f;

	//小ボス能力倍率
	public static readonly float SmallBossPerformance = 1f;
	//中ボス能力倍率
	public static readonly float MiddleBossPerformance = 2f;

	//JUST SHOT 倍率
	public static readonly float JustShotRate = 1.1f;
	//JUST SHOT 持続時間
	public static readonly float JustShotSec = 0.04f;

	//JUST SHOT 判定位置
	public static readonly float JustShotJudgePosY = 4.7f;

	//パワーアップ時タップによる倍率
	public static readonly float PowerUpTapRate = 0.01f;

	//レベルアップタイミング
	public static readonly System.Numerics.BigInteger LevelupRate = System.Numerics.BigInteger.Parse("33000000000");

	//POWER UP時エフェクトの番号が変わるテーブル
	public static readonly int[] PowerUpEffectTable = {10, 8, 20, 9, 30, 10, 40, 11, 50, 12, 60, 13, 70, 14, 80, 15, 90, 16, 100, 17};

	/// <summary>
	/// リソース
	/// </summary>
	//prefab

    //ステージのEnemy関係のGameObject名
    public static readonly string PATH_STAGE_ENEMY = "StageUpper";

    //ロード先のEnemyオブジェクトプールとステージのプレハブ
    public static readonly string PATH_ENEMY_POOL = "EnemyPool";
    public static readonly string PATH_STAGE_ROOT = "Stage";
    /// <summary>
    /// Formatted with the stage value, e.g. 2 gives "Stage2", with no zero padding, unlike
    /// PREFAB_BALL's {0:00}.
    /// </summary>
    public static readonly string PATH_STAGE_NO = "Stage{0}";

    //ボール
    public static readonly string PREFAB_BALL = "Prefab/ball{0:00}";

	//ブロック
    public static readonly string PREFAB_BLOCK = "Prefab/Block";
    public static readonly string PREFAB_BLOCK2 = "Prefab/Block2";
    public static readonly string PREFAB_BLOCK3 = "Prefab/Block3";

    //Enemy
    public static readonly string PREFAB_ENEMY0000 = "Prefab/Enemy/Em0000";
    /// <summary>
    /// The four-digit suffixes are the Enemy table's Type values zero-padded, e.g. Type 101 and
    /// Em0101, or Type 1900 and Em1900. Each of the twenty distinct Types in that table has exactly
    /// one path here.
    /// </summary>
    public static readonly string PREFAB_ENEMY0001 = "Prefab/Enemy/Em0001";
    public static readonly string PREFAB_ENEMY0100 = "Prefab/Enemy/Em0100";
    public static readonly string PREFAB_ENEMY0101 = "Prefab/Enemy/Em0101";
    public static readonly string PREFAB_ENEMY0200 = "Prefab/Enemy/Em0200";
    public static readonly string PREFAB_ENEMY0201 = "Prefab/Enemy/Em0201";
    public static readonly string PREFAB_ENEMY0300 = "Prefab/Enemy/Em0300";
    public static readonly string PREFAB_ENEMY0301 = "Prefab/Enemy/Em0301";
    public static readonly string PREFAB_ENEMY0400 = "Prefab/Enemy/Em0400";
    public static readonly string PREFAB_ENEMY0401 = "Prefab/Enemy/Em0401";

    public static readonly string PREFAB_ENEMY1000 = "Prefab/Enemy/Em1000";
    public static readonly string PREFAB_ENEMY1100 = "Prefab/Enemy/Em1100";
    public static readonly string PREFAB_ENEMY1200 = "Prefab/Enemy/Em1200";
    public static readonly string PREFAB_ENEMY1300 = "Prefab/Enemy/Em1300";
    public static readonly string PREFAB_ENEMY1400 = "Prefab/Enemy/Em1400";

    public static readonly string PREFAB_ENEMY1500 = "Prefab/Enemy/Em1500";
    public static readonly string PREFAB_ENEMY1600 = "Prefab/Enemy/Em1600";
    public static readonly string PREFAB_ENEMY1700 = "Prefab/Enemy/Em1700";
    public static readonly string PREFAB_ENEMY1800 = "Prefab/Enemy/Em1800";
    public static readonly string PREFAB_ENEMY1900 = "Prefab/Enemy/Em1900";


    //effect
    public static readonly string EFT_REFLECTION = "Prefab/Effect/Reflection";
    /// <summary>
    /// EffectManager passes these effect paths to Resources.Load through its _Path array. Each is
    /// relative to a Resources folder and has no file extension, and a renamed prefab makes that
    /// load return null.
    /// </summary>
    public static readonly string EFT_REFLECTION_JUST = "Prefab/Effect/Reflection_best";
	public static readonly string EFT_ATTACK			= "Prefab/Effect/PlanetScrape";
	/// <summary>
	/// Ten numbered power-up effects, powup00 to powup09, each listed in EffectManager's _Path for
	/// Def values EFT_POWERUP0 to EFT_POWERUP9.
	/// </summary>
	public static readonly string EFT_POWERUP0			= "Prefab/Effect/powup00";
	public static readonly string EFT_POWERUP1			= "Prefab/Effect/powup01";
	public static readonly string EFT_POWERUP2			= "Prefab/Effect/powup02";
	public static readonly string EFT_POWERUP3			= "Prefab/Effect/powup03";
	public static readonly string EFT_POWERUP4			= "Prefab/Effect/powup04";
	public static readonly string EFT_POWERUP5			= "Prefab/Effect/powup05";
	public static readonly string EFT_POWERUP6			= "Prefab/Effect/powup06";
	public static readonly string EFT_POWERUP7			= "Prefab/Effect/powup07";
	public static readonly string EFT_POWERUP8			= "Prefab/Effect/powup08";
	public static readonly string EFT_POWERUP9			= "Prefab/Effect/powup09";
	/// <summary>
	/// HIERARCHY_CRASH_BOSS shares this path's last segment but starts with "Effect/" instead of
	/// "Prefab/Effect/".
	/// </summary>
	public static readonly string EFT_CRASH_BOSS			= "Prefab/Effect/crash_boss";
	public static readonly string EFT_CRASH_ENEMY			= "Prefab/Effect/crash_enemy";
	public static readonly string EFT_DEAD				= "Prefab/Effect/dead";
	public static readonly string EFT_BOOST_FIRST		= "Prefab/Effect/boost_first";
	public static readonly string EFT_BOOST_SECOND		= "Prefab/Effect/boost_second";
	public static readonly string EFT_BULLET			= "Prefab/Effect/bullet";
	public static readonly string EFT_TAP_END			= "Prefab/Effect/tap_end";

	//傷を受けた時のサウンド
	public static readonly string SOUND_BREAK_ENEMY		= "Sound/Se/break_enemy";

	//Hierarchy_Effect
	public static readonly string HIERARCHY_PARTICLE = "Effect";
	/// <summary>
	/// EffectManager finds HIERARCHY_PARTICLE with GameObject.Find in Start, so an active scene
	/// object with that name must exist by then; all pooled effects are parented to it.
	/// </summary>
	public static readonly string HIERARCHY_CRASH_BOSS = "Effect/crash_boss";

}
