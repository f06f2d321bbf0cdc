/*
 * Turns table mode on in the skillActionMgs component on the object named "scriptmanager" when a
 * collider tagged "player" enters this trigger, and turns it off when that collider leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class StopPointScript : MonoBehaviour {
	public Transform CHA;
	public Transform CHB;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
    void OnTriggerEnter2D(Collider2D collision)
    {
		if(collision.tag == "player") {
			GameObject.Find("scriptmanager").GetComponent<skillActionMgs>().setTableModeOn();
		}
    }
    void OnTriggerExit2D(Collider2D collision)
    {
		if(collision.tag == "player") {
			GameObject.Find("scriptmanager").GetComponent<skillActionMgs>().setTableModeOff();
		}
    }
}
