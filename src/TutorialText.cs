/*
 * Shows tutorial messages as a typewriter reveal and reports taps to TutorialManager. Show stores
 * a message and resets the reveal state. Update adds characters over time, completes the reveal
 * early on a tap, and after completion turns a tap into IsTap. IsFinishMessage and IsTap are the
 * flags TutorialManager polls to end text steps. Hide stops taps and deactivates the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialText : MonoBehaviour
{
    public GameObject Root;
    public GameObject Arrow;
    public Text Text;

    /// <summary>
    /// Set by Show and cleared by Hide. Releases of the mouse button are ignored while it is false.
    /// </summary>
    private bool _IsEnableTap;
    private bool _IsTap;
    public bool IsTap
    {
        get { return _IsTap; }
        set { _IsTap = value; }
    }
    private string _Message;
    /// <summary>
    /// Count of revealed characters, kept as a float so fractional progress builds up across
    /// frames.
    /// </summary>
    private float _Timer;
    private bool _FinishedDisplay;
    private bool _IsArrow;

    public bool IsFinishMessage
    {
        get { return _FinishedDisplay; }
    }

    public bool IsShow
    {
        get { return Root.activeSelf; }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Releasing the mouse button counts as a tap. The first tap during a reveal only completes
        // the text, and a second tap is needed to set IsTap.
        if (_IsEnableTap && Input.GetMouseButtonUp(0))
        {
            if (_FinishedDisplay)
            {
                _IsTap = true;
            }
            else
            {
                // The reveal block below then clamps to the full length in this same frame, marks
                // the message finished and shows the arrow.
                _Timer = _Message.Length;
            }
        }
        if (!_FinishedDisplay && _Message != null)
        {
            // Reveals 25 characters per second. For example, a 50-character message takes 2
            // seconds.
            _Timer += Time.deltaTime * 25.0f;
            int length = (int)_Timer;
            if (length >= _Message.Length)
            {
                length = _Message.Length;
                _FinishedDisplay = true;
                if (_IsArrow)
                {
                    Arrow.SetActive(true);
                }
            }
            string message = _Message.Substring(0, length);
            int substr = message.LastIndexOf("<");
            // When the cut would end inside a tag, the reveal jumps past the next closing tag
            // so that partial rich-text markup is never shown.
            if (substr >= 0 && message.IndexOf(">", substr) < 0)
            {
                // Example: for "a<b>cd</b>e" cut at 3 ("a<b"), "</" is found at 6 and ">" at 9.
                // _Timer becomes 10, so the text shows "a<b>cd</b>".
                substr = _Message.IndexOf("</", substr);
                substr = _Message.IndexOf(">", substr + 1);
                _Timer = substr + 1;
                message = _Message.Substring(0, (int)_Timer);
            }
            Text.text = message;
        }
    }

    public void Show(string text, bool arrow = false)
    {
        Root.SetActive(true);
        Arrow.SetActive(false);
        _Message = text;
        // Text is cleared here so the new message starts empty, because Update first writes text
        // on the next frame.
        Text.text = string.Empty;
        _Timer = 0.0f;
        _IsEnableTap = true;
        _IsTap = false;
        _FinishedDisplay = false;
        _IsArrow = arrow;
    }

    public void Hide()
    {
        Text.text = null;
        _IsEnableTap = false;
        _IsTap = false;
        Root.SetActive(false);
        Arrow.SetActive(false);
        _IsArrow = false;
    }

    public void SetArrow()
    {
        Arrow.SetActive(true);
    }

    /// <summary>
    /// Clears the text along with the size change. The stored message is kept.
    /// </summary>
    public void SetFontSize(int size)
    {
        Text.text = string.Empty;
        Text.fontSize = size;
    }
}
