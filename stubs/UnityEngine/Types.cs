// Stand-in for Unity's engine (UnityEngine), not the engine: its value types, and the audio,
// physics, camera and sprite components as plain data. No sound is made and no physics runs.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        /// <summary>
        /// Prints the plain float values; Unity's Vector3.ToString shows a fixed number of
        /// decimals.
        /// </summary>
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)System.Math.Round(f);
    }

    public enum Space { World }

    public class WaitForSeconds
    {
        /// <summary>
        /// The seconds are ignored; in Unity, yielding this from a coroutine pauses it for that
        /// long.
        /// </summary>
        public WaitForSeconds(float seconds) { }
    }

    public class Sprite : Object
    {
        public Rect rect;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioClip : Object { }

    public enum AudioRolloffMode { Logarithmic, Linear }

    // Plays nothing: a sound counts as playing from Play or PlayOneShot until Stop.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public AudioRolloffMode rolloffMode;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip) => isPlaying = true;
    }

    public class Collider : Component { }

    public class WheelCollider : Collider
    {
        public float rpm;
        public float brakeTorque;
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 centerOfMass;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
    }

    // Maps screen to world plainly from the camera's position, one world unit a pixel.
    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;

        public Vector3 WorldToScreenPoint(Vector3 position) => position - transform.position;
    }
}
