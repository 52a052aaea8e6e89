// A stand-in for the Unity engine: its objects, components and behaviours, and the UI components that the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        internal virtual bool Gone => destroyed;

        // False for null and once destroyed.
        public static implicit operator bool(Object o) => o is not null && !o.Gone;

        public static void Destroy(Object obj, float t) => Engine.At(t, null, () =>
        {
            obj.destroyed = true;
            Engine.scene.Remove(obj as GameObject);
        });

        // Puts a copy of the original, with copies of its components' field values, into the scene.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            // The copy is always active; Unity's copy keeps the original's active state.
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in source.components.Skip(1))
            {
                copy.Add((Component)component.MemberwiseClone());
            }
            return copy;
        }

        /// <summary>
        /// Components of inactive objects are returned too; Unity's FindObjectsOfType leaves them
        /// out.
        /// </summary>
        public static T[] FindObjectsOfType<T>() => Engine.scene.SelectMany(o => o.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        // Made in the scene, as the scene's loading makes its objects.
        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
            Engine.scene.Add(this);
        }

        public Transform transform => (Transform)components[0];

        /// <summary>
        /// Only sets the flag: it runs no OnEnable or OnDisable, nor the Awake that Unity runs on
        /// first activation.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        // Calls the named method of each behaviour on the object, as a UI button's OnClick calls its handler.
        public void SendMessage(string methodName)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Call(methodName);
            }
        }

        /// <summary>
        /// Inactive objects match too; Unity searches only active ones.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(o => o.tag == tag);

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeSelf && Engine.scene.Contains(this))
            {
                behaviour.Call("Awake");
            }
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        internal override bool Gone => destroyed || gameObject.destroyed;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);

        // Degrees from 0 to 360, worked back out of the rotation.
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 forward = rotation * Vector3.forward, right = rotation * new Vector3(1, 0, 0), up = rotation * new Vector3(0, 1, 0);
                return new Vector3(Degrees(MathF.Asin(Math.Clamp(-forward.y, -1, 1))), Degrees(MathF.Atan2(forward.x, forward.z)),
                    Degrees(MathF.Atan2(right.y, up.y)));
            }
        }

        // Turns the forward axis (+z) towards the target, with y up.
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            rotation = Quaternion.Euler(MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) / Mathf.Deg2Rad, MathF.Atan2(d.x, d.z) / Mathf.Deg2Rad, 0);
        }

        static float Degrees(float radians) => (radians / Mathf.Deg2Rad + 360) % 360;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.At(time, this, () => Call(methodName));

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.At(time, this, () => Call(methodName), repeatRate);

        public static void print(object message) => Console.WriteLine(message);

        // The engine's messages and invoked methods are found by name, public or private.
        internal void Call(string methodName) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
