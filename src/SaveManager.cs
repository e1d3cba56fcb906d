/*
 * Keeps the play data and settings in one object, which Awake reads as JSON from Define.SAVE_FILE,
 * or builds from defaults when no file exists. Callers change Param or Config in place and call
 * Save to write the whole object back. Point totals are strings so they can hold BigInteger
 * values.
 */
using UnityEngine;
using System.IO;
using System.Text.Json;

/// <summary>
/// The saved play data: loaded from Define.SAVE_FILE when it wakes, written back by Save().
/// </summary>
public class SaveManager : Singleton<SaveManager>
{
	public class ParamData
	{
		public int PlayNum;
		public string Point = "0";
		public string TotalPoint = "0";
		public int BallSize = 1;
		public int BallPower = 1;
		public int BallSpeed = 1;
		public int BallGrowth = 1;
		public int StageLevel;
		public int StageProgress;
	}

	public class ConfigData
	{
		public bool IsReview;
		public int ReviewInterval = Define.REVIEW_INTERVAL;
		public int TutorialNo;
	}

	private class SaveData
	{
		public ParamData Param = new ParamData();
		public ConfigData Config = new ConfigData();
	}

	/// <summary>
	/// The data classes use public fields, which System.Text.Json skips unless IncludeFields is
	/// set.
	/// </summary>
	private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

	private SaveData _Data;

	public ParamData Param { get { return _Data.Param; } }
	public ConfigData Config { get { return _Data.Config; } }

	private void Awake()
	{
		// Loading in Awake makes the data ready before any Start reads it. Fields missing from the
		// file keep their initializer defaults.
		_Data = File.Exists( Define.SAVE_FILE ) ? JsonSerializer.Deserialize<SaveData>( File.ReadAllText( Define.SAVE_FILE ), Options ) : new SaveData();
	}

	public void Save()
	{
		File.WriteAllText( Define.SAVE_FILE, JsonSerializer.Serialize( _Data, Options ) );
	}
}
