// Stand-in for the Unity engine (not the engine): sprites, renderers and the orthographic camera.
using System.Linq;

namespace UnityEngine
{
    /// <summary>Blank art: nothing is drawn.</summary>
    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
        /// <summary>The fixed screen, in pixels.</summary>
        public const int pixelWidth = 800, pixelHeight = 600;

        public float orthographicSize = 5;

        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled);

        /// <summary>For an orthographic camera: the screen's height spans twice the size; z is the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            float halfWidth = orthographicSize * pixelWidth / pixelHeight;
            return new Vector3(centre.x + (position.x / pixelWidth * 2 - 1) * halfWidth,
                               centre.y + (position.y / pixelHeight * 2 - 1) * orthographicSize,
                               centre.z + position.z);
        }
    }
}
