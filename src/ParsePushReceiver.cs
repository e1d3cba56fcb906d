/*
 * On Android, passes each Parse push notification's payload string, together with the current
 * Unity activity, to the Java helper's handler.
 */
using UnityEngine;
using Parse;

public class ParsePushReceiver : MonoBehaviour
{
	private void Awake()
	{
		// Each Awake adds one more handler to this static event.
		ParsePush.ParsePushNotificationReceived += ( object sender, ParsePushNotificationEventArgs args ) => {

			AndroidJavaClass jc = new AndroidJavaClass( "com.parse.ParsePushUnityHelper" );
			AndroidJavaClass jcUnityPlayer = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" );
			AndroidJavaObject currentActivity = jcUnityPlayer.GetStatic<AndroidJavaObject>( "currentActivity" );
			jc.CallStatic( "handleParsePushNotificationReceived", currentActivity, args.StringPayload );
		};
	}

	// Update is called once per frame
	void Update () {
	
	}
}
