/*
 * Stand-in for the Unity engine: the UI components, button events and pointer handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		float alpha = 1f, fadeFrom, fadeTo = 1f, fadeTime, fadeElapsed;

		/// <summary>The alpha that CrossFadeAlpha sets, as the canvas renderer's.</summary>
		public float crossFadeAlpha { get { return alpha; } }

		/// <summary>
		/// ignoreTimeScale is ignored here: the fade always advances by the scaled Time.deltaTime,
		/// while Unity advances it by unscaled time when the flag is true.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			fadeFrom = this.alpha;
			fadeTo = alpha;
			fadeTime = duration;
			fadeElapsed = 0;
			if (duration <= 0)
				this.alpha = alpha;
		}

		void Update()
		{
			if (fadeElapsed >= fadeTime)
				return;
			fadeElapsed += Time.deltaTime;
			alpha = fadeFrom + (fadeTo - fadeFrom) * Mathf.Clamp01(fadeElapsed / fadeTime);
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public enum Type
		{
			Simple,
			Filled
		}

		public Sprite sprite;
		public Type type;
		float mFillAmount = 1f;

		public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}

	[Serializable]
	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	public class HorizontalLayoutGroup : Behaviour
	{
		public RectOffset padding = new RectOffset();
		public float spacing;
	}

	/// <summary>Sizes its layout group's width from the children, each frame while enabled.</summary>
	public class ContentSizeFitter : Behaviour
	{
		/// <summary>
		/// Always sets the width and nothing else, with no fit modes, whereas Unity's
		/// ContentSizeFitter sizes each axis by its chosen fit setting.
		/// </summary>
		void Update()
		{
			var layout = GetComponent<HorizontalLayoutGroup>();
			var items = transform.children.Where(c => c.gameObject.activeSelf).OfType<RectTransform>().ToList();
			((RectTransform)transform).sizeDelta.x = layout.padding.left + layout.padding.right + layout.spacing * Math.Max(0, items.Count - 1) + items.Sum(c => c.sizeDelta.x);
		}
	}
}

namespace UnityEngine.Events
{
	/// <summary>A call set in the editor: a method by name on an object, with its argument.</summary>
	[Serializable]
	public class PersistentCall
	{
		public Object target;
		public string methodName;
		public object argument;
	}

	[Serializable]
	public class UnityEvent
	{
		public List<PersistentCall> calls = new List<PersistentCall>();
		public void AddPersistentListener(Object target, string methodName, object argument = null)
		{
			calls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument });
		}

		public void Invoke()
		{
			foreach (PersistentCall c in calls.ToArray())
				if (c.target)
					c.target.GetType().GetMethods().First(m => m.Name == c.methodName && m.GetParameters().Length == (c.argument == null ? 0 : 1))
						.Invoke(c.target, c.argument == null ? null : new[] { c.argument });
		}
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
}
