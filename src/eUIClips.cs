/// <summary>
/// Three UI character clips, with Max equal to 3.
/// </summary>
public enum eUIClips
{
	Idle,
	RandomIdle,
	DemoMove,
	Max
}
