/*
 * Plays the tutorial script as a small state machine driven by Unity's frame loop. Start reads the
 * saved tutorial number to pick the first table, and Run or RunBoss sets the first step going
 * after the end of a frame. ExecCommand fetches the next Data from the list chosen by Type,
 * applies any immediate effect and installs a _Result predicate. Update polls that predicate each
 * frame and fetches the next step as soon as it returns true. Other code ends the action steps by
 * setting IsEndAction, and it queries the current command through IsTapButton and IsActiveButton.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : Singleton<TutorialManager>
{
    public TutorialText TextPanel;
    public GameObject Splash;

    public bool IsTutorial { get; set; }
    public bool IsEndAction { get; set; }

    /// <summary>
    /// Index of the next step in the current list. It goes back to 0 on ChangeTable and when the
    /// list runs out.
    /// </summary>
    private int _Progress;

    private TutorialCommand.Cmd _Cmd;
    private object _Param;
    private TutorialCommand.Button _Button;
    /// <summary>
    /// Invoked each frame before _Result is checked. ExecCommand clears it at every step.
    /// </summary>
    private System.Action _Update;
    /// <summary>
    /// Completion test for the current step. Null means nothing is polled.
    /// </summary>
    private System.Func<bool> _Result;
    private float _Timer;
    private float _Dist;
    private GameObject _ViewObject;
    private GameObject _TapNavi;
    /// <summary>
    /// Row of TutorialMessage.TextBoss used by TextTapAll. RunBoss sets it.
    /// </summary>
    private int _BossIndex;

    public TutorialCommand.Cmd CurrentCmd
    {
        get { return _Cmd; }
    }

    public object CurrentParam
    {
        get { return _Param; }
    }

    public TutorialCommand.Type Type
    {
        get; set;
    }

    // Use this for initialization
    void Start()
    {
        IsTutorial = false;
        Type = TutorialCommand.Type.None;
        // 0 starts from the splash with the splash image visible, 1 resumes at the Result list and
        // 2 at Result2. Any other saved value leaves IsTutorial false, so Run does nothing.
        switch (SaveManager.Instance.Config.TutorialNo)
        {
            case 0:
                IsTutorial = true;
                Type = TutorialCommand.Type.Splash;
                Splash.SetActive(true);
                Run();
                break;
            case 1:
                IsTutorial = true;
                Type = TutorialCommand.Type.Result;
                Run();
                break;
            case 2:
                IsTutorial = true;
                Type = TutorialCommand.Type.Result2;
                Run();
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (_Update != null) _Update();
        // The new step's predicate is first checked on the next frame, because ExecCommand
        // replaces _Result inside this call.
        if (_Result != null && _Result())
        {
            ExecCommand();
        }
    }

    public void Run()
    {
        // RunBoss skips this check, so boss text plays even when IsTutorial is false.
        if (IsTutorial)
        {
            TextPanel.gameObject.SetActive(true);
            StartCoroutine(StartCommand());
        }
    }

    public void RunBoss(int index)
    {
        Type = TutorialCommand.Type.Boss;
        // _Progress is not reset here. The Boss list starts at 0 only if the previous list ended
        // through the catch or a ChangeTable.
        _BossIndex = index;
        TextPanel.gameObject.SetActive(true);
        StartCoroutine(StartCommand());
    }

    // 行動順指定
    private IEnumerator StartCommand()
    {
        // Deferring to the end of the frame lets the objects of the current frame finish their own
        // updates before the first step runs.
        yield return new WaitForEndOfFrame();
        ExecCommand();
    }

    // コマンドを実行する
    private void ExecCommand()
    {
        TutorialCommand.Data data = null;
        string[] tutorial_text = null;
        try
        {
            switch (Type)
            {
                case TutorialCommand.Type.Splash:
                    // The post-increment reads the current step and advances at once, so _Progress
                    // already points at the following step while this one runs.
                    data = TutorialCommand.Tutorial0[_Progress++];
                    tutorial_text = TutorialMessage.Text0;
                    break;

                case TutorialCommand.Type.PreGame:
                    data = TutorialCommand.Tutorial1[_Progress++];
                    tutorial_text = TutorialMessage.Text1;
                    break;

                case TutorialCommand.Type.Tap:
                    data = TutorialCommand.Tutorial2[_Progress++];
                    tutorial_text = TutorialMessage.Text2;
                    break;

                case TutorialCommand.Type.Shot:
                    data = TutorialCommand.Tutorial3[_Progress++];
                    tutorial_text = TutorialMessage.Text3;
                    break;

                case TutorialCommand.Type.Result:
                    data = TutorialCommand.Tutorial4[_Progress++];
                    tutorial_text = TutorialMessage.Text4;
                    break;

                case TutorialCommand.Type.Result2:
                    data = TutorialCommand.Tutorial5[_Progress++];
                    tutorial_text = TutorialMessage.Text5;
                    break;

                case TutorialCommand.Type.Boss:
                    data = TutorialCommand.Boss[_Progress++];
                    break;

                default:
                    // Type None loads no step and leaves the earlier delegates in place.
                    return;
            }
        }
        catch
        {
            _Progress = 0;
            _Update = null;
            _Result = null;
            return;
        }

        _Cmd = data.Command;
        _Param = data.Param;
        // Clearing the delegates and IsEndAction before each step keeps a predicate or completion
        // flag from the previous step from ending this one early.
        _Result = null;
        _Update = null;
        IsEndAction = false;
        switch (_Cmd)
        {
            case TutorialCommand.Cmd.TextTap:
                // A null Param keeps whatever text is already showing and only waits for a tap.
                // TextPanel.IsTap becomes true only after the message is fully revealed.
                if (_Param != null)
                {
                    TextPanel.Show(tutorial_text[(int)_Param], true);
                }
                _Result = () =>
                {
                    return TextPanel.IsTap;
                };
                break;

            case TutorialCommand.Cmd.Text:
                // Shown without the arrow. The step ends as soon as the reveal finishes, with no
                // tap needed.
                TextPanel.Show(tutorial_text[(int)_Param]);
                _Result = () =>
                {
                    return TextPanel.IsFinishMessage;
                };
                break;

            case TutorialCommand.Cmd.TextHide:
                TextPanel.Hide();
                _Result = () =>
                {
                    return true;
                };
                break;

            case TutorialCommand.Cmd.Wait:
                _Timer = 0.0f;
                // Time adds up each frame from zero. With Param 0.5f at 60 frames per second, the
                // step ends after about 30 frames.
                _Result = () =>
                {
                    _Timer += Time.deltaTime;
                    float wait = (float)_Param;
                    if (_Timer >= wait)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                };
                break;

            case TutorialCommand.Cmd.TextTapOnly:
                _Timer = 0.0f;
                // Leaves the current text in place and clears any earlier tap, so this step needs
                // a fresh tap after the message finishes.
                TextPanel.IsTap = false;
                TextPanel.SetArrow();
                _Result = () =>
                {
                    return TextPanel.IsFinishMessage && TextPanel.IsTap;
                };
                break;


            case TutorialCommand.Cmd.TextTapAll:
                int index = 0;
                tutorial_text = TutorialMessage.TextBoss[_BossIndex];
                TextPanel.Show(tutorial_text[index], true);
                _Result = () =>
                {
                    if (TextPanel.IsTap)
                    {
                        index++;
                        if (index >= tutorial_text.Length)
                        {
                            return true;
                        }
                        TextPanel.Show(tutorial_text[index], true);
                    }
                    return false;
                };
                break;

            case TutorialCommand.Cmd.HideSplash:
                _Timer = 1.0f;
                _Result = () =>
                {
                    // _Timer falls from 1 to 0 at a rate of 1/Param per second. With Param 1.0f
                    // the fade takes 1 second, and with 2.0f it would take 2. Mathf.Lerp clamps,
                    // so alpha equals _Timer held within 0 to 1.
                    _Timer -= Time.deltaTime * (1.0f / (float)_Param);
                    Color color = Splash.GetComponent<Image>().color;
                    color.a = Mathf.Lerp(0.0f, 1.0f, _Timer);
                    Splash.GetComponent<Image>().color = color;

                    if (_Timer <= 0.0f)
                    {
                        Splash.SetActive(false);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                };
                break;

            case TutorialCommand.Cmd.ChangeTable:
                // Because Type and _Progress change before the next fetch, that fetch reads entry
                // 0 of the new list and its text array.
                _Progress = 0;
                Type = (TutorialCommand.Type)_Param;
                _Result = () =>
                {
                    return true;
                };
                break;

            case TutorialCommand.Cmd.Reflection:
                _Result = () =>
                {
                    // Waits until the ball's Rigidbody2D is kinematic.
                    return GameManager.Instance.BallObject.GetComponent<Rigidbody2D>().isKinematic;
                };
                break;

            case TutorialCommand.Cmd.Pause:
                GameManager.Instance.IsPause = (bool)_Param;
                _Result = () =>
                {
                    return true;
                };
                break;

            case TutorialCommand.Cmd.TapScreen:
            case TutorialCommand.Cmd.TapButton:
            case TutorialCommand.Cmd.WaitShot:
            case TutorialCommand.Cmd.WaitResult:
            case TutorialCommand.Cmd.PowerUp:

                // These steps end only when other code sets IsEndAction to true. ExecCommand
                // cleared it just above.
                _Result = () =>
                {
                    return IsEndAction;
                };
                break;

            case TutorialCommand.Cmd.Point:
                // The point animation gets the amount from the step, for example 1000 in
                // Tutorial4. The step then waits for IsEndAction like the action steps.
                UIManager.Instance.Result.StartAddPoint((int)_Param);
                _Result = () =>
                {
                    return IsEndAction;
                };
                break;

            case TutorialCommand.Cmd.Save:
                // The saved number is the value Start switches on at the next launch.
                SaveManager.Instance.Config.TutorialNo = (int)_Param;
                SaveManager.Instance.Save();
                _Result = () =>
                {
                    return true;
                };
                break;

            case TutorialCommand.Cmd.ShowAd:
                // Moves on the frame after the ad is requested and does not wait for it to close.
                AdRectangle.Show(AdRectangle.AdType.Result);
                _Result = () =>
                {
                    return true;
                };
                break;
        }
    }

    public bool IsActiveButton(TutorialCommand.Button button)
    {
        // チュートリアル以外は常にOK
        if (!IsTutorial) return true;

        // _Button is compared as it stands, and it starts as None.
        if (_Button == button)
        {
            return true;
        }
        return false;
    }

    public bool IsTapButton(TutorialCommand.Button button)
    {
        // チュートリアル以外はボタンをタップできない
        if (!IsTutorial) return false;

        // チュートリアル中に指示のないボタンは押せない
        if (CurrentCmd != TutorialCommand.Cmd.TapButton) return false;
        // The cast runs only after the command check, so it unboxes only the Button parameter of a
        // TapButton step.
        if ((TutorialCommand.Button)CurrentParam != button) return false;

        return true;
    }

    public bool IsShowText()
    {
        if (!IsTutorial) return false;
        // Reports whether the panel's root object is active.
        return TextPanel.IsShow;
    }
}
