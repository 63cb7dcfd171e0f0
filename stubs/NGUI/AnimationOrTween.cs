// Stands in for NGUI (Tasharen): the enums of namespace AnimationOrTween used by the tweens and UIPlayTween.
namespace AnimationOrTween
{
    /// <summary>What a UIPlayTween reacts to.</summary>
    public enum Trigger
    {
        OnClick,
    }

    /// <summary>The way a tween plays.</summary>
    public enum Direction
    {
        Reverse = -1,
        Forward = 1,
    }

    /// <summary>When UIPlayTween deactivates its target after the tweens end.</summary>
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}
