// Stand-in for the Unity engine's built-in components (Camera, AudioSource, AudioClip, Animator,
// Animation, Rigidbody, Collider) and its physics queries: only the members the game's scripts
// call, plus readers for what was played. Unity is not on this machine: nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in FrameLoop.scene)
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled && go.tag == "MainCamera" && go.activeInHierarchy) return camera;
                }
                return null;
            }
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>Reader: every clip played, in order.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip audio)
        {
            played.Add(audio);
            Debug.Log("Audio: " + name + " plays " + (audio == null ? "nothing" : audio.name));
        }

        public void Stop()
        {
            Debug.Log("Audio: " + name + " stops");
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) ? (float)v : 0; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
    }

    public class Animation : Behaviour
    {
        /// <summary>Reader: the clip playing, "default" for Play(), null when stopped.</summary>
        public string playing;

        public void Play() { playing = "default"; }
        public void Play(string animation) { playing = animation; }
        public void Stop() { playing = null; }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    /// <summary>A sphere of this radius round its object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>The nearest active collider that the ray passes through within maxDistance;
        /// one that holds the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction * (1 / direction.magnitude);
            float nearest = float.MaxValue;
            foreach (GameObject go in FrameLoop.scene)
            {
                Collider c = go.GetComponent<Collider>();
                if (c == null || !go.activeInHierarchy) continue;
                Vector3 toCentre = go.transform.position - origin;
                float along = Vector3.Dot(toCentre, dir);
                float off = (toCentre - dir * along).magnitude;
                if (toCentre.magnitude < c.radius || along < 0 || along > maxDistance || off > c.radius || along >= nearest) continue;
                nearest = along;
                hitInfo.transform = go.transform;
            }
            return hitInfo.transform != null;
        }
    }
}
