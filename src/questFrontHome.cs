using UnityEngine;
using UnityEngine.UI;

public class questFrontHome : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// The flag goes to 1 before the panels are built, so the tutorial shows only on the first
		// visit.
		if(staticScript.tutorialPara[8] == 0) {
			staticScript.tutorialPara[8] = 1;
			Instantiate(Resources.Load("object/vbox/turtorialPanel13"), GameObject.Find("Canvas").transform);
			// Both panels go under Canvas; the one created second is instantiated later and ends
			// up later among Canvas's children.
			Instantiate(Resources.Load("object/vbox/turtorialPanel12"), GameObject.Find("Canvas").transform);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
