// Stands in for the fighting engine: the round camera's script on "(Game)" (nothing is rendered).
using UnityEngine;

namespace Custom.UFE
{
    public class CameraScript : MonoBehaviour
    {
    }
}
