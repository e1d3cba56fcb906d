/// <summary>
/// Popup shown when the ball drops out during play.
/// </summary>
public class Failure : PopupBase
{
}
