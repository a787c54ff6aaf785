// Stand-ins of Unity's Standard Assets that the scripts use: CrossPlatformInputManager, GlobalFog
// and the game's FirstPersonController (only the two fields that the scripts read and write).
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) { return Input.GetAxis(name); }
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class GlobalFog : MonoBehaviour
    {
        public float height = 1;
        public float heightDensity = 2;
    }
}

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : MonoBehaviour
    {
        /// <summary>True while the player does not move.</summary>
        public bool surPlace;
        public bool potion;

        void Update()
        {
            surPlace = Input.GetAxis("Horizontal") == 0 && Input.GetAxis("Vertical") == 0;
        }
    }
}
