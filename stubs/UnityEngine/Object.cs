// A plain stand-in for the Unity engine, written from the scripts' calls, not Unity's code:
// objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        internal virtual bool gone => false;

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.gone, bNull = b is null || b.gone;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        internal Object Copy() => (Object)MemberwiseClone();

        public static Object Instantiate(Object original)
        {
            Transform t = original is GameObject g ? g.transform : ((Component)original).transform;
            return Instantiate(original, t.position, t.rotation);
        }

        /// <summary>Clones the whole object with its components and children into the scene.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var counterparts = new Dictionary<Object, Object>();
            GameObject clone = source.Clone(null, counterparts);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (MonoBehaviour behaviour in counterparts.Values.OfType<MonoBehaviour>().ToList())
                Engine.Awake(behaviour);
            return counterparts[original];
        }

        /// <summary>Removes the object at the end of the frame, or once the seconds have passed; a prefab, an asset, stays.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            // Casting to GameObject means a Component passed here throws InvalidCastException,
            // unlike Unity, which removes just that component. A prefab is silently kept, whereas
            // Unity reports an error when asked to destroy an asset.
            if (!(obj is null) && !((GameObject)obj).isPrefab)
                Engine.destroys.Add(((GameObject)obj, Time.time + t));
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool destroyed;
        /// <summary>Set by the host: a prefab stays out of the scene, only its clones play.</summary>
        public bool isPrefab;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal override bool gone => destroyed;

        internal bool inScene => !destroyed && !isPrefab && (transform.parent is null || transform.parent.gameObject.inScene);

        public Transform transform => (Transform)components[0];

        public GameObject gameObject => this;

        public T AddComponent<T>() where T : Component, new()
        {
            // A behaviour added here gets Awake only at the next Engine.Step, unlike Unity, which
            // calls Awake inside AddComponent on an active object.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.Scene().Where(o => o.tag == tag).ToArray();

        internal GameObject Clone(Transform parent, Dictionary<Object, Object> counterparts)
        {
            var copy = (GameObject)Copy();
            copy.isPrefab = false;
            copy.components = new List<Component>();
            counterparts[this] = copy;
            foreach (Component component in components)
            {
                var c = (Component)component.Copy();
                c.gameObject = copy;
                copy.components.Add(c);
                counterparts[component] = c;
            }
            copy.transform.children = new List<Transform>();
            copy.transform.parentTransform = parent;
            parent?.children.Add(copy.transform);
            Engine.objects.Add(copy);
            foreach (Transform child in transform.children)
                child.gameObject.Clone(copy.transform, counterparts);
            return copy;
        }

        internal void Remove()
        {
            destroyed = true;
            transform.parent?.children.Remove(transform);
            Engine.objects.Remove(this);
            foreach (Transform child in transform.children.ToList())
                child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        /// <summary>
        /// This returns the object even after it has been destroyed, unlike Unity, which throws
        /// MissingReferenceException.
        /// </summary>
        public GameObject gameObject { get; internal set; }

        internal override bool gone => gameObject.destroyed;

        /// <summary>A destroyed component's object; reading it throws, as in the engine.</summary>
        GameObject live => gone ? throw new InvalidOperationException("The object has been destroyed.") : gameObject;

        public override string name
        {
            get => live.name;
            set => gameObject.name = value;
        }

        public Transform transform => live.transform;

        public string tag => live.tag;

        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
        public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
        public Animation animation => (Animation)GetComponent(typeof(Animation));
        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        /// <summary>Calls the method by name after time seconds, then every repeatRate seconds.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invoke { owner = this, method = methodName, next = Time.time + time, repeat = repeatRate });

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, steps = routine });
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        Vector3 localPosition;
        /// <summary>
        /// The rotation is stored as is and is never combined with a parent's, unlike Unity, where
        /// a child's world rotation follows its parent.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;

        /// <summary>World position; a child keeps its offset from its parent.</summary>
        public Vector3 position
        {
            // The parent's rotation is ignored: the offset is added unrotated, unlike Unity, which
            // rotates a child's local position by its parent.
            get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform is null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public int childCount => children.Count;

        public Vector3 forward
        {
            get => Quaternion.Rotate(rotation, new Vector3(0, 0, 1));
            set => rotation = Quaternion.LookRotation(value);
        }

        public void Translate(Vector3 translation) => position += Quaternion.Rotate(rotation, translation);

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        public Vector3 TransformDirection(Vector3 direction) => Quaternion.Rotate(rotation, direction);

        public void LookAt(Transform target) => forward = target.position - position;
    }
}
