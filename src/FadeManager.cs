/// <summary>
/// Screen fades; IsTransition is true while one runs.
/// </summary>
public class FadeManager : Singleton<FadeManager>
{
	public bool IsTransition { get; set; }
}
