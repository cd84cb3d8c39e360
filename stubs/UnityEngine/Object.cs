// Stand-in for the Unity engine's object model: names, components, transforms and Unity's null rule
// (a destroyed object compares equal to null). Only what the scripts, example and tests call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string m_name;
        private bool m_destroyed;

        public virtual string name { get => m_name; set => m_name = value; }

        // Marks the object destroyed at once; the engine waits for the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj is null) return;
            obj.m_destroyed = true;
            if (obj is GameObject go) foreach (var component in go.m_components) component.m_destroyed = true;
        }

        private static bool IsNull(Object obj) => obj is null || obj.m_destroyed;

        public static bool operator ==(Object x, Object y) => IsNull(x) || IsNull(y) ? IsNull(x) && IsNull(y) : ReferenceEquals(x, y);
        public static bool operator !=(Object x, Object y) => !(x == y);
        public override bool Equals(object other) => other is Object obj ? this == obj : other is null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => $"{name} ({GetType().FullName})";
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class SpriteRenderer : Component { }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            m_components.Add(component);
            return component;
        }
    }

    // Positions only: the scripts read no rotation or scale.
    public class Transform : Component
    {
        private Transform m_parent;

        public Vector3 localPosition { get; set; }

        public Vector3 position
        {
            get => m_parent == null ? localPosition : m_parent.position + localPosition;
            set => localPosition = m_parent == null ? value : value - m_parent.position;
        }

        // As in the engine, a new parent keeps the world position.
        public Transform parent
        {
            get => m_parent;
            set { var worldPosition = position; m_parent = value; position = worldPosition; }
        }
    }
}
