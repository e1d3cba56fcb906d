/*
 * Gives each Se member its own AudioSource, made in Awake and indexed by the member's numeric
 * value. Play, stop and is-playing calls go to that one source.
 */
using UnityEngine;

/// <summary>
/// Sound effects, one AudioSource per Se with its clip from "Sound/Se/".
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
	public enum Se
	{
		Dead,
		ReleaseBall,
		BattleBoss,
		Failure,
		Decide,
	}

	private AudioSource[] _Se;

	private void Awake()
	{
		_Se = new AudioSource[System.Enum.GetValues( typeof( Se ) ).Length];
		for( int i = 0; i < _Se.Length; i++ )
		{
			_Se[i] = gameObject.AddComponent<AudioSource>();
			// The clip path ends in the member's name, e.g. "Sound/Se/Dead". The loop relies on
			// the members running from 0 without gaps.
			_Se[i].clip = Resources.Load<AudioClip>( "Sound/Se/" + ( Se )i );
		}
	}

	public void PlaySe( Se se )
	{
		_Se[( int )se].Play();
	}

	public void StopSe( Se se )
	{
		_Se[( int )se].Stop();
	}

	public bool PlayingSe( Se se )
	{
		return _Se[( int )se].isPlaying;
	}
}
