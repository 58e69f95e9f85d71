// Stand-in for the NGUI 2 widgets that the game uses (UIWidget, UILabel, UISprite, UISlider,
// UICheckbox, UIButton, UIButtonMessage, TweenColor). No registry serves NGUI; nothing is drawn,
// the host reads texts and sprite names (Host.Screen) and touches objects (Host.Click and friends).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	float value = 1;

	/// <summary>Setting it sends functionName with the value to eventReceiver.</summary>
	public float sliderValue
	{
		get { return value; }
		set
		{
			this.value = Mathf.Clamp01(value);
			if (eventReceiver) eventReceiver.SendMessage(functionName, this.value, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class UICheckbox : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	bool state;

	/// <summary>A change sends functionName with the new state to eventReceiver.</summary>
	public bool isChecked
	{
		get { return state; }
		set
		{
			if (state == value) return;
			state = value;
			if (eventReceiver) eventReceiver.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
		}
	}

	void OnClick() { isChecked = !isChecked; }
}

public class UIButton : MonoBehaviour
{
	/// <summary>A disabled button takes no touch.</summary>
	public bool isEnabled = true;
}

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnPress, OnRelease }

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	void OnClick() { if (trigger == Trigger.OnClick) Send(); }
	void OnPress(bool isPressed) { if (isPressed ? trigger == Trigger.OnPress : trigger == Trigger.OnRelease) Send(); }

	void Send()
	{
		if (enabled && !string.IsNullOrEmpty(functionName))
			(target ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class TweenColor : MonoBehaviour
{
	Color from, to;
	float duration, elapsed;

	/// <summary>The object's widget reaches the colour over the duration, in real time.</summary>
	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tween = go.GetComponent<TweenColor>() ?? go.AddComponent<TweenColor>();
		UIWidget widget = go.GetComponent<UIWidget>();
		tween.from = widget ? widget.color : color;
		tween.to = color;
		tween.duration = duration;
		tween.elapsed = 0;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		elapsed += Time.unscaledDeltaTime;
		UIWidget widget = GetComponent<UIWidget>();
		if (widget) widget.color = Color.Lerp(from, to, duration > 0 ? elapsed / duration : 1);
		if (elapsed >= duration) enabled = false;
	}
}
