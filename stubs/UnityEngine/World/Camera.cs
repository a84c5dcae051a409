// Stands in for Unity's Camera (orthographic projection only) and Screen (a 960×640 display unless the host sets another).
namespace UnityEngine
{
    public static class Screen
    {
        internal static int w = 960, h = 640;
        public static int width { get { return w; } }
        public static int height { get { return h; } }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        // The first enabled camera on an active object tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (Camera c in Engine.SceneComponents<Camera>())
                    if (c.enabled && c.gameObject.tag == "MainCamera") return c;
                return null;
            }
        }

        float aspect { get { return (float)Screen.width / Screen.height; } }

        // The view ignores the transform's scale, as Unity's does; the camera looks along its +Z.
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3(v.x / (2f * orthographicSize * aspect) + 0.5f, v.y / (2f * orthographicSize) + 0.5f, v.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            Vector3 v = new Vector3((p.x - 0.5f) * 2f * orthographicSize * aspect, (p.y - 0.5f) * 2f * orthographicSize, p.z);
            return transform.position + transform.rotation * v;
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z));
        }
    }
}
