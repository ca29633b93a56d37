/*
 * Drives a step-by-step belt and machine sequence in which a belt button, a machine-on button and
 * a machine-off button must be pressed in turn, each coroutine disabling the button just pressed
 * and enabling the next one while moving the pointing "hand" sprite to it.
 * GameManager.Instance.hen_int is the shared round counter: the belt step increments it and picks
 * which hen to move, and the off step uses it to pick the cut piece and to decide when the scene
 * ends. light_work runs as a self-restarting loop started by name so that the off step can stop it
 * by name.
 */
using UnityEngine;
using System.Collections;

public class scene4 : MonoBehaviour {
	
	public GameObject[] hen;
	public GameObject[] cut_h;
	
	public GameObject on_b;
	public GameObject of_b;
	
	public GameObject m_on;
	public GameObject m_of;
	
	public GameObject light_b;
	// Use this for initialization
	IEnumerator Start () {
		// The counter starts at 0 and is incremented before use, so the first belt press moves
		// hen[1] and hen[0] is never moved here.
		GameManager.Instance.hen_int   = 0;
		yield return new WaitForSeconds(0.2f);
		// The delay lets the scene settle before the hand is placed at the belt button's spot, the
		// same position the off step uses when it re-arms on_b.
		GameObject.Find("hand").transform.position = new Vector2(-3.25f,1.49f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator belt_on_btn()
	{
			GameObject.Find("click").GetComponent<AudioSource>().Play();
			// Parking the hand at (10,10) hides it while no button is meant to be pressed.
			GameObject.Find("hand").transform.position = new Vector2(10.0f,10.0f);
			
			// on_b's tk2dButton is left disabled here and is only re-enabled by off_btn_work, so
			// the belt can't be pressed twice in one round.
			on_b.GetComponent<tk2dButton>().enabled = false;
			iTween.ScaleTo(on_b,iTween.Hash("scale",new Vector3(1.0f,1.0f,1.0f),"time",0.3f));
			
			yield return new WaitForSeconds(0.3f);
			
			on_b.SetActive(false);
			of_b.SetActive(true);
			yield return new WaitForSeconds(0.4f);
			
			GameManager.Instance.hen_int++;
			// Uses the incremented counter as the index: rounds 1 and 2 move hen[1] and hen[2], so
			// hen needs at least three entries.
			iTween.MoveTo(hen[GameManager.Instance.hen_int],iTween.Hash("x",6.96f,"y",0,"easetype",iTween.EaseType.linear,"time",1.5f,"islocal",true));
			Debug.Log(GameManager.Instance.hen_int);
			// Waits exactly the 1.5 s move time so the machine button is offered only after the
			// hen arrives.
			yield return new WaitForSeconds(1.5f);
			
			m_on.GetComponent<tk2dButton>().enabled = true;
			
			GameObject.Find("hand").transform.position = new Vector2(-0.64f,0.79f);
			// A ping-pong loop keeps m_on pulsing until on_btn scales it back to 1.
			iTween.ScaleTo(m_on,iTween.Hash("scale",new Vector3(1.1f,1.2f,1.0f),"time",0.3f,"looptype",iTween.LoopType.pingPong));
			of_b.SetActive(false);
			on_b.SetActive(true);
	}
	
	
	
	IEnumerator on_btn()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		GameObject.Find("hand").transform.position = new Vector2(10.0f,10.0f);
		m_on.GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(m_on,iTween.Hash("scale",new Vector3(1.0f,1.0f,1.0f),"time",0.3f));
		
		yield return new WaitForSeconds(0.3f);
		
		m_of.SetActive(true);
		m_on.SetActive(false);
		
		light_b.SetActive(true);
		
		GameObject.Find("belt_snd").GetComponent<AudioSource>().Play ();
		
		iTween.MoveTo(GameObject.Find("ball1"),
		              iTween.Hash("x", 1.11f,"y",-0.58f,"easetype",iTween.EaseType.linear,"time",3.0f,"islocal",true));
	
		iTween.MoveTo(GameObject.Find("ball2"),
		              iTween.Hash("x", 1.46f,"y", 0.46f,"easetype", iTween.EaseType.linear,"time",3.0f,"islocal",true));
		
		 // The rotation loops with ping-pong and has no end time; it keeps going until iTween.Stop
		 // on "wheel" in off_btn_work.
		 iTween.RotateBy(GameObject.Find("wheel"),iTween.Hash("z",-90.0f,"speed",200.0f,"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear));
		
		iTween.RotateTo(GameObject.Find("indicator"),iTween.Hash("z",-75.0f,"time",3.0f,"easetype",iTween.EaseType.linear));
		
		// Started by name because StopCoroutine("light_work") in off_btn_work can only stop
		// coroutines started with a string.
		StartCoroutine("light_work");
		
		// Four seconds covers the 3 s ball and indicator tweens before the off button is enabled.
		yield return new WaitForSeconds(4.0f);
		
		
		
		m_of.GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("hand").transform.position = new Vector2(-0.64f,0.79f);
		iTween.ScaleTo(m_of,iTween.Hash("scale",new Vector3(1.1f,1.2f,1.0f),"time",0.3f,"looptype",iTween.LoopType.pingPong));
	}
	
	IEnumerator off_btn_work()
	{
		GameObject.Find("Hit_01").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hand").transform.position = new Vector2(10.0f,10.0f);
		m_of.GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(m_of,iTween.Hash("scale",new Vector3(1.0f,1.0f,1.0f),"time",0.3f));
		
		yield return new WaitForSeconds(0.2f);
		
		m_of.SetActive(false);
		// m_on is shown again but its button stays disabled until the next belt press enables it.
		m_on.SetActive(true);
		
		yield return new WaitForSeconds(0.4f);
		

		
		
		
		// Stopping all iTweens on the wheel ends the endless ping-pong rotation started in on_btn.
		iTween.Stop(GameObject.Find("wheel"));
		GameObject.Find("belt_snd").GetComponent<AudioSource>().Stop ();
		
		iTween.RotateTo(GameObject.Find("indicator"),iTween.Hash("z",45.0f,"time",1.0f,"easetype",iTween.EaseType.linear));
		
		// The light is moved back to its first position because the stopped loop may have left it
		// at any of its four spots.
		StopCoroutine("light_work");
		GameObject.Find("light").transform.localPosition = new Vector2(-0.61f,0.93f);
		
		// cut_h is indexed by the same counter, so round 1 moves cut_h[1] and round 2 moves
		// cut_h[2].
		iTween.MoveTo(cut_h[GameManager.Instance.hen_int],iTween.Hash("x",6.88f,"y",-1.18f,"easetype",iTween.EaseType.linear,"time",1.5f,"islocal",true));
		
		// After the second round the belt and off buttons are shut down and the "next" button
		// bounces into view; earlier rounds re-arm the belt button instead.
		if(GameManager.Instance.hen_int == 2)
		{
			Debug.Log("final");
			on_b.GetComponent<tk2dButton>().enabled = false;
			iTween.ScaleTo(on_b,iTween.Hash("scale",new Vector3(1.0f,1.0f,1.0f),"time",0.3f));
			
			m_of.GetComponent<tk2dButton>().enabled = false;
			iTween.ScaleTo(m_of,iTween.Hash("scale",new Vector3(1.0f,1.0f,1.0f),"time",0.3f));
			
			
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",4.03f,"y",0.07f,"easetype",iTween.EaseType.easeInOutBounce,"time",1.0f));
		}
		else
		{
			on_b.GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("hand").transform.position = new Vector2(-3.25f,1.49f);
			iTween.ScaleTo(on_b,iTween.Hash("scale",new Vector3(1.1f,1.2f,1.0f),"time",0.3f,"looptype",iTween.LoopType.pingPong));
			
		}
	}
	
	/// <summary>
	/// Steps the light through four x positions 0.3 s apart, pauses 0.5 s, then restarts itself,
	/// giving a 1.7 s cycle that runs until stopped by name.
	/// </summary>
	IEnumerator light_work()
	{
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("light").transform.localPosition =  new Vector2(-0.10f,0.93f);
		
		yield return new WaitForSeconds(0.3f);
		 GameObject.Find("light").transform.localPosition =  new Vector2(0.29f,0.93f);
		
		yield return new WaitForSeconds(0.3f);
		 GameObject.Find("light").transform.localPosition =  new Vector2(0.82f,0.93f);
		
		yield return new WaitForSeconds(0.3f);
		 GameObject.Find("light").transform.localPosition =  new Vector2(-0.61f,0.93f);
		
		yield return new WaitForSeconds(0.5f);
		StartCoroutine("light_work");
	}
	
	IEnumerator next_button()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		// The short wait lets the click sound start before the scene is replaced.
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel("scene5");
	}
	
	
	
}
