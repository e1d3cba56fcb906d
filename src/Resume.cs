using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opened when the pause closes: counts down with the game still held, then closes itself and
/// play goes on.
/// </summary>
public class Resume : PopupBase
{
	private static readonly float CountSec = 3f;

	public Text TextCount;

	private float _Timer;

	public override void OnOpen()
	{
		base.OnOpen();

		_Timer = CountSec;
		Time.timeScale = 0f;
	}

	public override void OnClose()
	{
		base.OnClose();

		Time.timeScale = 1f;
	}

	private void Update()
	{
		if( !UI.activeSelf ) return;

		_Timer -= Time.unscaledDeltaTime;
		TextCount.text = string.Format( "{0}", Mathf.CeilToInt( _Timer ) );
		if( _Timer <= 0f )
		{
			OnClose();
		}
	}
}
