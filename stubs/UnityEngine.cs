// Plain stand-in for the Unity engine's types that the plugin and its start use; not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject
    {
        private readonly List<Component> components = new List<Component>();

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>Attaches a new component and runs its Awake, as the engine does.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Call(component, "Awake");
            return component;
        }

        /// <summary>Calls the named method on each component, as one frame of the engine would.</summary>
        public void SendMessage(string methodName)
        {
            foreach (var component in components.ToArray())
                Call(component, methodName);
        }

        private static void Call(Component component, string methodName) =>
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(component, null);
    }
}
