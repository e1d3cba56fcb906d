using UnityEngine;

/// <summary>
/// Base of the managers: Instance is the one object of type T in the scene, or null when the
/// scene holds none.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _Instance;

	public static T Instance
	{
		get
		{
			// A destroyed instance from the previous scene equals null, so the new one is found.
			if( _Instance == null )
			{
				_Instance = FindObjectOfType<T>();
			}
			return _Instance;
		}
	}
}
