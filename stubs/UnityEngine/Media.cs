// Stand-in for the game engine (Unity 4 API): rendering, sound and the camera. It draws nothing and
// plays nothing: a renderer keeps its material, a sound source keeps its state and logs each clip
// that it is told to play once.
namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Shader : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;

		public Shader shader;

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
		}
	}

	public class Renderer : Component
	{
		Material current;

		public Material material { get => current ??= new Material(); set => current = value; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;

		public void PlayOneShot(AudioClip clip) => Debug.Log("PlayOneShot " + clip);
	}

	public class Camera : Behaviour
	{
		public float nearClipPlane = 0.3f;

		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

		// A camera looking along z with a 60 degree view: the point of the screen at depth z.
		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			float halfHeight = screen.z * 0.57735f, pixel = halfHeight / (Screen.height / 2f);
			Vector3 p = transform.position;
			return new Vector3(p.x + (screen.x - Screen.width / 2f) * pixel, p.y + (screen.y - Screen.height / 2f) * pixel, p.z + screen.z);
		}
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}
	}
}
