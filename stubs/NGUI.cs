// Stand-in for NGUI, the UI plug-in: not NGUI's code, only the members the game's scripts call,
// written from those calls. Widgets hold plain values; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public int depth;
}

public class UILabel : UIWidget {
	public string text = "";
	public Color color = new Color(1, 1, 1);
	public int fontSize = 20;
}

public class UITexture : UIWidget {
	public Texture mainTexture;
}

public class UIButton : MonoBehaviour {
	public bool isEnabled = true;
}

public class UIProgressBar : MonoBehaviour {
	public float value;
}

public class UISlider : UIProgressBar { }

public class UIToggle : MonoBehaviour {
	public bool value;
}

public class UIScrollView : MonoBehaviour {
	/// <summary>How far the content has been scrolled; 0 is the top.</summary>
	public float scrolled;
	public void Scroll(float delta) { scrolled += delta; }
	public void ResetPosition() { scrolled = 0; }
}

public class UIPanel : MonoBehaviour {
	public void Refresh() { Debug.Log(name + ": panel refreshed"); }
}

public static class NGUITools {
	public static T FindInParents<T>(GameObject go) where T : Component {
		for (Transform t = go ? go.transform : null; t != null; t = t.parent) {
			T found = t.GetComponent<T>();
			if (found) return found;
		}
		return null;
	}
}

public class EventDelegate {
	public delegate void Callback();
	Callback callback;

	/// <summary>A callback already in the list is not added twice.</summary>
	public static void Add(List<EventDelegate> list, Callback callback) {
		if (!list.Exists(d => d.callback == callback)) list.Add(new EventDelegate { callback = callback });
	}
	public static void Remove(List<EventDelegate> list, Callback callback) { list.RemoveAll(d => d.callback == callback); }
	public static void Execute(List<EventDelegate> list) { foreach (EventDelegate d in list.ToArray()) d.callback(); }
}

/// <summary>
/// A tween runs over duration seconds of unscaled time, forward to 1 or in reverse to 0; each time a
/// play reaches its end it stops and runs onFinished.
/// </summary>
public class UITweener : MonoBehaviour {
	public float duration = 1f;
	public float tweenFactor;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	int direction = 1;

	public void PlayForward() { direction = 1; enabled = true; }
	public void PlayReverse() { direction = -1; enabled = true; }
	public void ResetToBeginning() { tweenFactor = direction > 0 ? 0 : 1; }

	void Update() {
		tweenFactor = Mathf.Clamp01(tweenFactor + direction * Time.unscaledDeltaTime / duration);
		if (tweenFactor == (direction > 0 ? 1 : 0)) {
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}
}

public class TweenPosition : UITweener { }
public class TweenAlpha : UITweener { }

/// <summary>Types its label's text; here the text stands complete one frame after it is enabled.</summary>
public class TypewriterEffect : MonoBehaviour {
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	bool typing;

	void OnEnable() { typing = true; }
	void Update() {
		if (!typing) return;
		typing = false;
		EventDelegate.Execute(onFinished);
	}
	public void Finish() { typing = false; }
}
