// Stand-in for what Unity draws and plays (UnityEngine): renderers, blank textures, cameras, GUI
// elements, GUI buttons, audio and particles. Nothing is drawn or heard; the player's show
// prints what would be.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }

    public class Material
    {
        public Color color = new Color(1, 1, 1);
        public Texture mainTexture;
        public override string ToString() => color.ToString();
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (Component c in Engine.Live())
                    if (c is Camera camera && camera.enabled && camera.tag == "MainCamera") return camera;
                return null;
            }
        }

        // Orthographic: from the camera, moved along its right and up, pointing along its forward.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float unit = orthographicSize * 2 / Screen.height;
            Vector3 origin = transform.position + transform.right * ((position.x - Screen.width / 2f) * unit)
                + transform.up * ((position.y - Screen.height / 2f) * unit);
            return new Ray(origin, transform.forward);
        }
    }

    // Its screen rectangle, pixelInset, counts in pixels from the bottom left.
    public class GUIElement : Behaviour
    {
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition) =>
            !destroyed && enabled && gameObject.active && pixelInset.Contains(screenPosition);
    }

    public class GUITexture : GUIElement { }

    public class GUIText : GUIElement
    {
        public string text = "";
        public int fontSize;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public int fontSize;
    }

    public static class GUI
    {
        internal static readonly List<(Rect rect, string text)> buttons = new List<(Rect, string)>();

        // The Rect counts from the top left; true in the frame the mouse button is let go inside it.
        public static bool Button(Rect position, string text)
        {
            buttons.Add((position, text));
            Vector3 mouse = Input.mousePosition;
            return Input.GetMouseButtonUp(0) && position.Contains(new Vector3(mouse.x, Screen.height - mouse.y, 0));
        }
    }

    public class AudioSource : Behaviour
    {
        public void Play() { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
        public float minEmission, maxEmission, maxSize;
    }
}
