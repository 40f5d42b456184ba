// Stand-in for the Unity engine (not rebuilt here): its objects and components,
// with only the members that the scripts and the example call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Only a GameObject is cloned: a new object with the original's tag, active state,
        // place and a copy of each component, every renderer with its own material.
        public static T Instantiate<T>(T Original) where T : Object
        {
            GameObject Prefab = Original as GameObject;
            GameObject Clone = new GameObject(Prefab.name + "(Clone)");
            Clone.tag = Prefab.tag;
            Clone.SetActive(Prefab.activeSelf);
            Clone.transform.position = Prefab.transform.position;

            foreach (Component Part in Prefab.Components)
            {
                Component Copy = (Component)Part.MemberwiseClone();
                Copy.gameObject = Clone;
                Clone.Components.Add(Copy);

                if (Copy is Renderer TheRenderer)
                {
                    TheRenderer.material = (Material)TheRenderer.material.MemberwiseClone();
                }
            }

            return Clone as T;
        }
    }

    public class GameObject : Object
    {
        // Every object of the scene, in the order they were made.
        public static List<GameObject> All = new List<GameObject>();

        public List<Component> Components = new List<Component>();
        public Transform transform;
        public string tag = "Untagged";
        bool Active = true;

        public GameObject(string Name)
        {
            name = Name;
            transform = new Transform();
            transform.gameObject = this;
            All.Add(this);
        }

        public bool activeSelf
        {
            get { return Active; }
        }

        public bool activeInHierarchy
        {
            get { return Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool Value)
        {
            Active = Value;
        }

        public T GetComponent<T>()
        {
            foreach (Component Part in Components)
            {
                if (Part is T Found)
                {
                    return Found;
                }
            }

            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T Part = new T();
            Part.gameObject = this;
            Components.Add(Part);
            return Part;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 position;
        public Vector3 eulerAngles;

        public void Rotate(float X, float Y, float Z)
        {
            eulerAngles = new Vector3(eulerAngles.x + X, eulerAngles.y + Y, eulerAngles.z + Z);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    // Looks straight down, one world unit for each screen unit, centred on its own position.
    public class Camera : Behaviour
    {
        public Ray ScreenPointToRay(Vector3 Point)
        {
            Vector3 Eye = transform.position;
            return new Ray(new Vector3(Eye.x + Point.x, Eye.y, Eye.z + Point.y), new Vector3(0, -1, 0));
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    // Plays a sound by printing its name.
    public class AudioSource : Component
    {
        public bool mute;

        public void PlayOneShot(AudioClip Clip)
        {
            if (!mute)
            {
                System.Console.WriteLine("Sound: " + Clip.name);
            }
        }
    }

    // A body that was pushed lands at the next physics step of the example.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool Pushed;

        public void AddForce(float X, float Y, float Z)
        {
            velocity = new Vector3(velocity.x + X, velocity.y + Y, velocity.z + Z);
            Pushed = true;
        }

        public void AddTorque(float X, float Y, float Z)
        {
            angularVelocity = new Vector3(angularVelocity.x + X, angularVelocity.y + Y, angularVelocity.z + Z);
            Pushed = true;
        }
    }
}
