/*
 * Tracks shared UI state and opens result and failure screens, and decides whether a screen tap
 * counts. Popup and ad-popup changes are requested through setters, then applied in the next
 * Update. IsTap accepts a mouse-button release only when no ad popup is open, no button was tapped
 * that frame, and the tutorial's current command allows screen taps. ShowAlert hands a dialog to
 * the Plugins layer, and the reply arrives by name at SendMessageAlert, which runs the stored
 * callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIManager : Singleton<UIManager>
{
    private bool _IsPopup;
    private bool _ReqPopup;
    /// <summary>
    /// Writes only record a request, which Update copies into _IsPopup. A new value is therefore
    /// read back from the next Update on.
    /// </summary>
    public bool IsPopup
    {
        get { return _IsPopup; }
        set { _ReqPopup = value; }
    }

    public bool IsButtonControl { get; set; }
    public bool IsShowAlert { get; private set; }
    public int StackPopup { get; set; }

    private bool _IsOpenAdPopup;
    private bool _ReqCloseAdPopup;

    /// <summary>
    /// Cleared in LateUpdate, so a true value suppresses IsTap only within the frame it was set in.
    /// </summary>
    public bool IsTapButton { get; set; }

    private Failure _Failure;
    private ResultPopup _Success;
    private Result _Result;
    private System.Action _Decide;
    private System.Action _Cancel;

    public Result Result
    {
        get { return _Result; }
    }

    // Use this for initialization
    void Start()
    {
        _IsPopup = false;
        _ReqPopup = false;
        IsButtonControl = false;
        StackPopup = 0;


        // Finds the canvas by the name "Canvas" and takes the Failure, ResultPopup and Result
        // components from that one object.
        GameObject canvas = GameObject.Find("Canvas");
        _Failure = canvas.GetComponent<Failure>();
        _Success = canvas.GetComponent<ResultPopup>();
        _Result = canvas.GetComponent<Result>();
    }
	
	// Update is called once per frame
	void Update()
    {
        if (_IsPopup != _ReqPopup)
        {
            _IsPopup = _ReqPopup;
        }
        // A close request clears the open flag on the Update after CloseAdPopup is called.
        if (_ReqCloseAdPopup)
        {
            _ReqCloseAdPopup = false;
            _IsOpenAdPopup = false;
        }
        // Any accepted tap clears IsButtonControl.
        if (IsTap())
        {
            IsButtonControl = false;
        }
	}

    public void LateUpdate()
    {
        IsTapButton = false;
    }

   public void OnFailure()
    {
        _Failure.OnOpen();
        Singleton<SoundManager>.Instance.PlaySe(SoundManager.Se.Failure);
    }

    public void OnSuccess()
    {
        _Success.OnOpen();
    }

    public void OnResult()
    {
        _Result.OnShow();
    }

    public void ShowAlert(string msg, string decide, string cancel = null, System.Action cb_decide = null, System.Action cb_cancel = null)
    {
        IsShowAlert = true;
        _Decide = cb_decide;
        _Cancel = cb_cancel;
        // The cancel label is passed before the decide label. "Manager" and "SendMessageAlert"
        // name the object and method that get the reply.
        Plugins.ShowAlert(null, msg, cancel, decide, "Manager", "SendMessageAlert");
    }

    void SendMessageAlert(string id)
    {
        IsShowAlert = false;
        // "0" runs the decide callback and "1" runs the cancel callback. Any other id only clears
        // IsShowAlert. A null callback is skipped.
        switch (id)
        {
            case "0":
                if (_Decide != null)
                {
                    _Decide();
                }
                break;

            case "1":
                if (_Cancel != null)
                {
                    _Cancel();
                }
                break;
        }
    }

    public void CloseAdPopup()
    {
        // 広告が起動中のポップアップを閉じる場合は広告を閉じてからポップアップを閉じる処理を
        // 正しく機能させるようにする
        // _ReqCloseAdPopupはコールドリスタートで正しくでない場合に初期化するためにある
        _ReqCloseAdPopup = true;
    }

    // タップしたかどうか調べる
    public bool IsTap()
    {
        // Every part must hold: a mouse-button release this frame, no open ad popup, no button tap
        // this frame, and the tutorial allowing taps.
        return Input.GetMouseButtonUp(0) && !_IsOpenAdPopup && !IsTapButton && IsTutorialTap();
    }

    // チュートリアル中のみ判定
    private bool IsTutorialTap()
    {
        bool ret = true;

        // Outside the tutorial, or with no TutorialManager instance, taps are always allowed.
        if (TutorialManager.Instance != null
            && TutorialManager.Instance.IsTutorial)
        {
            // During the tutorial, only the tap and wait commands accept screen taps, so taps on
            // text steps do not reach gameplay through IsTap.
            switch (TutorialManager.Instance.CurrentCmd)
            {
                case TutorialCommand.Cmd.TapScreen:
                case TutorialCommand.Cmd.TapButton:
                case TutorialCommand.Cmd.WaitShot:
                case TutorialCommand.Cmd.WaitResult:
                    ret = true;
                    break;

                default:
                    ret = false;
                    break;
            }
        }
        return ret;
    }

    /// <summary>
    /// Keys are slash-separated labels for parts of start-up work, and every counter starts at 0.
    /// </summary>
    private static Dictionary<string, int> DebugTimer = new Dictionary<string, int>()
    {
        {@"UIManager.Start",0 },
        {@"UIManager.Start/sub1", 0 },
        {@"UIManager.Start/sub2", 0 },
        {@"UIManager.Start/Scene.Awake/AdBanner", 0 },
        {@"UIManager.Start/Scene.Awake/AdBanner/Show", 0 },
        {@"UIManager.Start/Scene.Awake/BottomUI.Awake", 0 },
        {@"UIManager.Start/Scene.Awake/Result.Awake", 0 },
        {@"UIManager.Start/Scene.Awake/Result.Start", 0 },
        {@"UIManager.Start/Scene.Awake/Item", 0 },
        {@"CalcRadius", 0 },
        {@"CalcMass", 0 },
        {@"GachaController.Start", 0 },
        {@"GachaController.Start/sub1", 0 },
        {@"GachaController.Start/CreateBottomItem", 0 },
        {@"GachaController.Start/CreateBottomItem/1 asset", 0 },
        {@"GachaController.Start/CreateBottomItem/2 tab", 0 },
        {@"GachaController.Start/CreateBottomItem/3 list", 0 },
        {@"GachaController.Start/CreateBottomItem/4 addlist", 0 },
        {@"GachaController.Start/CreateBottomItem/5 else", 0 },
        {@"GachaController.Start/CreateEventData", 0 },
        {@"GachaController.Start/CreateEventData/1 gen", 0 },
        {@"GachaController.Start/CreateEventData/2 add", 0 },
        {@"GachaController.Start/CreateEventData/3 else", 0 },
        {@"GachaController.Start/CreateAvailableGacha", 0 },
        {@"GachaController.Start/CreateAvailableGacha/1 foreach", 0 },
        {@"GachaController.Start/CreateAvailableGacha/2 add", 0 },
        {@"GachaController.Start/CreateAvailableGacha/3 activate", 0 },
        {@"GachaController.Start/CreateAvailableGacha/4 sb", 0 },
        {@"GachaController.Start/CreateAvailableGacha/5 swap", 0 },
        {@"GachaController.Start/CreateAvailableGacha/6 topware", 0 },
        {@"GachaController.Start/CreateAvailableGacha/7 async asset", 0 },
        {@"GachaController.Start/CreateUnAvailableGacha", 0 },
        {@"GachaController.Start/OpenDefaultList", 0 },
        {@"GachaController.Start/OpenDefaultList/Open2", 0 },
        {@"GachaController.Start/OpenDefaultList/Open3 tweenstop", 0 },
        {@"GachaController.Start/OpenDefaultList/Open4 tweenstart", 0 },
        {@"MyAssetController.Start", 0 },
        {@"MyAssetController.Start/sub1", 0 },
        {@"MyAssetController.Start/AssetCHeck", 0 },
        {@"MyAssetController.Start/Inst1 Asset", 0 },
        {@"MyAssetController.Start/Inst2 ", 0 },
        {@"Failure.Awake", 0 },
        {@"Failure.Start", 0 },
        {@"Retry.Awake", 0 },
        {@"ComboFrame.Awake", 0 },
        {@"Option.Awake", 0 },
        {@"Power.Awake", 0 },
        {@"Gacha.Awake", 0 },
        {@"Result.Awake", 0 },
        {@"Result.Start", 0 },
        {@"ShopPopup.Awake", 0 },
        {@"ShopValue.Awake", 0 },
        {@"Manager.Start",0 },
        {@"Ball.Awake", 0 },
        {@"AdBanner.Awake", 0 },
        {@"AdBanner.Start", 0 },
        {@"ResultPopup.Awake", 0 },
    };
}
