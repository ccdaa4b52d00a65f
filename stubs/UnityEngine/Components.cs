// Stand-in for Unity's built-in components and assets (UnityEngine): camera, audio, rendering,
// light, particles, animation and physics. They keep what they are told, so the host can show it.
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

	public class AnimationClip : Object
	{
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;

		public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero;

		public override string ToString() => name + string.Concat(offsets.Select(o => " " + o.Key + " " + o.Value));
	}

	/// <summary>
	/// The main camera is the active one tagged MainCamera.
	/// </summary>
	public class Camera : Behaviour
	{
		public static Camera main => Engine.objects.Where(o => o.activeInHierarchy && o.CompareTag("MainCamera"))
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	/// <summary>
	/// Remembers the clip it last played.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		public void PlayOneShot(AudioClip clip)
		{
			this.clip = clip;
			isPlaying = true;
		}

		public void Stop() => isPlaying = false;
	}

	/// <summary>
	/// The getter of materials hands out a copy of the array; the setter replaces it.
	/// </summary>
	public class Renderer : Component
	{
		Material[] slots = new Material[1];

		public Material material
		{
			get => slots[0];
			set => slots[0] = value;
		}

		public Material[] materials
		{
			get => (Material[])slots.Clone();
			set => slots = (Material[])value.Clone();
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static bool fog;
		public static Color fogColor;
		public static float fogDensity;
		public static FogMode fogMode;
	}

	public class Light : Behaviour
	{
		public LightShadows shadows;
		public Color color;
		public float intensity;
	}

	public class ParticleSystem : Component
	{
		public Color startColor;
		public bool enableEmission = true;
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	/// <summary>
	/// Keeps the clips added to it and the name of the one it last played.
	/// </summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;

		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState();

		public void Play() => Play(states.Keys.FirstOrDefault());

		public void Play(string animation) => playing = animation;
	}

	/// <summary>
	/// Keeps the last trigger set and the IK goals and weights it is given.
	/// </summary>
	public class Animator : Behaviour
	{
		public string trigger;
		public float lookAtWeight;
		public Vector3 lookAtPosition;
		public Dictionary<AvatarIKGoal, Vector3> ikPositions = new Dictionary<AvatarIKGoal, Vector3>();
		public Dictionary<AvatarIKGoal, Quaternion> ikRotations = new Dictionary<AvatarIKGoal, Quaternion>();
		public Dictionary<AvatarIKGoal, float> ikPositionWeights = new Dictionary<AvatarIKGoal, float>();
		public Dictionary<AvatarIKGoal, float> ikRotationWeights = new Dictionary<AvatarIKGoal, float>();

		public void SetTrigger(string name) => trigger = name;

		public void SetLookAtWeight(float weight) => lookAtWeight = weight;

		public void SetLookAtPosition(Vector3 lookAtPosition) => this.lookAtPosition = lookAtPosition;

		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) => ikPositions[goal] = goalPosition;

		public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) => ikRotations[goal] = goalRotation;

		public void SetIKPositionWeight(AvatarIKGoal goal, float value) => ikPositionWeights[goal] = value;

		public void SetIKRotationWeight(AvatarIKGoal goal, float value) => ikRotationWeights[goal] = value;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>
	/// Its ground is the collider the host says it touches.
	/// </summary>
	public class WheelCollider : Collider
	{
		public Collider ground;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit { collider = ground };
			return ground != null;
		}
	}

	public struct WheelHit
	{
		public Collider collider;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
	}

	public struct Ray
	{
	}
}
