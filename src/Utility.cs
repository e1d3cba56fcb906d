/*
 * Shared helpers: random integers, one-shot timers on their own objects, big numbers written with
 * a unit, and sizes scaled to the screen.
 */
using UnityEngine;
using System.Numerics;

/// <summary>
/// Small helpers shared by the scripts.
/// </summary>
public class Utility
{
	public static void Nothing()
	{
	}

	// max is excluded
	public static int GetRandom( int min, int max )
	{
		// Unity's integer Range leaves out max, so GetRandom(0, 3) gives 0, 1 or 2.
		return UnityEngine.Random.Range( min, max );
	}

	//------------------------
	// sec秒後に一度だけcbを呼ぶ
	//------------------------
	public static void SetTimer( float sec, System.Action cb )
	{
		// Each call makes its own object, which destroys itself once the time runs out.
		Timer timer = new GameObject( "Timer" ).AddComponent<Timer>();
		timer.Sec = sec;
		timer.Callback = cb;
	}

	private class Timer : MonoBehaviour
	{
		public float Sec;
		public System.Action Callback;

		private void Update()
		{
			Sec -= Time.deltaTime;
			if( Sec <= 0f )
			{
				// Unity destroys the object at the end of the frame, so the callback still runs
				// here and runs only once.
				Destroy( gameObject );
				Callback();
			}
		}
	}

	//------------------------
	// 大きな数を単位付きで表示（123456 → "12","万"）
	//------------------------
	public static string GetTextBigValue( string format, BigInteger value )
	{
		// The loop goes from the last entry down, and the first unit not above the value wins; a
		// value below every unit is shown as is. The division truncates.
		for( int i = Define.BigValue.Length - 1; i >= 0; i-- )
		{
			if( value >= Define.BigValue[i].Value )
			{
				return string.Format( format, value / Define.BigValue[i].Value, Define.BigValue[i].Unit );
			}
		}
		return string.Format( format, value, string.Empty );
	}

	public static float GetScreenScale()
	{
		return Screen.dpi / 160f;
	}

	public static int ScalingWidth( int width )
	{
		// The int product is taken before the division, e.g. 100 on a screen twice the base width
		// gives 200.
		return ( int )( width * Resolution.width / Define.BASE_SCREEN_WIDTH );
	}

	public static int ScalingHeight( int height )
	{
		return ( int )( height * Resolution.height / Define.BASE_SCREEN_HEIGHT );
	}
}
