// Stand-in for the Unity engine's object model (UnityEngine): objects, components, messages and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object obj)
        {
            // Only a destroyed GameObject tests false here, and its components still test true,
            // unlike Unity, where components of a destroyed object compare equal to null.
            return obj != null && !(obj is GameObject go && go.destroyed);
        }

        /// <summary>
        /// This removes a GameObject and its children at once and ignores any other object. Unity
        /// instead defers destruction to the end of the frame and also destroys components.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.parent = null;
                Engine.Remove(go);
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal bool destroyed;
        List<Component> components = new List<Component>();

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

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
            {
                script.Call(methodName, value);
            }
        }

        public void BroadcastMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            SendMessage(methodName, value);
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.BroadcastMessage(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public override string ToString()
        {
            return GetType().Name;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public bool IsChildOf(Transform ancestor)
        {
            return this == ancestor || (parent != null && parent.IsChildOf(ancestor));
        }

        public override string ToString()
        {
            return position.x == 0 && position.y == 0 && position.z == 0 ? "" : "at " + position;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public override string ToString()
        {
            return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")";
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.InnerException ?? e);
            }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            if (coroutine.Resume())
            {
                Engine.coroutines.Add(coroutine);
            }
            return coroutine;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;

        internal bool Resume()
        {
            if (owner.gameObject.destroyed || !routine.MoveNext())
            {
                return false;
            }
            frame = Engine.frameCount;
            // Only WaitForSeconds delays resumption here. Any other yielded value, a nested
            // coroutine included, waits one frame, unlike Unity, which waits for a yielded
            // coroutine to finish.
            resumeAt = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
