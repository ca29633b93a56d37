/*
 * Runs a guided sequence in which a hand pointer sprite is hidden while each step animates and
 * shown again, often moved, once the next tk2dButton is enabled. belt_button slides the rail in
 * and enables door. door_button opens door and enables the eight egg colliders. on_buton_work runs
 * the machine while line_work loops. off_btn_work stops that loop and enables d2. door_button_work
 * opens door1 and enables the cr colliders, and belt_button_work slides the rail back and brings
 * in the next object; next_button loads scene3.
 */
using UnityEngine;
using System.Collections;

public class scene2 : MonoBehaviour {
	
	public GameObject b_on;
	public GameObject b_of;
	public GameObject m_on;
	public GameObject m_of;
	public GameObject egg_tr;
	public GameObject cr_eg;
	public GameObject chk_eg;
	public GameObject ch_eg;
	public GameObject d1;
	public GameObject d2;
	public GameObject of_b;
	public GameObject on_b;
	
	// Use this for initialization
	void Start () {
		// The GameManager counters are set to zero each time this scene starts, so values from
		// earlier play do not carry over.
		GameManager.Instance.m_egg = 0;
		GameManager.Instance.chk_int = 0;
		GameObject.Find("hand").transform.position = new Vector2 (4.02f, -0.14f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// The rail slides to x 2.67 over 2 s while belt_snd plays. The 2.1 s wait outlasts the slide
	/// before the sound stops and b_of returns.
	/// </summary>
	IEnumerator belt_button()
	{
		GameObject.Find("click1").GetComponent<AudioSource>().Play();
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        b_of.GetComponent<tk2dButton>().enabled = false;		
		b_of.SetActive (false);
		b_on.SetActive(true);
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo(GameObject.Find("rail"),iTween.Hash("x",2.67f , "easetype" ,iTween.EaseType.linear ,"time",2f));
		GameObject.Find ("belt_snd").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2.1f);
		b_of.SetActive(true);
		b_on.SetActive(false);
		GameObject.Find ("belt_snd").GetComponent<AudioSource> ().Stop ();
		yield return new WaitForSeconds (0.2f);
		// Door becomes pressable only after the rail has stopped, and the hand is moved onto it.
		GameObject.Find("door").GetComponent<tk2dButton>().enabled = true ;
		GameObject.Find("hand").transform.position = new Vector2 (-1.12f,0.79f);
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
	}
	IEnumerator door_button()
	{
		GameObject.Find("hand").transform.position = new Vector2 (10f,-1.35f);
		yield return new WaitForSeconds (0.2f);
		GameObject.Find("click1").GetComponent<AudioSource>().Play();
		GameObject.Find("door").GetComponent<tk2dButton>().enabled = false;
		// Squashing the y scale to 0.01 over 2 s opens the door. The egg colliders and hand_
		// markers are switched on only after that, so they stay off while the door is closed.
		iTween.ScaleTo(GameObject.Find("door") , iTween.Hash ("scale", new Vector3 (1, 0.01f , 1), "easetype" ,iTween.EaseType.linear ,"time" ,2f ));		
		yield return new WaitForSeconds (2.1f);
		for (int i = 1; i <= 8; i++) {
			GameObject.Find ("egg-" + i).GetComponent<BoxCollider > ().enabled = true;
			GameObject.Find ("hand_" + i).GetComponent<SpriteRenderer> ().enabled = true;
		}
	}
	
	
     /// <summary>
     /// Egg visuals change from egg_tr to cr_eg at 1 s, to ch_eg 2.3 s later and to chk_eg 3 s
     /// after that, while m_btn moves over 7 s. m_of is then enabled with a looping pulse.
     /// </summary>
     IEnumerator on_buton_work()
	 {
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		m_on.GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("click1").GetComponent<AudioSource>().Play();
		iTween.ScaleTo(GameObject.Find("m_on"),iTween.Hash ("scale",new Vector3(1.2f,1.1f,1),"easetype",iTween.EaseType.linear,"time",0.2f));
		yield return new WaitForSeconds(0.2f);
		m_on.SetActive(false);
		 m_of.SetActive(true);
		 yield return new WaitForSeconds(0.3f);
		 iTween.ScaleTo(GameObject.Find("line-1"),iTween.Hash("scale",new Vector3(1,1,1),"easetype",iTween.EaseType.linear,"time",1.5f));
		 iTween.ScaleTo(GameObject.Find("line-2"),iTween.Hash("scale",new Vector3(1,1,1),"easetype",iTween.EaseType.linear,"time",1.5f));
		 yield return new WaitForSeconds(1.6f);		 	
		 // line_work is started by name so that off_btn_work can halt it with
		 // StopCoroutine("line_work").
		 StartCoroutine("line_work");
		 iTween.MoveTo(GameObject.Find("m_btn"),iTween.Hash("x",0.5f,"y",-1.72f,"easetype",iTween.EaseType.linear,"time",7,"islocal",true));		
		 yield return new WaitForSeconds(1f);
		 egg_tr.SetActive(false);
		 cr_eg.SetActive(true);
		 yield return new WaitForSeconds(2.3f);
		 cr_eg.SetActive(false);
		 ch_eg.SetActive(true);
		 yield return new WaitForSeconds(3f);
		 ch_eg.SetActive(false);
		 chk_eg.SetActive(true);
		 yield return new WaitForSeconds(0.5f);
		 m_of.GetComponent<tk2dButton>().enabled = true;
		 iTween.ScaleTo(GameObject.Find("m_of"),iTween.Hash ("scale",new Vector3(1.2f,1.1f,1),"easetype",iTween.EaseType.linear,"time",0.2f,"looptype",iTween.LoopType.pingPong));
		 GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
	 }
	
	/// <summary>
	/// Swaps line-1 and line-2 between local x 0.9 and -1.41, then restarts itself by name, so it
	/// repeats until stopped. One cycle is a 0.2 s wait, a 1.2 s move inside a 1.3 s wait, a second
	/// 1.2 s move with a 1 s wait, and the next call's 0.2 s wait. Each move therefore ends as the
	/// next begins, and a cycle lasts 2.5 s.
	/// </summary>
	IEnumerator line_work()
	 {
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(GameObject.Find("line-1"),iTween.Hash("x",0.9f,"y",0.27f,"easetype",iTween.EaseType.linear,"time",1.2f,"islocal",true));
		iTween.MoveTo(GameObject.Find("line-2"),iTween.Hash("x",-1.41f,"y",0.27f,"easetype",iTween.EaseType.linear,"time",1.2f,"islocal",true));
		 yield return new WaitForSeconds(1.3f);		
		iTween.MoveTo(GameObject.Find("line-2"),iTween.Hash("x",0.9f,"y",0.27f,"easetype",iTween.EaseType.linear,"time",1.2f,"islocal",true));
		iTween.MoveTo(GameObject.Find("line-1"),iTween.Hash("x",-1.41f,"y",0.27f,"easetype",iTween.EaseType.linear,"time",1.2f,"islocal",true));
		yield return new WaitForSeconds(1f);
		StartCoroutine("line_work");
   	 }

	/// <summary>
	/// line_work is stopped 0.5 s after the press. The lines then shrink to zero height over 1.5 s,
	/// and d2 is enabled without waiting for that shrink.
	/// </summary>
	IEnumerator off_btn_work()
	   {
		 GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		 m_of.GetComponent<tk2dButton>().enabled = false;
		 yield return new WaitForSeconds(0.2f);
		 m_of.SetActive(false);
		 m_on.SetActive(true);
		 d1.SetActive(false);
		 d2.SetActive(true);
		 yield return new WaitForSeconds(0.3f);
		 StopCoroutine("line_work");
		 iTween.ScaleTo(GameObject.Find("line-1"),iTween.Hash("scale",new Vector3(1,0,1),"easetype",iTween.EaseType.linear,"time",1.5f));
		 iTween.ScaleTo(GameObject.Find("line-2"),iTween.Hash("scale",new Vector3(1,0,1),"easetype",iTween.EaseType.linear,"time",1.5f));
		 d2.GetComponent<tk2dButton>().enabled = true;
		 GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;	
		   GameObject.Find("hand").transform.position = new Vector2 (-1.02f,0.66f);
		
		}
	
	/// <summary>
	/// Works like door_button but for door1, the cr1 to cr8 colliders and the hand1 to hand8
	/// markers. It then swaps b_of for of_b, whose button drives the return belt.
	/// </summary>
	IEnumerator door_button_work()
	   {	   			
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("door1").GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(GameObject.Find("door1"),iTween.Hash("scale",new Vector3(1,0.01f,1),"easetype",iTween.EaseType.linear,"time",2f));
		yield return new WaitForSeconds(2.1f);
		for(int i=1;i<=8;i++){
			GameObject.Find ("cr"+i).GetComponent<BoxCollider> ().enabled = true;
		    GameObject.Find ("hand"+i).GetComponent<SpriteRenderer> ().enabled = true;
			}
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find("hand").transform.position = new Vector2 (10f,-1.35f);
		of_b.SetActive(true);
		b_of.SetActive(false);
		}
	/// <summary>
	/// The rail slides back to x -6.63 over 2 s with belt_snd playing. After a further 2.2 s the
	/// next object bounces in at (4, 0.52).
	/// </summary>
	IEnumerator belt_button_work()
	   {
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		iTween.ScaleTo(GameObject.Find("off_b"),iTween.Hash("scale", new Vector3(1,1,1),"easetype", iTween.EaseType.linear,"time",0.2f));
		b_of.GetComponent<tk2dButton>().enabled = false;		
		of_b.GetComponent<tk2dButton>().enabled = false;
		of_b.SetActive (false);
		on_b.SetActive(true);
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo(GameObject.Find("rail"),iTween.Hash("x",-6.63f, "easetype" ,iTween.EaseType.linear , "time" ,2f));
		GameObject.Find ("belt_snd").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2.1f);
		of_b.SetActive(true);
		on_b.SetActive(false);
		GameObject.Find ("belt_snd").GetComponent<AudioSource> ().Stop ();
		yield return new WaitForSeconds (2.2f);
        iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",4f,"y",0.52f,"easetype",iTween.EaseType.easeInOutBounce,"time",1.2f));

        }	
	IEnumerator next_button()
	{
	    GameObject.Find("click").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.2f);
	 Application.LoadLevel("scene3");
		}
}
