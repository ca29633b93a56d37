using UnityEngine;
using System.Collections;

public class fadingScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		GetComponent<UnityEngine.UI.Image>().color = new Color(0,0,0,1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnEnable()
	{
		GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha (0.1f, 2, false);
		// The 2 s wait matches the 2 s fade, so the overlay deactivates when the fade ends.
		// Enabling it again replays the fade.
		StartCoroutine("setFalse");
	}
	IEnumerator setFalse()
	{
		yield return new WaitForSeconds(2);
		gameObject.SetActive(false);
		yield return new WaitForSeconds(0.4f);
	}
}
