// Stand-in for Master Audio's PlaySoundResult (what PlaySound answers; nothing plays here).
namespace DarkTonic.MasterAudio
{
    /// <summary>The outcome of a PlaySound call.</summary>
    public class PlaySoundResult
    {
    }
}
