// Stands in for the fighting engine: the fight camera's blood-spatter effect (nothing is rendered).
using UnityEngine;

namespace Custom.UFE
{
    public class GameCamPostProcessing
    {
        Texture2D m_bloodSpatTexture = new Texture2D(0, 0);

        /// <summary>Frees the spatter texture.</summary>
        public void UnLoadBloodSpatTexture()
        {
            m_bloodSpatTexture = null;
        }
    }
}
