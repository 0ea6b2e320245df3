// Stand-in for the Unity engine's built-in components (UnityEngine, UnityEngine.UI): audio, animator, particles,
// 2D physics and UI. They hold their state and tell it in ToString; nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool isPlaying;
        bool paused;

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void Pause()
        {
            paused = isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying |= paused;
            paused = false;
        }

        public override string ToString()
        {
            return isPlaying ? "playing " + clip.name + (volume == 0 ? " (muted)" : "") : "";
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }

        public override string ToString()
        {
            return "Animator " + (enabled ? "on" : "off") + string.Concat(bools.Where(b => b.Value).Select(b => " " + b.Key));
        }
    }

    public class ParticleSystem : Component
    {
        bool emitting = true;

        public EmissionModule emission { get { return new EmissionModule { system = this }; } }

        public struct EmissionModule
        {
            internal ParticleSystem system;

            public bool enabled
            {
                get { return system.emitting; }
                set { system.emitting = value; }
            }
        }

        public override string ToString()
        {
            return "particles " + (emitting ? "on" : "off");
        }
    }

    [System.Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezeRotation = 4,
        FreezeAll = 7
    }

    public class Rigidbody2D : Component
    {
        public RigidbodyConstraints2D constraints;
        public float angularVelocity;

        /// <summary>
        /// Torque is added straight to angularVelocity here, unlike Unity, which turns it into
        /// angular acceleration through the body's inertia during the physics step.
        /// </summary>
        public void AddTorque(float torque)
        {
            angularVelocity += torque;
        }

        /// <summary>
        /// This is the only motion in the stub: a body with a motor joint and no FreezePositionX
        /// bit slides along x by motorSpeed in radians, times 0.5 and fixedDeltaTime (1000 gives
        /// about 0.17 per step toward negative x). Unity instead simulates gravity, forces and
        /// collisions.
        /// </summary>
        internal void Step()
        {
            WheelJoint2D joint = gameObject.GetComponents<WheelJoint2D>().FirstOrDefault(j => j.useMotor);
            if (gameObject.activeInHierarchy && joint != null && (constraints & RigidbodyConstraints2D.FreezePositionX) == 0)
            {
                transform.position.x -= joint.motor.motorSpeed * Mathf.PI / 180 * 0.5f * Time.fixedDeltaTime;
            }
        }

        public override string ToString()
        {
            return "Rigidbody2D " + constraints + (angularVelocity != 0 ? " spin " + angularVelocity : "");
        }
    }

    public struct JointMotor2D
    {
        public float motorSpeed;
        public float maxMotorTorque;
    }

    public class WheelJoint2D : Behaviour
    {
        public bool useMotor;
        public JointMotor2D motor;

        public override string ToString()
        {
            return useMotor ? "motor " + motor.motorSpeed : "";
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Rigidbody : Component
    {
    }

    public class CharacterJoint : Component
    {
        public Rigidbody connectedBody;

        public override string ToString()
        {
            return "CharacterJoint to " + connectedBody?.gameObject.name;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";

        public override string ToString()
        {
            return "\"" + text + "\"";
        }
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Sprite overrideSprite;

        public override string ToString()
        {
            return "Image" + (enabled ? "" : " off") + (fillAmount < 1 ? " fill " + fillAmount : "") + (overrideSprite ? " " + overrideSprite.name : "");
        }
    }

    public class Button : Behaviour
    {
        public Image image;
        public bool interactable = true;

        public override string ToString()
        {
            return interactable ? "Button" : "Button disabled";
        }
    }

    public class Slider : Behaviour
    {
        public float value;

        public override string ToString()
        {
            return "Slider " + value;
        }
    }
}
