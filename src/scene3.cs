/*
 * Plays a fixed animation from a coroutine Start with no input. chk_move[1] to [4] walk in one at
 * a time. Then each index 0 to 4 is swapped in turn to chk_feed, to l_chk and to hen while the
 * seed_anim1 and seed_anim2 animators run in bursts. Finally the next object slides in, and
 * next_button loads scene4 after 0.3 s.
 */
using UnityEngine;
using System.Collections;

public class scene3 : MonoBehaviour {
	
	public GameObject[] hen;
   	public GameObject[] chk_feed; 
	public GameObject[] chk_move;
	public GameObject[] l_chk;
	
	
	// Use this for initialization
	 IEnumerator Start () {
		yield return new WaitForSeconds (0.2f);
		// Each 2.5 s move is followed by a 2.6 s wait, so the walker has arrived before its
		// Animator is turned off to freeze it.
		iTween.MoveTo(chk_move[1],iTween.Hash("x",-2.8f,"y", -0.78f,"easetype",iTween.EaseType.linear,"time",2.5f));
		yield return new WaitForSeconds (2.6f);
		chk_move[1].GetComponent<Animator>().enabled = false;
		iTween.MoveTo(chk_move[2],iTween.Hash("x",-0.03f,"y",-1.1f,"easetype",iTween.EaseType.linear,"time",2.5f));
		yield return new WaitForSeconds (2.6f);
		chk_move[2].GetComponent<Animator>().enabled = false;
		iTween.MoveTo(chk_move[3],iTween.Hash("x",3.83f,"y",-0.71f,"easetype",iTween.EaseType.linear,"time",2.5f));
		yield return new WaitForSeconds (2.6f);
		chk_move[3].GetComponent<Animator>().enabled = false;
		iTween.MoveTo(chk_move[4],iTween.Hash("x",1.21f,"y",-0.71f,"easetype",iTween.EaseType.linear,"time",2.5f));
		yield return new WaitForSeconds (2.6f);
		chk_move[4].GetComponent<Animator>().enabled = false;
		yield return new WaitForSeconds (0.5f);
		// Indices 0 to 4 are used in all four arrays, so each array needs at least five elements.
		// chk_move[0] is never moved and is only swapped out.
		for (int i = 0; i <= 4; i++) {
			chk_move [i].SetActive (false);
			chk_feed [i].SetActive (true);
		}
		yield return new WaitForSeconds (0.5f);
		// The seed animators run for 2 s before the first swap, and again for 0.8 s across the
		// swap to hens.
		GameObject.Find ("seed_anim1").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("seed_anim2").GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (2f);
		GameObject.Find ("seed_anim1").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("seed_anim2").GetComponent<Animator> ().enabled = false;
		for (int j = 0; j <= 4; j++) {
			chk_feed [j].SetActive (false);
			l_chk [j].SetActive (true);
		}
		yield return new WaitForSeconds (1f);
		GameObject.Find ("seed_anim1").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("seed_anim2").GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (0.8f);
		for (int k = 0; k <= 4; k++) {
			l_chk [k].SetActive (false);
			hen [k].SetActive (true);
		}
		GameObject.Find ("seed_anim1").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("seed_anim2").GetComponent<Animator> ().enabled = false;
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 4.24f, "y", -2.52f, "easetype", iTween.EaseType.easeInOutBack, "time", 0.5f));

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator next_button()
	{
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel("scene4");
	}
}
