// Stand-in for the Unity engine, not Unity itself: the scene objects the game's scripts call
// (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform), written from those calls.
// Messages (Awake, OnEnable, Start, Update, SendMessage) are delivered by Engine.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies a GameObject with its children and the public fields of their components;
        /// references are copied as they are, not pointed at the copy.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject copy = Copy((GameObject)original, null);
            if (copy.activeInHierarchy)
                Engine.Activate(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.activeSelf = original.activeSelf;
            copy.transform.SetParent(parent);
            foreach (Component component in original.listComponent)
            {
                Component target = component is Transform ? copy.transform : copy.Attach((Component)System.Activator.CreateInstance(component.GetType()));
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    field.SetValue(target, field.GetValue(component));
            }
            for (int i = 0; i < original.transform.childCount; i++)
                Copy(original.transform.GetChild(i).gameObject, copy.transform);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> listComponent = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = Attach(new Transform());
        }

        public Transform transform { get; }
        public bool activeSelf { get; internal set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Activating wakes and enables the behaviours below; deactivating ends their coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy)
                Engine.Activate(this);
            else if (was && !activeInHierarchy)
                Engine.StopInactive();
        }

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            listComponent.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = Attach(new T());
            if (component is MonoBehaviour behaviour && activeInHierarchy)
                Engine.Wake(behaviour);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in listComponent)
                if (component is T found)
                    return found;
            return null;
        }

        /// <summary>
        /// Calls the method of that name on every behaviour of this object.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in listComponent.ToArray())
                if (component is MonoBehaviour behaviour)
                    Engine.Call(behaviour, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Runs the routine at once up to its first yield; the frame loop resumes it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.StopCoroutine(routine);
        }
    }

    public enum Space { World, Self }

    /// <summary>
    /// Position only adds up the parents' local positions; rotation and scale do not carry down.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;
        Transform parentTrans;
        readonly List<Transform> listChild = new List<Transform>();

        public Transform parent { get { return parentTrans; } }
        public int childCount { get { return listChild.Count; } }

        public Vector3 position
        {
            get { return parentTrans == null ? localPosition : parentTrans.position + localPosition; }
            set { localPosition = parentTrans == null ? value : value - parentTrans.position; }
        }

        public Transform GetChild(int index)
        {
            return listChild[index];
        }

        /// <summary>
        /// Keeps the world position, as Unity does by default.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            if (parentTrans != null)
                parentTrans.listChild.Remove(this);
            parentTrans = newParent;
            if (newParent != null)
                newParent.listChild.Add(this);
            position = world;
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            localEulerAngles = localEulerAngles + eulers;
        }

        /// <summary>
        /// With no rotation carried down, a move in world or self space moves the local position
        /// alike.
        /// </summary>
        public void Translate(Vector3 translation, Space relativeTo)
        {
            localPosition = localPosition + translation;
        }
    }

    public class RectTransform : Transform
    {
    }
}
