/*
 * On each trigger entry, after 0.2 s, checks whether this object is tagged "p_colider" and the
 * other "patie_tag". If so, it snaps the other to a fixed world point and parents it under "stand"
 * so it moves with that object from then on. It then increments GameManager.Instance.bowl_move and
 * enables and pulses the "on" button.
 */
using UnityEngine;
using System.Collections;

public class petiecolider : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Debug.Log ("machn");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator OnTriggerEnter(Collider col)
	{
		Debug.Log("machn1");
		yield return new WaitForSeconds(0.2f);
		if(transform.gameObject.transform.tag == "p_colider")
		{
			Debug.Log("machn2");
			if(col.gameObject.transform.tag == "patie_tag")
			{  col.gameObject.transform.position = new Vector2(-2.507f,-1.508f);
			yield return new WaitForSeconds(0.2f);
				col.gameObject.transform.parent = GameObject.Find ("stand").transform;
				GameManager.Instance.bowl_move++;
				yield return new WaitForSeconds(0.5f);
					GameObject.Find ("on").GetComponent<tk2dButton>().enabled = true;
				iTween.ScaleTo(GameObject.Find ("on") ,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f)
					,"looptype",iTween.LoopType.pingPong,"time",0.3f));
			}
		}
	}
}
