/// <summary>
/// Popup shown by UIManager.OnSuccess.
/// </summary>
public class ResultPopup : PopupBase
{
}
