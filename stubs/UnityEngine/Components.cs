// Stand-in for the Unity engine: physics, sound, animation, UI and pointer-event components. No
// physics is simulated and nothing is drawn or heard: each keeps its values as set, and says them.
using System;
using System.Globalization;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass, velocity;
		public RigidbodyConstraints constraints;

		internal override string state => " " + constraints;
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotation = 112
	}

	public class Collider : Component
	{
		public bool enabled = true;

		internal override string state => enabled ? "" : " off";
	}

	public class BoxCollider : Collider { }

	public class WheelCollider : Collider
	{
		public float steerAngle, motorTorque, brakeTorque;

		// With no physics, the wheel's pose is its own.
		public void GetWorldPose(out Vector3 pos, out Quaternion quat)
		{
			pos = transform.position;
			quat = transform.rotation;
		}

		internal override string state => string.Format(CultureInfo.InvariantCulture, " steer {0:F1} motor {1:F0} brake {2:F0}", steerAngle, motorTorque, brakeTorque) + base.state;
	}

	public class Collision
	{
		public readonly GameObject gameObject;

		public Collision(GameObject gameObject) => this.gameObject = gameObject;
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		AudioClip played;

		public void PlayOneShot(AudioClip clip) => played = clip;

		internal override string state => string.Format(CultureInfo.InvariantCulture, " volume {0:F2} pitch {1:F2}", volume, pitch) + (played ? " played " + played.name : "") + base.state;
	}

	public class Animation : Behaviour
	{
		string clip;

		public void Play(string animation) => clip = animation;

		internal override string state => " " + clip + base.state;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";

		internal override string state => " \"" + text + "\"" + base.state;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;

		internal override string state => " " + sprite?.name + " " + color + base.state;
	}

	public class Button : Behaviour { }

	// Its value stays within 0..maxValue.
	public class Slider : Behaviour
	{
		float current, max = 1;

		/// <summary>
		/// Setting value here calls no listener, unlike Unity's Slider, which raises
		/// onValueChanged; so the host's set command calls the handler itself. The lower bound is
		/// fixed at 0, where Unity's has a settable minValue.
		/// </summary>
		public float value
		{
			get => current;
			set => current = Mathf.Clamp(value, 0, max);
		}

		public float maxValue
		{
			get => max;
			set
			{
				max = value;
				this.value = current;
			}
		}

		internal override string state => current.ToString(" 0.00", CultureInfo.InvariantCulture) + base.state;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IDragHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}
