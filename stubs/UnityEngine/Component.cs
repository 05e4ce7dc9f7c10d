// A plain stand-in for the Unity engine's components, which can't be had here: only what the project calls.

namespace UnityEngine
{
    public class Component : Object
    {
        /// <summary>
        /// The GameObject that holds this component; null for one made with new, as in the engine.
        /// </summary>
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        internal override bool alive => !(gameObject is null) && !gameObject.destroyed;
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// The engine's log: one line on standard error.
        /// </summary>
        public static void print(object message)
        {
            System.Console.Error.WriteLine(message);
        }
    }

    public sealed class Transform : Component
    {
        private Vector3 rotation;

        public Vector3 position { get; set; }

        /// <summary>
        /// Setting it moves this object, and all that is under it, under the new parent.
        /// </summary>
        public Transform parent { get; set; }

        public void Rotate(Vector3 eulers)
        {
            rotation = new Vector3(rotation.x + eulers.x, rotation.y + eulers.y, rotation.z + eulers.z);
        }
    }
}
