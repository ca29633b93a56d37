/*
 * Runs a razor, hen and blade sequence: Start slides the razor button in, the razor press moves
 * the stand and arms the off button, and the off press moves the next hen under the blade, runs
 * the cutter and ends with a particle burst. GameManager.Instance.hen_move is reset on load and
 * incremented before indexing hen_ary, so the first off press moves hen_ary[1]. The next button
 * seeds the "itm" counter that scene6 reads.
 */
using UnityEngine;
using System.Collections;

public class scene5 : MonoBehaviour {
	
	public GameObject[] hen_ary;
	public GameObject on_b;
	public GameObject off_b;
	// Use this for initialization
	IEnumerator Start () {
		GameManager.Instance.fethr_int   = 0;
		GameManager.Instance.hen_move    = 0;
		// The razor button slides in with a 1 s bounce, and the hand sprite is only shown after
		// that second wait, once the button has landed.
		yield return new WaitForSeconds(0.3f);
		
		 iTween.MoveTo(GameObject.Find("razer-button"),
		              iTween.Hash("x", -4.07f, "y", 0.38f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1.0f));
		
		GameObject.Find("hand").transform.position = new Vector2(-3.94f,1.3f);
		
		yield return new WaitForSeconds(1.0f);
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator rezor_button()
	{
		
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		
		GameObject.Find("Hit_01").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("hand").transform.position = new Vector2(4.20f,1.42f);
		// Disabling the button before the slide-out keeps it from being pressed twice.
		GameObject.Find("razer-button").GetComponent<tk2dButton>().enabled = false;
		
		 iTween.MoveTo(GameObject.Find("razer-button"),
		              iTween.Hash("x", -6.0f, "y", 0.38f, "easetype", iTween.EaseType.easeInOutBounce, "time", 0.6f));
		yield return new WaitForSeconds(0.3f);
		
		iTween.MoveTo(GameObject.Find("stand"),
		               iTween.Hash("x",-0.06f,"y",0.19f,"easetype",iTween.EaseType.linear,"time",2.0f));
		
		// Waits 0.3 s beyond the stand's 2 s move before arming the off button.
		yield return new WaitForSeconds(2.3f);
		
		off_b.GetComponent<tk2dButton>().enabled = true;
				iTween.ScaleTo(off_b ,iTween.Hash("scale",new Vector3(1.1f,1.2f,1.0f), "easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"time",0.3f));
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
		
	}
	
	IEnumerator off_buton_work()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		
		// off_b stays disabled even after it is shown again below, so this step runs once per
		// razor press.
		off_b.GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(off_b ,iTween.Hash("scale",new Vector3(1.0f,1.0f,1.0f), "easetype",iTween.EaseType.linear,"time",0.3f));
		yield return new WaitForSeconds(0.3f);
		
		
		off_b.SetActive(false);
		// on_b is shown in off_b's place while the hen moves, then they are swapped back.
		on_b.SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		
		GameManager.Instance.hen_move++;
		// Incremented before use: the first call moves hen_ary[1], so hen_ary[0] is never moved
		// here.
		iTween.MoveTo(hen_ary[GameManager.Instance.hen_move],iTween.Hash("x",-0.2f,"y",0.87f,"easetype",iTween.EaseType.linear,"time",2.0f));
		
		yield return new WaitForSeconds(2.2f);
		
		off_b.SetActive(true);
		on_b.SetActive(false);
		
		iTween.ShakeRotation(GameObject.Find("blade"),iTween.Hash("amount",new Vector3(2.0f,2.0f,2.0f),"looptype",iTween.LoopType.pingPong,"time",0.5f,"easetype",iTween.EaseType.linear));
		GameObject.Find("cuter").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("blade-stand"),iTween.Hash("x",-1.24f,"easetype",iTween.EaseType.linear,"time",3.5f));
		
		
		
		
		// The cutter sound is stopped after 2.2 s, before the 3.5 s blade-stand move ends.
		yield return new WaitForSeconds(2.2f);
		GameObject.Find("cuter").GetComponent<AudioSource>().Stop();
		GameObject.Find("Spiral_02.1.2 Fairydust").GetComponent<ParticleSystem>().Play();

		GameObject.Find("prt_snd").GetComponent<AudioSource>().Play ();
	}
	
	
	
	IEnumerator next_button()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		// Sets "itm" to 1, which scene6 counts up to decide when its rounds are done.
		PlayerPrefs.SetInt("itm",1);
		
		
		yield return new WaitForSeconds(0.2f);
		
		Application.LoadLevel("scene6");
	}
	
}
