// Stand-in for the Unity engine, not Unity's code: objects, components, behaviours and the transform hierarchy of one scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        bool destroyed;

        public virtual string name { get; set; }

        // An object that is gone or destroyed counts as false.
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        // Destroying a game object takes its components and its children with it.
        public static void Destroy(Object target) {
            target.destroyed = true;
            if (target is GameObject g) {
                GameObject.scene.Remove(g);
                g.components.ForEach(c => c.destroyed = true);
                GameObject.scene.Where(child => child.transform.parent == g.transform).ToList().ForEach(Destroy);
            }
        }

        // The stand-in runs one scene and loads no other, so there is nothing to keep an object through.
        public static void DontDestroyOnLoad(Object target) { }
    }

    public sealed class GameObject : Object {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public int layer;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) { activeSelf = value; }

        // As in Unity, a behaviour's Awake runs as soon as it is added.
        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Calls the named method on each behaviour of this object that has one.
        public void SendMessage(string method_name) {
            foreach (Component component in components.ToList()) {
                call(component, method_name);
            }
        }

        static void call(Component component, string method_name) {
            if (component is MonoBehaviour) {
                component.GetType().GetMethod(method_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(component, null);
            }
        }

        // Only objects active in the hierarchy are found.
        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();

        // For the host: closing the scene destroys every object in it.
        public static void unload_scene() { scene.ToList().ForEach(Destroy); }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    // Position and rotation relative to the parent; the world values are worked out through the parents.
    public class Transform : Component {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Transform parent { get; private set; }

        public Vector3 position {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;

        // The object keeps its place in the world, as Unity's SetParent does by default.
        public void SetParent(Transform new_parent) {
            Vector3 world_position = position;
            Quaternion world_rotation = rotation;
            parent = new_parent;
            position = world_position;
            rotation = world_rotation;
        }

        // Turns the object about an axis through point; its children, held relative to it, come along.
        public void RotateAround(Vector3 point, Vector3 axis, float angle) {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }
}
