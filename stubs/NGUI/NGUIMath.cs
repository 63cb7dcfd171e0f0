// Stands in for NGUI (Tasharen): the part of NGUIMath the scroll views and springs use (frame-rate independent
// spring and momentum maths).
using UnityEngine;

/// <summary>NGUI's spring and dampening maths.</summary>
internal static class NGUIMath
{
    /// <summary>The fraction of the way a spring of a_strength covers in a_deltaTime.</summary>
    internal static float SpringLerp(float a_strength, float a_deltaTime)
    {
        if (a_deltaTime > 1f) a_deltaTime = 1f;
        int l_ms = Mathf.RoundToInt(a_deltaTime * 1000f);
        return 1f - Mathf.Pow(1f - Mathf.Clamp01(0.001f * a_strength), l_ms);
    }

    /// <summary>Dampens a_velocity over a_deltaTime and returns the distance it covered meanwhile.</summary>
    internal static Vector3 SpringDampen(ref Vector3 a_velocity, float a_strength, float a_deltaTime)
    {
        if (a_deltaTime > 1f) a_deltaTime = 1f;
        float l_factor = 1f - a_strength * 0.001f;
        int l_ms = Mathf.RoundToInt(a_deltaTime * 1000f);
        float l_total = Mathf.Pow(l_factor, l_ms);
        Vector3 l_covered = a_velocity * ((l_total - 1f) / (float)System.Math.Log(l_factor));
        a_velocity = a_velocity * l_total;
        return l_covered * 0.06f;
    }
}
