/*
 * Plays a countdown each time its object is enabled. label3, label2, label1 and labelGO are each
 * shown alone for one second, and then all of them are hidden, four seconds in all.
 */
using UnityEngine;
using System.Collections;

public class ReadyUI : MonoBehaviour {
    public GameObject label1;
    public GameObject label2;
    public GameObject label3;
    public GameObject labelGO;

	/// <summary>
	/// Hides every label up front, so none shows before the coroutine's first step.
	/// </summary>
	void Awake() {
		label1.SetActiveRecursively(false);
		label2.SetActiveRecursively(false);
		label3.SetActiveRecursively(false);
		labelGO.SetActiveRecursively(false);
	}

	void OnEnable() {
		// The coroutine starts afresh on every enable; disabling the object stops it partway.
		StartCoroutine("ready");
	}
	
	IEnumerator ready(){
		label1.SetActiveRecursively(false);
		label2.SetActiveRecursively(false);
		label3.SetActiveRecursively(true);
		labelGO.SetActiveRecursively(false);	
		yield return new WaitForSeconds(1);
		label1.SetActiveRecursively(false);
		label2.SetActiveRecursively(true);
		label3.SetActiveRecursively(false);
		labelGO.SetActiveRecursively(false);		
		yield return new WaitForSeconds(1);

		label1.SetActiveRecursively(true);
		label2.SetActiveRecursively(false);
		label3.SetActiveRecursively(false);
		labelGO.SetActiveRecursively(false);
		yield return new WaitForSeconds(1);
		
		label1.SetActiveRecursively(false);
		label2.SetActiveRecursively(false);
		label3.SetActiveRecursively(false);
		labelGO.SetActiveRecursively(true);
		yield return new WaitForSeconds(1);
		
		label1.SetActiveRecursively(false);
		label2.SetActiveRecursively(false);
		label3.SetActiveRecursively(false);
		labelGO.SetActiveRecursively(false);

	}
}
