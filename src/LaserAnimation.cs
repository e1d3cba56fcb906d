/*
 * Pushes the public Type value into the Animator's "Type" integer, rechecking each frame until the
 * Animator reports that value, and then stops.
 */
using UnityEngine;

public class LaserAnimation : MonoBehaviour
{
	//==========================================================
	// 公開変数
	//==========================================================
	public int Type;	// 1～3:発射前、4:発射直前、5:発射

	//==========================================================
	// メンバー変数
	//==========================================================
	private System.Action _Update;

	//==========================================================
	// 処理
	//==========================================================
	//------------------------
	// 初期化
	//------------------------
	private void Start()
	{
		_Update = UpdateSetParam;
	}

	//------------------------
	// 更新
	//------------------------
	private void Update()
	{
		_Update();
	}

	//------------------------
	// パラメータセット
	//------------------------
	private void UpdateSetParam()
	{
		// Once the Animator matches, the delegate idles, so any later change to Type is not sent.
		if( GetComponent<Animator>().GetInteger( "Type" ) == Type )
		{
			_Update = Utility.Nothing;
		}
		else
		{
			GetComponent<Animator>().SetInteger( "Type", Type );
		}
	}
}
