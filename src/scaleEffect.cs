using UnityEngine;

public class scaleEffect : MonoBehaviour {
	// Use this for initialization
	  void OnEnable () {
		// The object pulses between its scale at enable time and 0.2 more on x and y, for example
		// 1 to 1.2. The pulse is based on whatever scale it has each time it is enabled.
		iTween.ScaleTo(
			gameObject, 
			iTween.Hash(
				"scale", new Vector3(gameObject.transform.localScale.x+0.2f,gameObject.transform.localScale.y+0.2f,0), 
				"time",1f, 
				"Easetype", iTween.EaseType.linear, 
				"looptype", iTween.LoopType.pingPong
				)
			);
	}

	// Update is called once per frame
	void Update () {

	}
}
