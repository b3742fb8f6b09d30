// Stands in for the Unity engine: Object, GameObject, Component, Transform and Behaviour, with only
// the members that the game's scripts and the player call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Copies the object and its components. Fields of the copies that pointed at the original
        /// or its components point at the copy and its components.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.SetActive(false);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            Dictionary<object, object> map = new Dictionary<object, object> { { original, copy }, { original.transform, copy.transform } };
            // Only the object's own components are copied; unlike in Unity, child objects are not
            // copied, and the copy gets no parent.
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                map[component] = component.CloneFor(copy);
            }
            foreach (Component component in copy.components)
            {
                for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(component);
                        if (value != null && map.TryGetValue(value, out object mapped))
                        {
                            field.SetValue(component, mapped);
                        }
                    }
                }
            }
            copy.SetActive(original.activeSelf);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool _activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform, where Unity gives a plain object a Transform.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy => _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Finds an object that is active in the hierarchy by its name.
        /// </summary>
        public static GameObject Find(string name)
        {
            // Unlike in Unity, a path with slashes is matched as a plain name.
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            _activeSelf = value;
            // Deactivating sends no OnDisable here, unlike in Unity.
            if (!wasActive && activeInHierarchy && !Engine.loading)
            {
                Engine.Enable(this);
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy && !Engine.loading && component is MonoBehaviour behaviour)
            {
                Engine.Wake(behaviour);
            }
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component CloneFor(GameObject copy)
        {
            Component clone = (Component)MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
            return clone;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector2 localPosition { get; set; }

        public Vector2 localScale { get; set; } = Vector2.one;

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            // worldPositionStays is ignored, and localPosition stays as it was.
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }
}
