/*
 * Runs as a Unity coroutine on each trigger entry. When a "fether_tag" object touches this
 * "blade_tag" object, it drops that object and counts it in the shared
 * GameManager.Instance.fethr_int. Counts of 4, 8, 12 and 16 each start a timed stage: the "blade"
 * object's tweens are stopped, one of chain1 to chain4 slides to x 8, and "blade-stand" moves to x
 * 1.88. Stage 4 also enables and pulses "off-button" and shows "hand", stage 8 slides "next" in,
 * and stage 16 also moves "stand" and "blade-button". The counter lives on GameManager.Instance
 * rather than on this component, so every collider using this script adds to the same count.
 */
using UnityEngine;
using System.Collections;

public class coliderscript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Because it returns IEnumerator, Unity runs this as a coroutine, so every trigger entry gets
	/// its own copy. The tags are checked only after the 0.2 s wait, and a collider that has left
	/// in the meantime still runs the rest.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col)
	{  Debug.Log("1");
		yield return new WaitForSeconds(0.2f);
		if(transform.gameObject.transform.tag == "blade_tag")
		{Debug.Log("2");
			if(col.gameObject.transform.tag == "fether_tag")
			{ Debug.Log("3");
				iTween.MoveTo(col.gameObject,iTween.Hash("y",-4.32f,"easetype",iTween.EaseType.linear,"time",1.5f));
				// The count is compared straight after the increment, with no wait in between, so
				// only the entry that makes it exactly 4, 8, 12 or 16 runs a stage. For example,
				// the third feather gives 3 and matches nothing.
				GameManager.Instance.fethr_int++;
				if(GameManager.Instance.fethr_int == 4)
				{ yield return new WaitForSeconds(0.3f);
					iTween.Stop(GameObject.Find ("blade"));
					yield return new WaitForSeconds(0.5f);
					iTween.MoveTo(GameObject.Find ("chain1"),iTween.Hash("x",8f,"easetype",iTween.EaseType.linear,"time",2f));
					yield return new WaitForSeconds(0.6f);
					iTween.MoveTo(GameObject.Find ("blade-stand"),iTween.Hash("x",1.88f,"easetype",iTween.EaseType.linear,"time",1.5f));
					yield return new WaitForSeconds(1.6f);
					GameObject.Find ("off-button").GetComponent<tk2dButton>().enabled = true;
					iTween.ScaleTo(GameObject.Find("off-button"),iTween.Hash("scale",new Vector3(1.1f,1.2f,1f),"easetype",
						               iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"time",0.3f));
					GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled = true;
				}

				if(GameManager.Instance.fethr_int == 8)
				{ yield return new WaitForSeconds(0.3f);
					iTween.Stop(GameObject.Find ("blade"));
					yield return new WaitForSeconds(0.5f);
					iTween.MoveTo(GameObject.Find ("chain2"),iTween.Hash("x",8f,"easetype",iTween.EaseType.linear,"time",2f));
					yield return new WaitForSeconds(0.6f);
					// This 1.5 s delay, which the stage-4 stand move does not have, makes the
					// stand start about 1.5 s after this call.
					iTween.MoveTo(GameObject.Find ("blade-stand"),iTween.Hash("x",1.88f,"easetype",iTween.EaseType.linear,
						"time",1.5f,"delay",1.5f));
					yield return new WaitForSeconds(1.6f);
					Debug.Log("next");
					iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",4.03f,"easetype",iTween.EaseType.easeInOutBounce,"time",1f));
				}

				if(GameManager.Instance.fethr_int == 12)
				{ yield return new WaitForSeconds(0.3f);
					iTween.Stop(GameObject.Find ("blade"));
					yield return new WaitForSeconds(0.5f);
					iTween.MoveTo(GameObject.Find ("chain3"),iTween.Hash("x",8f,"easetype",iTween.EaseType.linear,"time",2f));
					yield return new WaitForSeconds(0.6f);
					iTween.MoveTo(GameObject.Find ("blade-stand"),iTween.Hash("x",1.88f,"easetype",iTween.EaseType.linear,
						"time",1.5f,"delay",1.5f));
					yield return new WaitForSeconds(1.6f);
				}

				if(GameManager.Instance.fethr_int == 16)
				{ yield return new WaitForSeconds(0.3f);
					iTween.Stop(GameObject.Find ("blade"));
					yield return new WaitForSeconds(0.5f);
					iTween.MoveTo(GameObject.Find ("chain4"),iTween.Hash("x",8f,"easetype",iTween.EaseType.linear,"time",2f));
					yield return new WaitForSeconds(0.6f);
					iTween.MoveTo(GameObject.Find ("blade-stand"),iTween.Hash("x",1.88f,"easetype",iTween.EaseType.linear,
						"time",1.5f,"delay",1.5f));
					yield return new WaitForSeconds(1.6f);
					iTween.MoveTo(GameObject.Find ("stand"),iTween.Hash("x",8f,"y",0.19f,"easetype",iTween.EaseType.linear,"time",2f));
					yield return new WaitForSeconds(2.2f);
					iTween.MoveTo(GameObject.Find ("blade-button"),iTween.Hash("x",-4.07f,"y",0.38f,"easetype",iTween.EaseType.easeInOutBounce,"time",0.3f));
				}

			}
		}
	}
}
