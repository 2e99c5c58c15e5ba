// Stands in for Unity's UnityEngine objects: a scene's GameObjects, their components and transforms.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object _object) => _object is not null;

        public static T Instantiate<T>(T _original, Transform _parent) where T : Object
        {
            Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = _original as GameObject ?? (_original as Component).gameObject;
            Collect(root, copies);
            foreach (object copy in copies.Values)
            {
                PointAtCopies(copy, copies);
            }
            ((GameObject)copies[root]).transform.parent = _parent;
            return (T)copies[_original];
        }

        static void Collect(GameObject _gameObject, Dictionary<object, object> _copies)
        {
            _copies[_gameObject] = _gameObject.MemberwiseClone();
            foreach (Component component in _gameObject.components)
            {
                _copies[component] = component.MemberwiseClone();
            }
            foreach (Transform child in _gameObject.transform.children)
            {
                Collect(child.gameObject, _copies);
            }
        }

        static void PointAtCopies(object _copy, Dictionary<object, object> _copies)
        {
            for (Type type = _copy.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(_copy);
                    if (value is IList list && !field.FieldType.IsArray)
                    {
                        IList copiedList = (IList)Activator.CreateInstance(field.FieldType);
                        foreach (object item in list)
                        {
                            copiedList.Add(_copies.GetValueOrDefault(item, item));
                        }
                        field.SetValue(_copy, copiedList);
                    }
                    else if (value != null && _copies.TryGetValue(value, out object copy))
                    {
                        field.SetValue(_copy, copy);
                    }
                }
            }
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string _name = "GameObject")
        {
            name = _name;
            transform = AddComponent<RectTransform>();
        }

        public void SetActive(bool _value) => activeSelf = _value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int _index) => children[_index];
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Rect rect => new Rect { width = sizeDelta.x, height = sizeDelta.y };
    }

    public struct Rect
    {
        public float width, height;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float _x, float _y)
        {
            x = _x;
            y = _y;
        }
    }

    public class Texture2D : Object
    {
        internal byte[] data;

        public byte[] EncodeToPNG() => data;
    }

    public class Sprite : Object
    {
    }

    public class ScriptableObject : Object
    {
    }

    public class SerializeField : Attribute
    {
    }

    public static class Application
    {
        public static string persistentDataPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Program");
    }

    public static class Debug
    {
        public static void Log(object _message) => Console.Error.WriteLine(_message);
    }
}
