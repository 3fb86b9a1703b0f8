// A stand-in for the Unity engine: the camera, physics and rendering components, holding their
// settings only.
namespace UnityEngine;

public class Camera : Behaviour
{
	public float orthographicSize = 5;

	// The live camera tagged "MainCamera".
	public static Camera main
	{
		get
		{
			GameObject camera = Engine.live.Find(g => g.tag == "MainCamera");
			return camera == null ? null : camera.GetComponent<Camera>();
		}
	}

	public float aspect => (float)Screen.width / Screen.height;

	// Orthographic: screen pixels to world units around the camera's position.
	public Vector3 ScreenToWorldPoint(Vector3 position)
	{
		Vector3 p = transform.position;
		return new Vector3(p.x + (position.x / Screen.width * 2 - 1) * orthographicSize * aspect,
			p.y + (position.y / Screen.height * 2 - 1) * orthographicSize, p.z + position.z);
	}
}

public enum RigidbodyConstraints2D
{
	None = 0,
	FreezeAll = 7
}

public class Rigidbody2D : Component
{
	public RigidbodyConstraints2D constraints;
	public float drag;
}

public class Collider2D : Behaviour
{
	public Vector2 offset;
}

public class CircleCollider2D : Collider2D
{
}

public class BoxCollider2D : Collider2D
{
	public Vector2 size = new Vector2(1, 1);
}

public class Collider : Component
{
}

public class Collision2D
{
}

public class Collision
{
}

public class Material : Object
{
	public Color color = new Color(1, 1, 1, 1);
}

public class Renderer : Component
{
	public Material material = new Material();
}

// A blank placeholder: no image data.
public class Sprite : Object
{
}
