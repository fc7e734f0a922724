// Stand-in for the Unity engine: objects, components and transforms, written from what src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the scene holds. Destroy takes a GameObject, with its children, at the
    /// end of the frame.
    /// </summary>
    public class Object
    {
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Engine.doomed.Add(obj);
            }
        }
    }

    /// <summary>
    /// A part of a GameObject.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// A script. Its message methods are found by name, private ones too.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine, owner = this };
            Engine.routines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }
    }

    /// <summary>
    /// A named object in the scene that holds components.
    /// </summary>
    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal bool destroyed;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            if (activeSelf != value)
            {
                activeSelf = value;
                Engine.Print((value ? "shown " : "hidden ") + name);
            }
        }

        /// <summary>
        /// Public List fields of a new component start as empty lists, as the serializer leaves them.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    field.SetValue(component, Activator.CreateInstance(field.FieldType));
                }
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Calls the method on every script of this object, and says so when none has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (MonoBehaviour script in components.FindAll(c => c is MonoBehaviour))
            {
                received |= Engine.Send(script, methodName, null);
            }
            if (!received)
            {
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver on " + name);
            }
        }

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// Position, rotation about z and scale, relative to the parent.
    /// </summary>
    public class Transform : Component
    {
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// Setting the parent keeps the world position.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform = value;
                position = world;
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.ToWorld(localPosition); }
            set { localPosition = parent == null ? value : parent.ToLocal(value); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : Quaternion.Euler(0, 0, parent.rotation.eulerAngles.z + localRotation.eulerAngles.z); }
            set { localRotation = parent == null ? value : Quaternion.Euler(0, 0, value.eulerAngles.z - parent.rotation.eulerAngles.z); }
        }

        public Vector3 right
        {
            get { return new Vector3(Mathf.Cos(rotation.eulerAngles.z * Mathf.Deg2Rad), Mathf.Sin(rotation.eulerAngles.z * Mathf.Deg2Rad), 0); }
        }

        Vector3 ToWorld(Vector3 point)
        {
            Vector3 local = localPosition + new Vector3(point.x * localScale.x, point.y * localScale.y, point.z * localScale.z);
            return parent == null ? local : parent.ToWorld(local);
        }

        Vector3 ToLocal(Vector3 world)
        {
            Vector3 local = (parent == null ? world : parent.ToLocal(world)) - localPosition;
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }
    }
}
