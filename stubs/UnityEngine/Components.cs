// Stand-in for the Unity engine (AudioSource, AudioClip, Animator, Camera, CanvasGroup, Rigidbody,
// colliders, Collision, TextMesh, Sprite, attributes): components that only hold their state; nothing
// is heard, drawn or simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public bool applyRootMotion = true;

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v;
        // A set trigger reads as true through GetBool.
        public void SetTrigger(string name) => parameters[name] = true;
        public void Play(string stateName) { }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class Rigidbody : Component { }

    public class BoxCollider : Behaviour { }

    public class CapsuleCollider : Behaviour { }

    // Handed to OnCollisionEnter; there is no physics engine, so the host makes it.
    public class Collision
    {
        public GameObject gameObject;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }

    public class HideInInspector : Attribute { }

    public class ExecuteInEditMode : Attribute { }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}

namespace UnityEngine.SocialPlatforms { }

namespace UnityEngine.Advertisements { }
