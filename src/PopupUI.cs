using UnityEngine;

public class PopupUI : MonoBehaviour
{
	public GameObject PopupBg;	// ポップアップ背景

	// Use this for initialization
	void Start()
	{
		Singleton<UIManager>.Instance.IsPopup = false;
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}

	private void SendMessageOpenPopup()
	{
		PopupBg.SetActive( true );

		Singleton<UIManager>.Instance.IsPopup = true;
	}

	private void SendMessageClosePopup()
	{
		PopupBg.SetActive( false );

		Singleton<UIManager>.Instance.IsPopup = false;
	}
}
