// Stands in for the Unity engine: its value types, inspector attributes and assets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1f, 0f, 0f, 1f);

        public static Color white => new Color(1f, 1f, 1f, 1f);

        public override string ToString()
        {
            // Unity prints each channel with three decimals; this uses default float formatting.
            return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0f, 0f);

        public static Vector2 one => new Vector2(1f, 1f);
    }

    public enum KeyCode
    {
        Escape
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines)
        {
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// The parameters set so far; a trigger reads as true.
        /// </summary>
        public Dictionary<string, bool> values { get; private set; } = new Dictionary<string, bool>();

        public void SetTrigger(string name)
        {
            // The trigger stays true until SetBool clears it, where Unity resets a trigger once a
            // transition uses it.
            values[name] = true;
        }

        public void SetBool(string name, bool value)
        {
            values[name] = value;
        }

        public bool GetBool(string name)
        {
            return values.TryGetValue(name, out bool value) && value;
        }

        internal override Component CloneFor(GameObject copy)
        {
            Animator clone = (Animator)base.CloneFor(copy);
            clone.values = new Dictionary<string, bool>(values);
            return clone;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop, even for a clip that does not loop.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
