/*
 * Runs a repeated chicken-cutting round: the belt button brings a piece in and enables the pieces'
 * colliders, bowl_work brings the bowl and arms the machine, the machine-on step shrinks the four
 * chick pieces while meat grows, and the machine-off step moves the bowl away. Rounds are counted
 * in PlayerPrefs "itm": the off step increments it and reloads this scene while it is at most 2,
 * so Start's counter resets run again each round. Only after the last round does the "next" button
 * appear.
 */
using UnityEngine;
using System.Collections;

public class scene6 : MonoBehaviour {


	public GameObject on_b;
	public GameObject of_b;
	public GameObject on;
	public GameObject off;
	public GameObject bowl;
	public GameObject chkn;
	public GameObject meat;

	void Start () {
		// These counters are zeroed on every load, including the reloads made by mchn_off_btn.
		GameManager.Instance.bowl_move = 0;
		GameManager.Instance.chkn_move = 0;
		GameManager.Instance.piece_int = 0;
		GameManager.Instance.meat_int  = 0;
		
		iTween.ScaleTo(of_b,iTween.Hash("scale",new Vector3(1.2f,1.2f,1.0f),"looptype",iTween.LoopType.pingPong,"time",0.3f));
		GameObject.Find("hand").transform.position = new Vector2(3.89f,1.41f);
	}

	void Update () {
	
	}
	
	IEnumerator belt_buton_work()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		
		GameObject.Find("hand").transform.position = new Vector2(10.0f,-0.61f);
		
		// Disabling the belt button first keeps a second press from starting another belt move.
		of_b.GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(of_b,iTween.Hash("scale",new Vector3(1.0f,1.0f,1.0f),"time",0.3f));
		
		yield return new WaitForSeconds(0.2f);
		on_b.SetActive(true);
		of_b.SetActive(false);
		
		yield return new WaitForSeconds(0.2f);
		// chkn_move is only incremented and logged here; the piece moved is found by name, not by
		// this counter.
		GameManager.Instance.chkn_move++;

		iTween.MoveTo(GameObject.Find("piece1"),iTween.Hash("x",-3.8f,"y",-3.4f,
		                                                    "easetype",iTween.EaseType.linear,
		                                                    "time",2.0f,
		                                                    "islocal",true));
		GameObject.Find("belt_snd").GetComponent<AudioSource>().Play ();
		Debug.Log(GameManager.Instance.chkn_move);
		yield return new WaitForSeconds(2.2f);
		
		
		GameObject.Find("belt_snd").GetComponent<AudioSource>().Stop ();
		on_b.SetActive(false);
		of_b.SetActive(true);
		
		// Builds the names "chick-pc-1" to "chick-pc-4"; Find returns null for a missing name and
		// the GetComponent call then throws.
		for(int i = 1; i<=4;i++)
		{
			GameObject.Find("chick-pc-"+(i)).GetComponent<BoxCollider>().enabled = true;
		}
		
		GameObject.Find("hand").transform.position = new Vector2(-2.35f,-0.61f);

	}
	
	/// <summary>
	/// The 1.5 s delay comes before the bowl moves; bowl_move is incremented but the bowl is found
	/// by the name "bowl1".
	/// </summary>
	IEnumerator bowl_work()
	{
		yield return new WaitForSeconds(1.5f);
		
		GameManager.Instance.bowl_move++;
		GameObject.Find("belt_snd").GetComponent<AudioSource>().Play ();
		iTween.MoveTo(GameObject.Find("bowl1"),iTween.Hash("x",1.62f,"y",-1.79f,
		                                                    "easetype",iTween.EaseType.linear,
		                                                    "time",2.0f));
		
		yield return new WaitForSeconds(2.2f);
		
		GameObject.Find("belt_snd").GetComponent<AudioSource>().Stop ();
		
		on.GetComponent<tk2dButton>().enabled = true;
		
		iTween.ScaleTo(on,iTween.Hash("scale",new Vector3(1.2f,1.2f,1.0f),"looptype",iTween.LoopType.pingPong,"time",0.3f));
		
		GameObject.Find("hand").transform.position = new Vector2(-1.46f,0.09f);
		
	}
	
	public void bowl_work_call()
	{
		// Starts bowl_work by name, giving other scripts a public way to trigger it.
		StartCoroutine("bowl_work");
	}
	
	IEnumerator mchn_on_btn()
	{
		// Disabled before anything else so a double tap can't start the machine twice.
		on.GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		
		iTween.ScaleTo(on,iTween.Hash("scale",new Vector3(1.0f,1.0f,1.0f),"time",0.3f));
		
		yield return new WaitForSeconds(0.3f);
		
		on.SetActive(false);
		off.SetActive(true);
		
		GameObject.Find("machine_snd").GetComponent<AudioSource>().Play ();
		
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("chk_prt").GetComponent<ParticleSystem>().Play();
		
		yield return new WaitForSeconds(0.2f);
		GameManager.Instance.meat_int++;
		iTween.ScaleTo(GameObject.Find("meat1"),
		              iTween.Hash("scale",new Vector3(1.0f,1.0f,1.0f),
		                          "easetype",iTween.EaseType.linear,
		                          "time",3.0f));
		
		// Each piece is flattened by scaling x to 0; later pieces get longer durations (1.5, 2,
		// 2.5, 3 s). Starting at about 0.8 s, piece 1 ends at 2.3 s, piece 2 runs 2.1 to 4.1 s,
		// piece 3 runs 4.2 to 6.7 s and piece 4 runs 6.8 to 9.8 s.
		iTween.ScaleTo(GameObject.Find("chick-pc-1"),
		               iTween.Hash("scale",new Vector3(0.0f,1.0f,1.0f),
		                           "easetype",		              iTween.EaseType.linear,
		                           "time",1.5f));
		
		yield return new WaitForSeconds(1.3f);
		
		iTween.ScaleTo(GameObject.Find("chick-pc-2"),
		               iTween.Hash("scale",new Vector3(0.0f,1.0f,1.0f),
		                           "easetype",		              iTween.EaseType.linear,
		                           "time",2.0f));
		
		
		
		yield return new WaitForSeconds(2.1f);
		
		iTween.ScaleTo(GameObject.Find("chick-pc-3"),
		               iTween.Hash("scale",new Vector3(0.0f,1.0f,1.0f),
		                           "easetype",		              iTween.EaseType.linear,
		                           "time",2.5f));
		
		
		yield return new WaitForSeconds(2.6f);
		
		iTween.ScaleTo(GameObject.Find("chick-pc-4"),
		               iTween.Hash("scale",new Vector3(0.0f,1.0f,1.0f),
		                           "easetype",		              iTween.EaseType.linear,
		                           "time",3.0f));
		
		
		// The 3.4 s wait ends at about 10.2 s, after piece 4 finishes at 9.8 s, before the machine
		// sound stops.
		yield return new WaitForSeconds(3.4f);
		
		GameObject.Find("machine_snd").GetComponent<AudioSource>().Stop ();
		
		
		off.GetComponent<tk2dButton>().enabled = true;
		
		
		GameObject.Find("Spiral_02.1.3 Portal").GetComponent<ParticleSystem>().Play();
		
		GameObject.Find("particle").GetComponent<AudioSource>().Play ();
		iTween.ScaleTo(off,iTween.Hash("scale",new Vector3(1.2f,1.2f,1.0f),"looptype",iTween.LoopType.pingPong,"time",0.3f));
		
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;

	}
	
	IEnumerator mchn_off_btn()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		// The off button is disabled here, and the on button stays disabled from mchn_on_btn until
		// bowl_work re-enables it.
		off.GetComponent<tk2dButton>().enabled = false;
		yield return new WaitForSeconds(0.3f);
		
		
		
		
		on.SetActive(true);
		off.SetActive(false);
		
		yield return new WaitForSeconds(0.3f);
		
		GameObject.Find("chk_prt").GetComponent<ParticleSystem>().Stop();
		
		
		
		yield return new WaitForSeconds(0.7f);
		iTween.MoveTo(GameObject.Find("bowl1"),iTween.Hash("x",8.0f,"y",-1.79f,
		                                                    "easetype",iTween.EaseType.linear,
		                                                    "time",2.0f));
		
		yield return new WaitForSeconds(2.2f);
		
		// GetInt returns 0 when the key is absent. With scene5 setting "itm" to 1, the first pass
		// gives 2 and reloads this scene, the second gives 3 and shows "next", so there are two
		// rounds.
		PlayerPrefs.SetInt("itm",PlayerPrefs.GetInt("itm")+1);
		
		if(PlayerPrefs.GetInt("itm") <= 2)
		{
			Application.LoadLevel (Application.loadedLevel);
		}
		else
		{
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",4.08f,"y",-1.1f,"easetype",iTween.EaseType.easeInOutBounce,"time",0.5f));
		}
	}
	
	IEnumerator next_buton()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		// Reset to 1 before leaving, so "itm" starts from 1 again the next time it is counted.
		PlayerPrefs.SetInt("itm",1);
		yield return new WaitForSeconds(0.2f);
		
		Application.LoadLevel("scene7");
	}
}
