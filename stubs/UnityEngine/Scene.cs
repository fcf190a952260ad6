// Stand-in for the Unity engine, not Unity's code: rendering state, assets, the camera, ray casts, input, platform and log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public class Material : Object {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Sprite : Object { }

    public class Animator : Behaviour { }

    public static class RenderSettings {
        public static Material skybox;
    }

    public class Renderer : Component {
        public bool enabled = true;
        Material[] slots = new Material[1];

        // The getter hands out a copy, so a change shows only once the array is set back.
        public Material[] materials { get => (Material[])slots.Clone(); set => slots = (Material[])value.Clone(); }
        public Material sharedMaterial { get => slots[0]; set => slots[0] = value; }
        public Material material => slots[0];
    }

    public class SkinnedMeshRenderer : Renderer { }

    public static class Resources {
        // A path names a file under Assets/Resources beside the program, without its extension; null where none matches.
        public static Object Load(string path, Type type) {
            string folder = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", Path.GetDirectoryName(path));
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length == 0) return null;
            Object asset = (Object)Activator.CreateInstance(type);
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }

    public struct Ray {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit {
        public Transform transform;
        public float distance;
    }

    public class SphereCollider : Component {
        public float radius = 0.5f;
    }

    public static class Physics {
        // The nearest sphere collider, active in the hierarchy, that the ray meets in front of its origin.
        public static bool Raycast(Ray ray, out RaycastHit hit) {
            hit = default;
            bool found = false;
            foreach (GameObject g in GameObject.scene.Where(g => g.activeInHierarchy)) {
                SphereCollider sphere = g.GetComponent<SphereCollider>();
                if (sphere == null) continue;
                Vector3 to_centre = sphere.transform.position - ray.origin;
                float along = Vector3.Dot(to_centre, ray.direction);
                float off_ray = Vector3.Dot(to_centre, to_centre) - along * along;
                if (off_ray > sphere.radius * sphere.radius) continue;
                float distance = along - (float)Math.Sqrt(sphere.radius * sphere.radius - off_ray);
                if (distance < 0 || (found && distance >= hit.distance)) continue;
                hit = new RaycastHit { transform = sphere.transform, distance = distance };
                found = true;
            }
            return found;
        }
    }

    // A perspective camera looking along its forward axis onto a screen of pixelWidth by pixelHeight.
    public class Camera : Behaviour {
        public float fieldOfView = 60;
        public int pixelWidth = 1280, pixelHeight = 720;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        float half_height => (float)Math.Tan(fieldOfView * Math.PI / 360);
        float aspect => (float)pixelWidth / pixelHeight;

        public Ray ScreenPointToRay(Vector3 point) {
            Vector3 view = new Vector3((2 * point.x / pixelWidth - 1) * half_height * aspect, (2 * point.y / pixelHeight - 1) * half_height, 1);
            return new Ray(transform.position, transform.rotation * view);
        }

        public Vector3 WorldToScreenPoint(Vector3 point) {
            Vector3 view = Quaternion.Inverse(transform.rotation) * (point - transform.position);
            return new Vector3((view.x / (view.z * half_height * aspect) + 1) * pixelWidth / 2, (view.y / (view.z * half_height) + 1) * pixelHeight / 2, view.z);
        }
    }

    public enum TouchPhase { Began }

    public struct Touch {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input {
        static bool mouse_pressed;
        static readonly List<Touch> touches = new List<Touch>();

        public static Vector3 mousePosition { get; private set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && mouse_pressed;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];

        // For the host: a mouse press or a touch that begins in this frame, and the frame's end, which lets go of both.
        public static void press_mouse(Vector3 at) { mousePosition = at; mouse_pressed = true; }
        public static void begin_touch(Vector2 at) { touches.Add(new Touch { phase = TouchPhase.Began, position = at }); }
        public static void end_frame() { mouse_pressed = false; touches.Clear(); }
    }

    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8 }

    public static class Application {
        // Set by the host to the platform it plays.
        public static RuntimePlatform platform;
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
        // Unity draws the line in the editor's scene view only; here there is none.
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }
}
