// Stand-in for Pigeon Coop Toolkit's TrailRenderer_Base: nothing is drawn; it keeps whether the trail emits.
using UnityEngine;

namespace PigeonCoopToolkit.Effects.Trails
{
    public abstract class TrailRenderer_Base : MonoBehaviour
    {
        /// <summary>Whether the trail lays down new points.</summary>
        public bool Emit = true;
    }
}
