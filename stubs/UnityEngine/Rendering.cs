// Stand-in of Unity's API for rendering, sound, GUI and UI: these only hold state, for nothing is
// drawn or heard here. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material material { get; set; }
    }

    public class Material : Object
    {
        readonly Dictionary<int, float> m_Floats = new Dictionary<int, float>();

        public Material(Shader shader) { }

        public Color color { get; set; }

        public void SetFloat(int nameID, float value) { m_Floats[nameID] = value; }
        public float GetFloat(int nameID) { float v; return m_Floats.TryGetValue(nameID, out v) ? v : 0; }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Built = new Dictionary<string, Shader>();
        static readonly List<string> s_Properties = new List<string>();

        /// <summary>Null for a shader that the host did not put in the build, as in Unity.</summary>
        public static Shader Find(string name) { Shader s; return s_Built.TryGetValue(name, out s) ? s : null; }

        /// <summary>HOST: puts a shader in the build.</summary>
        public static void AddToBuild(string name) { s_Built[name] = new Shader { name = name }; }

        public static int PropertyToID(string name)
        {
            if (!s_Properties.Contains(name)) s_Properties.Add(name);
            return s_Properties.IndexOf(name);
        }

        internal static void Reset() { s_Built.Clear(); }
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
        public Color color { get; set; }
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000;
        public float fieldOfView = 60;

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                return Engine.objects.Where(go => go.tag == "MainCamera" && go.activeInHierarchy)
                    .Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        /// <summary>A ray from the camera's position through a point of the screen (y from the bottom).</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float t = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
            var local = new Vector3((position.x / Screen.width * 2 - 1) * t * aspect, (position.y / Screen.height * 2 - 1) * t, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }

    public class FlareLayer : Behaviour { }

    public class Animator : Behaviour
    {
        /// <summary>HOST: the state last played.</summary>
        public string playingState { get; private set; }

        public void Play(string stateName, int layer, float normalizedTime) { playingState = stateName; }
    }

    public static class GUI
    {
        public static void Box(Rect position, string text) { }

        /// <summary>True in the frame in which the left button is released over it (y from the top).</summary>
        public static bool Button(Rect position, string text)
        {
            float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
            return Input.GetMouseButtonUp(0) && x >= position.x && x <= position.x + position.width
                && y >= position.y && y <= position.y + position.height;
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value;
    }

    public class Dropdown : MonoBehaviour
    {
        public int value;
    }
}
