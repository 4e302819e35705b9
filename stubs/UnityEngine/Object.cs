// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Transform, MonoBehaviour):
// the members that the game's scripts call, enough to run them on the SDK through Engine's frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public class Object {
	public string name;
	internal bool destroyed;

	// As in Unity, a destroyed object reads as false.
	public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
		GameObject copy = Copy(original, null);
		copy.name += "(Clone)";
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		Engine.Awake();
		return copy;
	}

	static GameObject Copy(GameObject original, Transform parent) {
		GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
		copy.transform.parent = parent;
		copy.transform.localPosition = original.transform.localPosition;
		copy.transform.localRotation = original.transform.localRotation;
		foreach (Component c in original.components.Where(c => !(c is Transform))) {
			// This is a shallow copy: a field that points into the original's hierarchy still
			// points there, unlike Unity, which redirects such references to the matching objects
			// of the copy.
			Component clone = (Component)c.MemberwiseClone();
			clone.gameObject = copy;
			copy.components.Add(clone);
			if (clone is MonoBehaviour b) {
				b.started = false;
				Engine.fresh.Add(b);
			}
		}
		foreach (Transform child in original.transform.children.ToList())
			Copy(child.gameObject, copy.transform);
		return copy;
	}

	// Destroyed at the end of the frame.
	public static void Destroy(Object obj) { Engine.doomed.Add((GameObject)obj); }

	/// <summary>
	/// Only a GameObject is taken here: a component passed here, or to Destroy, fails the cast,
	/// whereas Unity removes just that component.
	/// </summary>
	public static void DestroyImmediate(Object obj) { Engine.Kill((GameObject)obj); }

	public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
}

public sealed class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform;
	internal bool activeSelf = true, kept;
	internal List<Component> components = new List<Component>();

	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.all.Add(this);
	}

	public GameObject gameObject { get { return this; } }

	/// <summary>
	/// Only the flag changes, and no OnEnable or OnDisable is sent, unlike Unity.
	/// </summary>
	public void SetActive(bool value) { activeSelf = value; }

	public bool activeInHierarchy {
		get { return activeSelf && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
	}

	public T AddComponent<T>() where T : Component, new() {
		T c = new T { gameObject = this };
		components.Add(c);
		if (c is MonoBehaviour b)
			Engine.fresh.Add(b);
		return c;
	}

	public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

	public static GameObject Find(string name) {
		return Engine.all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } }

	public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

	public T GetComponentInParent<T>() {
		for (Transform t = transform; t; t = t.parent)
			if (t.GetComponent<T>() != null)
				return t.GetComponent<T>();
		return default(T);
	}
}

public class Transform : Component {
	Transform parentTransform;
	internal List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	internal Quaternion localRotation = Quaternion.identity;

	public Vector3 position {
		get { return parentTransform ? parentTransform.position + parentTransform.rotation * localPosition : localPosition; }
		set { localPosition = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position) : value; }
	}

	public Quaternion rotation {
		get { return parentTransform ? parentTransform.rotation * localRotation : localRotation; }
		set { localRotation = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * value : value; }
	}

	public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler(value); } }
	public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
	public Vector3 forward { get { return rotation * Vector3.forward; } }

	// Keeps the world position and rotation, as Unity does.
	public Transform parent {
		get { return parentTransform; }
		set {
			Vector3 p = position;
			Quaternion r = rotation;
			if (parentTransform)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value)
				value.children.Add(this);
			position = p;
			rotation = r;
		}
	}

	public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }

	public void LookAt(Transform target) {
		Vector3 d = target.position - position;
		rotation = Quaternion.Euler(-Mathf.Rad2Deg * (float)System.Math.Atan2(d.y, System.Math.Sqrt(d.x * d.x + d.z * d.z)),
			Mathf.Rad2Deg * (float)System.Math.Atan2(d.x, d.z), 0);
	}
}

public class MonoBehaviour : Component {
	internal bool started;

	// The first part runs at once; the rest as Engine's frames go by.
	public void StartCoroutine(IEnumerator routine) { Engine.Start(this, routine); }
}

public class HideInInspector : System.Attribute {
}

}
