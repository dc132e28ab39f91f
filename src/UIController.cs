/*
 * Picks one of four UI root prefabs by screen height, makes a copy at the origin and sets that
 * root's fixed design height.
 */
using UnityEngine;

public class UIController : MonoBehaviour {

	public GameObject UI_ROOT_HD;
	public GameObject UI_ROOT_UD;
	public GameObject UI_ROOT_SD;
	public GameObject UI_ROOT_SD_HD;




	void Awake() {
		// Bands are inclusive upper bounds: 480 and below, up to 854, up to 1280, and above. For
		// example, a 1136-pixel screen falls in the third band.
		if(Screen.height <= 480) {
			print("UI ROOT >>>>>>>>>>>>>>>> SD");
			GameObject container = (GameObject)GameObject.Instantiate(UI_ROOT_SD, new Vector3(0,0,0), Quaternion.identity);
			container.gameObject.SetActive(true);

			container.GetComponent<UIRoot>().manualHeight = 480;

		} else if(Screen.height <= 854) {
			print("UI ROOT >>>>>>>>>>>>>>>> SD-HD");
			GameObject container = (GameObject)GameObject.Instantiate(UI_ROOT_SD_HD, new Vector3(0,0,0), Quaternion.identity);
			container.gameObject.SetActive(true);

			container.GetComponent<UIRoot>().manualHeight = 854;

		} else if(Screen.height <= 1280) {
			print("UI ROOT >>>>>>>>>>>>>>>> HD");
			GameObject container = (GameObject)GameObject.Instantiate(UI_ROOT_HD, new Vector3(0,0,0), Quaternion.identity);
			container.gameObject.SetActive(true);

			// This band uses 1024 as its design height, not the band limit of 1280.
			container.GetComponent<UIRoot>().manualHeight = 1024;
		
		} else {
			print("UI ROOT >>>>>>>>>>>>>>>> UD");
			GameObject container = (GameObject)GameObject.Instantiate(UI_ROOT_UD, new Vector3(0,0,0), Quaternion.identity);
			container.gameObject.SetActive(true);

			container.GetComponent<UIRoot>().manualHeight = 2048;
		}
	}
}
