/*
 * Runs a step-by-step machine scene whose progress is the saved PlayerPrefs integer "petie": it
 * counts items from 1 to 6 and reaches 7 once all are done. Each coroutine plays one button press,
 * then enables and pulses the button for the next step. The order is gas_rod1, gas_rod2 and of_b,
 * then for each item m_of, s_on and s_of, which raises the counter and offers m_of again. Awake
 * rebuilds the scene from the saved counter, Start makes sure it is at least 1, and next_buton
 * resets it and loads scene10.
 */
using UnityEngine;
using System.Collections;


public class scene9 : MonoBehaviour
{
	/// <summary>
	/// Each pair shows one object at a time. Pressing of_b leaves on_b shown, m_of shows m_on until
	/// its sequence ends, and s_on and s_of swap with each other.
	/// </summary>
	public GameObject on_b, of_b;
	public GameObject m_on, m_of;
	public GameObject s_on, s_of;
	/// <summary>
	/// Holds the X targets for maachine, read as _position[petie] in stand_on_buton. The counter is
	/// 1 to 6 there, so indexes up to 6 must exist.
	/// </summary>
	public float[] _position;
	// Use this for initialization
	void Awake()
	{
		// All six were done but next was not pressed: start again at the first item, as next_buton does.
		if (PlayerPrefs.GetInt ("petie") == 7) {
			PlayerPrefs.SetInt ("petie", 1);
		}
		// On a fresh save the key reads 0, so this test passes but the loop runs zero times; Start
		// then stores 1.
		if (PlayerPrefs.GetInt ("petie") != 1) {
			// Every pass repeats the same m_of, tray1 and of_b steps and hides p plus the counter
			// value; only the bg child changes with j. Example: with a counter of 3, bg children
			// 1, 2 and 3 are shown and m_of is left as the button to press, so the gas and belt
			// steps are skipped.
			for (int j=1; j<=PlayerPrefs.GetInt("petie"); j++) {
				iTween.ScaleTo (m_of, iTween.Hash ("scale",new Vector3(1.2f,1.2f,1),"looptype",iTween.LoopType.pingPong,"time",0.3f));
				m_of.GetComponent<tk2dButton> ().enabled = true;
				GameObject.Find ("p" + PlayerPrefs.GetInt ("petie")).GetComponent<SpriteRenderer> ().enabled=false;
				// This matches the target of the tray move in belt_of_btn, so the tray appears
				// already in place.
				GameObject.Find ("tray1").transform.position = new Vector2 (-3.28f, -2.11f);
				of_b.GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("bg").transform.GetChild (j).gameObject.GetComponent<SpriteRenderer> ().enabled = true;
			}
		}

	}
	void Start () 
	{
		if (PlayerPrefs.GetInt ("petie") == 0) {
			PlayerPrefs.SetInt ("petie", 1);
		}
		// After the line above, the == 0 test can no longer match, so only a counter of 1 begins
		// with the gas rods.
		if (PlayerPrefs.GetInt ("petie") == 1 || PlayerPrefs.GetInt ("petie") == 0) 
		{
			iTween.ScaleTo (GameObject.Find ("gas_rod1"), iTween.Hash ("scale",new Vector3(1.2f,1.2f,1),"looptype",iTween.LoopType.pingPong,"time",0.3f));
		} 
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
	/// <summary>
	/// Each wait covers the tween before it: 0.3 s for the shrink before the swap, and 1.5 s for
	/// the 1.2 s tray move before m_of is offered.
	/// </summary>
	IEnumerator belt_of_btn()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		of_b.GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo (of_b, iTween.Hash ("scale", new Vector3(1f,1f,1), "time", 0.3f));
		yield return new WaitForSeconds(0.3f);
		of_b.SetActive (false);
		on_b.SetActive (true);
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo (GameObject.Find ("tray1"), iTween.Hash ("x", -3.28f, "y", -2.11f, "easetype", iTween.EaseType.linear, "time" , 1.2f));
		GameObject.Find ("belt_snd").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(1.5f);
		iTween.ScaleTo (m_of, iTween.Hash ("scale",new Vector3(1.2f,1.2f,1),"looptype",iTween.LoopType.pingPong,"time",0.3f));
		m_of.GetComponent<tk2dButton> ().enabled = true;

	}
	/// <summary>
	/// A gas value of 1 turns the first rod and hands over to gas_rod2, and 2 turns the second rod
	/// and offers of_b; any other value only plays the two sounds. The rod's button is disabled
	/// only after the 0.2 s delay.
	/// </summary>
	IEnumerator gas_button(int gas)
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(0.2f);
		GameObject.Find ("gas_snd").GetComponent<AudioSource> ().Play ();
		if (gas == 1) 
		{
			GameObject.Find ("prt1").GetComponent<ParticleSystem> ().Play ();
			iTween.ScaleTo (GameObject.Find ("gas_rod1"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1), "time", 0.3f));
			GameObject.Find ("gas_rod1").GetComponent<tk2dButton> ().enabled = false;
			iTween.RotateTo (GameObject.Find ("gas_rod1"), iTween.Hash ("z",90f,"easetype",iTween.EaseType.linear, "time" , 0.6f));
			yield return new WaitForSeconds(0.8f);
			GameObject.Find ("gas_rod2").GetComponent<tk2dButton> ().enabled = true;
			// This has no pingPong loop, unlike the other prompts, so gas_rod2 grows once to 1.2.
			iTween.ScaleTo (GameObject.Find ("gas_rod2"), iTween.Hash ("scale",new Vector3(1.2f,1.2f,1),"time",0.3f));
		}
		if (gas == 2) 
		{
			GameObject.Find ("prt1").GetComponent<ParticleSystem> ().Play ();
			iTween.ScaleTo (GameObject.Find ("gas_rod2"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1), "time", 0.3f));
			GameObject.Find ("gas_rod2").GetComponent<tk2dButton> ().enabled = false;
			iTween.RotateTo (GameObject.Find ("gas_rod2"), iTween.Hash ("z",90f,"easetype",iTween.EaseType.linear, "time" , 0.6f));
			yield return new WaitForSeconds(0.8f);
			of_b.GetComponent<tk2dButton> ().enabled = true;
			iTween.ScaleTo (of_b, iTween.Hash ("scale",new Vector3(1.2f,1.2f,1),"looptype",iTween.LoopType.pingPong,"time",0.3f));
			GameObject.Find ("Steam").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("gas_snd").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds(0.3f);
			GameObject.Find ("oil").GetComponent<Animator> ().enabled = true;
		}
	}
	/// <summary>
	/// Stretches stand to 1.26 over 2 s and waits 2.3 s in all, swaps the p sprite for myp, then
	/// shrinks stand to 0.8 and offers s_on.
	/// </summary>
	IEnumerator mchn_of_button()
	{
		m_of.GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		iTween.ScaleTo (m_of, iTween.Hash ("scale", new Vector3(1f,1f,1), "time", 0.3f));
		yield return new WaitForSeconds(0.3f);
		m_of.SetActive (false);
		m_on.SetActive (true);
		yield return new WaitForSeconds(0.2f);
		iTween.ScaleTo (GameObject.Find ("stand"), iTween.Hash ("scale", new Vector3(1f, 1.26f , 1), "easetype", iTween.EaseType.linear , "time" , 2f));
		GameObject.Find ("belt_snd").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(2.1f);

		yield return  new WaitForSeconds(0.2f);
		GameObject.Find ("p" + PlayerPrefs.GetInt ("petie")).GetComponent<SpriteRenderer> ().enabled=false;


		GameObject.Find ("myp").GetComponent<SpriteRenderer> ().enabled = true;
		iTween.ScaleTo (GameObject.Find ("stand"), iTween.Hash ("scale", new Vector3(1f, 0.8f, 1), "easetype", iTween.EaseType.linear, "time" , 1f));
		yield return new WaitForSeconds(0.3f);
		m_on.SetActive (false);
		m_of.SetActive (true);
		s_on.GetComponent<tk2dButton> ().enabled = true;
		iTween.ScaleTo (s_on, iTween.Hash ("scale",new Vector3(1.2f,1.2f,1),"looptype",iTween.LoopType.pingPong,"time",0.3f));
	}
	IEnumerator stand_on_buton()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		s_on.GetComponent<tk2dButton> ().enabled = false;
		iTween.ScaleTo (s_on, iTween.Hash ("scale", new Vector3(1f,1f,1), "time", 0.3f));
		yield return new WaitForSeconds(0.3f);
		s_of.SetActive (true);
		s_on.SetActive (false);
		yield return new WaitForSeconds(0.2f);
		// The 1.2 s wait covers this 1 s move.
		iTween.MoveTo (GameObject.Find ("maachine"), iTween.Hash ("x", _position [PlayerPrefs.GetInt ("petie")], "Time", 1f, "Easetype", iTween.EaseType.linear));
		GameObject.Find ("belt_snd").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(1.2f);
		iTween.ScaleTo (GameObject.Find ("stand"), iTween.Hash ("scale", new Vector3(1f, 1.26f , 1), "easetype", iTween.EaseType.linear , "time" , 1f));
		yield return new WaitForSeconds(1.2f);
		// Deactivating p here hides it for good in this scene; t_p for the same counter shows the
		// item in its new place.
		GameObject.Find ("p" + PlayerPrefs.GetInt ("petie")).SetActive (false);
		GameObject.Find ("t_p" + PlayerPrefs.GetInt ("petie")).GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("myp").GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds(0.2f);

		// A Y scale of 0 folds stand away before s_of is offered.
		iTween.ScaleTo (GameObject.Find ("stand"), iTween.Hash ("scale", new Vector3(1f, 0f, 1), "easetype", iTween.EaseType.linear, "time" , 1f));
		yield return new WaitForSeconds(1f);
		s_of.GetComponent<tk2dButton> ().enabled = true;
		iTween.ScaleTo (s_of, iTween.Hash ("scale",new Vector3(1.2f,1.2f,1),"looptype",iTween.LoopType.pingPong,"time",0.3f));

	}
	IEnumerator stand_off_buton()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		s_of.GetComponent<tk2dButton> ().enabled = false;
		iTween.ScaleTo (s_of, iTween.Hash ("scale", new Vector3(1f,1f,1), "time", 0.3f));
		yield return new WaitForSeconds(0.3f);
		s_on.SetActive (true);
		s_of.SetActive (false);
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo (GameObject.Find ("maachine"), iTween.Hash ("x", -3.09f, "Time", 1f, "Easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		// The counter rises only here, after maachine is back at -3.09. Values 2 to 6 offer m_of
		// for the next item, and 7 moves next on screen and stores itm as 1.
		PlayerPrefs.SetInt ("petie", PlayerPrefs.GetInt ("petie") + 1);
		if (PlayerPrefs.GetInt ("petie") < 7) {
			iTween.ScaleTo (m_of, iTween.Hash ("scale",new Vector3(1.2f,1.2f,1),"looptype",iTween.LoopType.pingPong,"time",0.3f));
			m_of.GetComponent<tk2dButton> ().enabled = true;
		}
		else if (PlayerPrefs.GetInt ("petie") == 7) {
			iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 4.1f, "y", -1.1f, "easetype", iTween.EaseType.easeInOutBounce, "time" , 0.5f));
			Debug.Log ("next");
			PlayerPrefs.SetInt ("itm", 1);
		}


	}
	IEnumerator next_buton()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		// The counter is reset so this scene starts again at item 1, and the 0.2 s wait lets the
		// click play before scene10 loads.
		PlayerPrefs.SetInt ("petie", 1);
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel ("scene10");
	}

}
