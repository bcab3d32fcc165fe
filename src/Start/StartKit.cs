/*
 * Creates in code the objects and components that scene and prefab files would otherwise provide.
 * Every Make overload leads to the three-argument Make, which names a new GameObject, parents it
 * when a parent is given and sets its local position. The generic forms then add one component.
 * Label, Sprite and Button build on Make<T>, while Tween, Box, Kinematic, Clip and Event configure
 * components or objects the caller supplies, and Prefab only registers an object under a path with
 * Resources.
 */
using UnityEngine;

namespace Start
{
	/// <summary>
	/// What the engine's scene and prefab files would hold, made by code: objects, colliders, buttons
	/// and clips with their events. Art is a blank placeholder.
	/// </summary>
	public static class StartKit
	{
		public static GameObject Make(string name, GameObject parent, Vector3 localPosition)
		{
			GameObject go = new GameObject(name);
			// A null parent leaves the object at the scene root, so its localPosition is then its
			// world position.
			if (parent != null)
			{
				go.transform.parent = parent.transform;
			}
			go.transform.localPosition = localPosition;
			return go;
		}

		public static GameObject Make(string name, GameObject parent)
		{
			return Make(name, parent, Vector3.zero);
		}

		public static T Make<T>(string name, GameObject parent, Vector3 localPosition) where T : Component
		{
			return Make(name, parent, localPosition).AddComponent<T>();
		}

		public static T Make<T>(string name, GameObject parent) where T : Component
		{
			return Make<T>(name, parent, Vector3.zero);
		}

		public static UILabel Label(string name, GameObject parent, string text)
		{
			UILabel label = Make<UILabel>(name, parent);
			label.text = text;
			return label;
		}

		public static UISprite Sprite(string name, GameObject parent, string spriteName)
		{
			UISprite sprite = Make<UISprite>(name, parent);
			sprite.spriteName = spriteName;
			return sprite;
		}

		/// <summary>
		/// A button that sends functionName to target when clicked, as the screen's prefab wires it.
		/// </summary>
		public static GameObject Button(string name, GameObject parent, GameObject target, string functionName)
		{
			UIButtonMessage message = Make<UIButtonMessage>(name, parent);
			message.target = target;
			message.functionName = functionName;
			// The caption is a child object named Label whose text is the button's own name.
			Label("Label", message.gameObject, name);
			return message.gameObject;
		}

		public static T Tween<T>(GameObject go, int tweenGroup) where T : UITweener
		{
			T tween = go.AddComponent<T>();
			tween.tweenGroup = tweenGroup;
			// Every tween made here gets a half-second duration, whatever its group.
			tween.duration = 0.5f;
			return tween;
		}

		public static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool isTrigger, string layer)
		{
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.center = center;
			box.size = size;
			box.isTrigger = isTrigger;
			go.layer = LayerMask.NameToLayer(layer);
			return box;
		}

		public static Rigidbody Kinematic(GameObject go)
		{
			Rigidbody body = go.AddComponent<Rigidbody>();
			// With the body kinematic and gravity off, only code moves it, yet its colliders can
			// still report trigger and collision contacts.
			body.isKinematic = true;
			body.useGravity = false;
			return body;
		}

		public static AnimationClip Clip(Animation anim, string name, float length, WrapMode wrapMode, params AnimationEvent[] events)
		{
			AnimationClip clip = new AnimationClip();
			clip.name = name;
			clip.length = length;
			clip.wrapMode = wrapMode;
			// With no events passed, params gives an empty array and the clip has no events.
			foreach (AnimationEvent animationEvent in events)
			{
				clip.AddEvent(animationEvent);
			}
			anim.AddClip(clip, name);
			return clip;
		}

		public static AnimationEvent Event(float time, string functionName, string argument)
		{
			AnimationEvent animationEvent = new AnimationEvent();
			animationEvent.time = time;
			animationEvent.functionName = functionName;
			animationEvent.stringParameter = argument;
			return animationEvent;
		}

		public static GameObject Prefab(string path, GameObject prefab)
		{
			Resources.Register(path, prefab);
			return prefab;
		}
	}
}
