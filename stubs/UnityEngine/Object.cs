// A plain stand-in for the Unity engine's Object, which can't be had here: only what the project calls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Every live GameObject of the one scene that this stand-in holds.
        /// </summary>
        internal static readonly List<GameObject> scene = new List<GameObject>();

        internal virtual bool alive => true;

        /// <summary>
        /// A clone of the original's GameObject with new instances of its components, at that
        /// position; returns the clone, or its component of the original's type.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject clone = new GameObject(source.name + "(Clone)");
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                clone.addComponent((Component)System.Activator.CreateInstance(component.GetType()));
            }
            clone.transform.position = position;
            return original is GameObject ? clone as T : clone.components.First(c => c.GetType() == original.GetType()) as T;
        }

        /// <summary>
        /// The GameObject and everything under its transform leave the scene; null is passed over.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!(obj is GameObject gone))
            {
                return;
            }
            foreach (GameObject o in scene.Where(o => o.isUnder(gone.transform)))
            {
                o.destroyed = true;
            }
            scene.RemoveAll(o => o.destroyed);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return scene.OfType<T>().ToArray();
        }

        /// <summary>
        /// As in the engine, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || !a.alive;
            bool bGone = b is null || !b.alive;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
