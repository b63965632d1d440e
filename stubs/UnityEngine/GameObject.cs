// Stand-in for the Unity engine's GameObject: a named list of components in the one scene.
// AddComponent calls the component's Awake at once, as the engine does; a prefab loaded from
// Resources is an asset outside the scene, whose components are not woken.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();

        private readonly List<Component> components = new List<Component>();
        private readonly bool asset;

        public bool activeSelf { get; private set; } = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            if (!asset)
                scene.Add(this);
        }

        internal IReadOnlyList<Component> Components => components;

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (!asset)
                EngineLoop.SendMessage(component, "Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        internal GameObject Clone()
        {
            GameObject clone = new GameObject(name + "(Clone)");
            foreach (Component component in components)
                clone.AddComponent(component.GetType());
            return clone;
        }

        internal override void OnDestroyed()
        {
            base.OnDestroyed();
            scene.Remove(this);
            foreach (Component component in components)
                component.destroyed = true;
        }
    }
}
