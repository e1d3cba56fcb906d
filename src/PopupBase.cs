/*
 * Base popup that counts open popups in UIManager.StackPopup. Every open sends
 * SendMessageOpenPopup to this GameObject, but SendMessageClosePopup is sent only when the count
 * drops to zero or below.
 */
using UnityEngine;

public class PopupBase : MonoBehaviour
{
	public GameObject UI;	// ポップアップＵＩ


	//------------------------
	// 表示
	//------------------------
	public virtual void OnOpen()
	{
		gameObject.SendMessage( "SendMessageOpenPopup" );

		UI.SetActive( true );

		Singleton<UIManager>.Instance.StackPopup++;
	}

	//------------------------
	// 非表示
	//------------------------
	public virtual void OnClose()
	{
		UI.SetActive( false );

		Singleton<UIManager>.Instance.StackPopup--;
		if( Singleton<UIManager>.Instance.StackPopup <= 0 )
		{
			gameObject.SendMessage( "SendMessageClosePopup" );
		}
	}
}
