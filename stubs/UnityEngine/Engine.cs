// Stand-in for the Unity engine (not rebuilt here): its values, physics, input, randomness,
// log, screen and time, with only the members that the scripts and the example call.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float X, float Y, float Z)
        {
            x = X;
            y = Y;
            z = Z;
        }

        public override string ToString()
        {
            return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")";
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 Origin, Vector3 Direction)
        {
            origin = Origin;
            direction = Direction;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        // The nearest active body within one unit of the ray and no further than MaxDistance along it.
        public static bool Raycast(Ray TheRay, out RaycastHit Hit, float MaxDistance)
        {
            Hit = new RaycastHit();
            float Nearest = MaxDistance;

            foreach (GameObject Body in GameObject.All)
            {
                // Unity's Raycast tests colliders; this stub instead tests objects that carry a
                // Rigidbody, whether or not they have any collider.
                if (Body.activeInHierarchy && Body.GetComponent<Rigidbody>() != null)
                {
                    Vector3 Place = Body.transform.position;
                    float X = Place.x - TheRay.origin.x;
                    float Y = Place.y - TheRay.origin.y;
                    float Z = Place.z - TheRay.origin.z;
                    float Along = X * TheRay.direction.x + Y * TheRay.direction.y + Z * TheRay.direction.z;

                    if (Along >= 0 && Along <= Nearest && X * X + Y * Y + Z * Z - Along * Along <= 1)
                    {
                        Nearest = Along;
                        Hit.transform = Body.transform;
                    }
                }
            }

            return Hit.transform != null;
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool LeftButtonReleased;

        /// <summary>
        /// Unlike Unity, which reads the real mouse for buttons 0 to 2, this stub can return true
        /// only for button 0, and only while the example has set LeftButtonReleased.
        /// </summary>
        public static bool GetMouseButtonUp(int Button)
        {
            return Button == 0 && LeftButtonReleased;
        }
    }

    public static class Random
    {
        static System.Random Generator = new System.Random();

        public static float value
        {
            get { return Generator.Next(0x1000001) / (float)0x1000000; }
        }

        public static int Range(int Min, int Max)
        {
            return Generator.Next(Min, Max);
        }

        public static float Range(float Min, float Max)
        {
            return Min + value * (Max - Min);
        }
    }

    public static class Debug
    {
        public static void Log(object Message)
        {
            System.Console.WriteLine(Message);
        }
    }

    public enum ScreenOrientation
    {
        AutoRotation,
        Portrait
    }

    public static class Screen
    {
        public static bool autorotateToLandscapeLeft = true;
        public static bool autorotateToLandscapeRight = true;
        public static bool autorotateToPortrait = true;
        public static bool autorotateToPortraitUpsideDown = true;
        public static ScreenOrientation orientation = ScreenOrientation.AutoRotation;
    }

    public static class Time
    {
        public static float deltaTime;
    }
}
