/*
 * Drives the first scene through hand-pointer hints and button coroutines. Start resets the static
 * butn to 1, hides the fade overlay and sets the hand and "next" pulsing. hen_buton swaps hen1 for
 * hen2 under a fade and unlocks the off button. buttons_work then uses butn as a two-step state:
 * the first press slides "rail" to x 2.4 and enables the colliders of egg-1 to egg-8, and the
 * second slides it to x 12 and brings "next" in. next_button loads Scene2.
 */
using UnityEngine;
using System.Collections;

public class scene1 : MonoBehaviour {
		
	public GameObject hen1;
	public GameObject hen2;
	public GameObject fadingobj;
	/// <summary>
	/// Static, so every instance shares this value and it outlives a scene load.
	/// </summary>
	public static int butn;
	public GameObject on;
	public GameObject off;
	// Use this for initialization
	void Start(){
		butn = 1;
		fadingobj.SetActive (false);
		GameObject.Find ("hand").transform.position = new Vector2(-0.49f,0.96f);
		iTween.ScaleTo(GameObject.Find ("hand") ,iTween.Hash("scale",new Vector3(0.9f,1.1f,1f)
			,"looptype",iTween.LoopType.pingPong,"time",0.3f));
		iTween.ScaleTo(GameObject.Find ("next"),iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),
			"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear,"time",1f));
	}
	
	// Update is called once per frame
	void Update () {
		


	}
	IEnumerator hen_buton()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play();
		GameObject.Find ("Hit_02").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hand").transform.position = new Vector2(8,0f);
		yield return new WaitForSeconds (0.3f);
		fadingobj.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		hen2.SetActive(true);
		hen1.SetActive(false);
		off.GetComponent<tk2dButton>().enabled = true;
		yield return new WaitForSeconds (0.5f);
		GameObject.Find("hand").transform.position = new Vector2(3.8f,-0.2f);
	} 

	IEnumerator buttons_work()
	{  off.GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("hand").transform.position = new Vector2(8,0f);
		GameObject.Find ("click").GetComponent<AudioSource> ().Play();
		yield return new WaitForSeconds (0.3f);
		if(butn == 1)
		{ on.SetActive (true); off.SetActive (false);
			iTween.MoveTo(GameObject.Find ("rail"),iTween.Hash("x",2.4f,"easetype",iTween.EaseType.linear,"time",3f));

			yield return new WaitForSeconds(3.3f);
				off.SetActive (true); on.SetActive (false); on.GetComponent<tk2dButton>().itemNumber++;
			GameObject.Find("hand").transform.position = new Vector2(-0.22f,0.32f);
			for(int num = 1; num <= 8 ; num++)
			{  GameObject.Find ("egg-"+num).GetComponent<BoxCollider>().enabled = true; }
			butn = 2; off.GetComponent<tk2dButton>().enabled = true;
		}
		else if(butn == 2)
		{ 
			yield return new WaitForSeconds(0.2f);
			iTween.MoveTo(GameObject.Find ("rail"),iTween.Hash("x",12f,"easetype",iTween.EaseType.linear,"time",3f));
		
			yield return new WaitForSeconds(3.2f);
			iTween.MoveTo(GameObject.Find ("next"),iTween.Hash("x",3.75f,"easetype",iTween.EaseType.linear,"time",3f));

		
		}
	}
	public void next_button()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play();
		Application.LoadLevel("Scene2");
	}




}
