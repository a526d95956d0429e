// Stand-in for NGUI: widgets that hold what the scripts set and draw nothing, and a button's message:
// what it sends, and to which object, when it is clicked.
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
}
