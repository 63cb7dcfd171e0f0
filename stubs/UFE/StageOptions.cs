// Stands in for the fighting engine: a stage of its config.
using UnityEngine;

namespace Custom.UFE
{
    public class StageOptions
    {
        public string stageName;
        public float leftBoundary;
        public float rightBoundary;
        public Object music;
        public Texture2D screenshot;
        public GameObject prefab;
    }
}
