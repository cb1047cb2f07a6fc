// Stand-in for the Unity engine: sound, textures, materials, renderers and the camera. Nothing is
// played or drawn: they keep the state that the game sets.
using System;

namespace UnityEngine {
	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Component {
		public float volume = 1;
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public AudioClip lastOneShot { get; private set; }
		public void Play() => isPlaying = true;
		public void PlayOneShot(AudioClip clip) => lastOneShot = clip;

		public void Stop() {
			isPlaying = false;
			lastOneShot = null;
		}
	}

	public class Texture : Object {
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public Material material = new Material();
		public Material sharedMaterial { get => material; set => material = value; }
	}

	// at its position, looking along +z, with a vertical field of view in degrees
	public class Camera : Component {
		public float fieldOfView = 60;

		Vector3 ViewDirection(Vector3 screenPoint) {
			float tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
			return new Vector3((screenPoint.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height, (screenPoint.y / Screen.height * 2 - 1) * tan, 1);
		}

		public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, ViewDirection(position));

		public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + ViewDirection(position) * position.z;
	}
}
