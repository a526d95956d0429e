// Stand-in for NGUI: widgets that hold what the scripts set and draw nothing, and the button message
// that sends a button's click to its target, as NGUI does on a click.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UIFilledSprite : MonoBehaviour {
	public float fillAmount = 1;
}

public class UISlicedSprite : MonoBehaviour { }

public class UIButtonMessage : MonoBehaviour {
	public GameObject target;
	public string functionName;

	void OnClick() {
		target.SendMessage(functionName);
	}
}
