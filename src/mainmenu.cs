using UnityEngine;

public class mainmenu : MonoBehaviour {

	public static int currentlevel = 1;
	public static bool levleselect;
	public static int currentmode;

	public GameObject levelSelect;

	// NextButton comes back here with levleselect set, to pick the next level.
	void Start () {

		if (levleselect) {

			levleselect = false;
			levelSelect.SetActive (true);

		}

	}

}
