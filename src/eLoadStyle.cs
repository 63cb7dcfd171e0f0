/// <summary>
/// How LoadingManager loads a scene: the direct styles replace the loaded scenes, the additive
/// ones keep them; the async styles load over the next frames.
/// </summary>
public enum eLoadStyle
{
	LOAD_DIRECT,
	LOAD_ASYNC,
	LOAD_ADDITIVE,
	LOAD_ASYNC_ADDITIVE
}
