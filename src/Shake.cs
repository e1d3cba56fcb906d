using UnityEngine;

/// <summary>
/// Jitters the object around SavePosition for a while, then puts it back there and calls back.
/// </summary>
public class Shake : MonoBehaviour
{
	private static readonly float Width = 0.1f;

	public Vector3 SavePosition;

	private System.Action _Callback;
	private float _Timer;

	public void StartShake( System.Action cb, float sec )
	{
		SavePosition = transform.position;
		_Callback = cb;
		_Timer = sec;
	}

	private void Update()
	{
		if( _Callback == null ) return;

		_Timer -= Time.deltaTime;
		if( _Timer > 0f )
		{
			transform.position = SavePosition + new Vector3( Random.Range( -Width, Width ), Random.Range( -Width, Width ) );
			return;
		}

		transform.position = SavePosition;
		System.Action cb = _Callback;
		_Callback = null;
		cb();
	}
}
