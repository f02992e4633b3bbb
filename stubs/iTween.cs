// Stand-in for the iTween animation library: ScaleTo sets the x and y scale at once, with no easing.
using System.Collections;
using UnityEngine;

public class iTween {
	public enum EaseType { easeOutElastic }

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		target.transform.localScale = new Vector3((float)args["x"], (float)args["y"], target.transform.localScale.z);
	}
}
