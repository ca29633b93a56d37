/*
 * Runs one scene in which a bowl rides a conveyor belt past three stations, and each station drops
 * an ingredient into it. All progress lives in scene objects, in the GameManager singleton
 * (on_int, off_int, b_move) and in the "itm" PlayerPrefs key, which survives reloads. The enabled
 * buttons allow this cycle: belt press 1, station 1 on, station 1 off, belt press 2, and so on up
 * to belt press 4. After belt press 4, belt_button either reloads the scene for another round or
 * brings in the "next" button, whose coroutine moves on to scene8.
 */
using UnityEngine;
using System.Collections;

public class scene7 : MonoBehaviour {

	/// <summary>
	/// Two-state belt button: on_b is shown only while the bowl is moving, and of_b is the
	/// pressable state.
	/// </summary>
	public GameObject on_b;
	public GameObject of_b;
	/// <summary>
	/// Station on/off buttons are indexed 1 to 3 to match the b and f arguments, so element 0 is
	/// never touched here.
	/// </summary>
	public GameObject[] on;
	public GameObject[] off;

	// Use this for initialization
	void Start () {
	
		// Reset on every load, including the reloads from belt press 4; only belt press 1
		// increments it.
		GameManager.Instance.b_move = 0;
		// The looping 1.2x pulse marks the button the player should press next, and every
		// coroutine below reuses this pattern.
		iTween.ScaleTo(of_b,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"looptype",iTween.LoopType.pingPong,"time",0.3f));

		GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Handles a press of station button b (1 to 3): it records b in on_int so off_button can later
	/// reactivate the same on[] object, then runs that station's pour. Each branch plays the
	/// particles and sound, waits 0.2s, then grows the ingredient to full scale over 2.5s. The 3.2s
	/// wait outlasts that 2.7s before the sound stops and off[b] starts pulsing with hand b+1 as
	/// its hint.
	/// </summary>
	IEnumerator buttons_work(int b)
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		GameManager.Instance.on_int = b;
		// All four hints are hidden so only the one chosen at the end of the pour is visible.
		GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = false;
		// Disabling the button before the 0.3s shrink keeps a second press from starting an
		// overlapping run of this coroutine.
		on[b].GetComponent<tk2dButton>().enabled = false;
		// Scaling to 1 without a loop type ends the pulse; on_int equals b at this point.
		iTween.ScaleTo(on[GameManager.Instance.on_int],iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.3f));
		yield return new WaitForSeconds(0.3f);
		on[b].SetActive(false);
		off[b].SetActive(true);

		if(b==1)
		{
			iTween.RotateTo(GameObject.Find("indicator1"),iTween.Hash("z",-89.7f,"easetype",iTween.EaseType.linear,"time",0.3f));
			GameObject.Find("salt_prt").GetComponent<ParticleSystem>().Play();
			GameObject.Find("powder").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(0.2f);
			iTween.ScaleTo(GameObject.Find("salt"),iTween.Hash("scale",new Vector3(1f,1f,1f),"easetype",iTween.EaseType.linear,"time",2.5f));
			yield return new WaitForSeconds(3.2f);
			GameObject.Find("powder").GetComponent<AudioSource>().Stop();
			off[1].GetComponent<tk2dButton>().enabled = true;
			iTween.ScaleTo(off[1],iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"looptype",iTween.LoopType.pingPong,"time",0.3f));
			GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = true;
		}

		if(b==2)
		{
			iTween.RotateTo(GameObject.Find("indicator2"),iTween.Hash("z",-89.7f,"easetype",iTween.EaseType.linear,"time",0.3f));
			GameObject.Find("powder").GetComponent<AudioSource>().Play();
			GameObject.Find("corn_prt").GetComponent<ParticleSystem>().Play();
			yield return new WaitForSeconds(0.2f);
			iTween.ScaleTo(GameObject.Find("cornflour"),iTween.Hash("scale",new Vector3(1f,1f,1f),"easetype",iTween.EaseType.linear,"time",2.5f));
			yield return new WaitForSeconds(3.2f);
			GameObject.Find("powder").GetComponent<AudioSource>().Stop();
			off[2].GetComponent<tk2dButton>().enabled = true;
			iTween.ScaleTo(off[2],iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"looptype",iTween.LoopType.pingPong,"time",0.3f));
			GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = true;
		}

		if(b==3)
		{
			iTween.RotateTo(GameObject.Find("indicator3"),iTween.Hash("z",-89.7f,"easetype",iTween.EaseType.linear,"time",0.3f));
			GameObject.Find("powder").GetComponent<AudioSource>().Play();
			GameObject.Find("crumb_prt").GetComponent<ParticleSystem>().Play();
			yield return new WaitForSeconds(0.2f);
			iTween.ScaleTo(GameObject.Find("crumbs"),iTween.Hash("scale",new Vector3(1f,1f,1f),"easetype",iTween.EaseType.linear,"time",2.5f));
			yield return new WaitForSeconds(3.2f);
			GameObject.Find("powder").GetComponent<AudioSource>().Stop();
			off[3].GetComponent<tk2dButton>().enabled = true;
			iTween.ScaleTo(off[3],iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"looptype",iTween.LoopType.pingPong,"time",0.3f));
			GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
		}
	}

	/// <summary>
	/// Moves bowl1 along the belt in steps chosen by bt, which is meant to go 1 to 4. For bt 1 to 3
	/// the bowl stops at x = -2.09, 0.51 or 3.24, and the matching station button on[bt] is enabled
	/// with hint hand bt+1. of_b's tk2dButton itemNumber is then incremented, so it holds the next
	/// step number.
	/// </summary>
	IEnumerator belt_button(int bt)
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
		of_b.GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(of_b,iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.3f));
		yield return new WaitForSeconds(0.3f);
		on_b.SetActive(true);
		of_b.SetActive(false);
		// on_b stays visible for this extra 0.3s before the belt starts.
		yield return new WaitForSeconds(0.3f);



		if(bt==1)
		{
			GameManager.Instance.b_move++;
			GameObject.Find("belt_snd").GetComponent<AudioSource>().Play();
			iTween.MoveTo(GameObject.Find("bowl1"),iTween.Hash("x",-2.09f,"y",-1.88f,"easetype",iTween.EaseType.linear,"time",2f));
			// The 2.3s wait covers the 2s move, and only then does the belt button return to its
			// pressable state.
			yield return new WaitForSeconds(2.3f);
			on_b.SetActive(false);
			of_b.SetActive(true);
			GameObject.Find("belt_snd").GetComponent<AudioSource>().Stop();
			GameObject.Find("Liberate_05 Fairydust").GetComponent<ParticleSystem>().Play();
			GameObject.Find("prticle").GetComponent<AudioSource>().Play();
			iTween.ScaleTo(on[1],iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"looptype",iTween.LoopType.pingPong,"time",0.3f));
			on[1].GetComponent<tk2dButton>().enabled = true;
			// For example, after press 1 itemNumber goes from 1 to 2, but of_b stays disabled
			// until off_button re-enables it.
			of_b.GetComponent<tk2dButton>().itemNumber++;
			GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = true;
		}

		if(bt==2)
		{
			GameObject.Find("belt_snd").GetComponent<AudioSource>().Play();
			iTween.MoveTo(GameObject.Find("bowl1"),iTween.Hash("x",0.51f,"y",-1.88f,"easetype",iTween.EaseType.linear,"time",2f));
			yield return new WaitForSeconds(2.3f);
			on_b.SetActive(false);
			of_b.SetActive(true);
			GameObject.Find("belt_snd").GetComponent<AudioSource>().Stop();
			GameObject.Find("Liberate_05 Fairydust").GetComponent<ParticleSystem>().Play();
			GameObject.Find("prticle").GetComponent<AudioSource>().Play();
			iTween.ScaleTo(on[2],iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"looptype",iTween.LoopType.pingPong,"time",0.3f));
			on[2].GetComponent<tk2dButton>().enabled = true;
			of_b.GetComponent<tk2dButton>().itemNumber++;
			GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = true;
		}

		if(bt==3)
		{
			GameObject.Find("belt_snd").GetComponent<AudioSource>().Play();
			iTween.MoveTo(GameObject.Find("bowl1"),iTween.Hash("x",3.24f,"y",-1.88f,"easetype",iTween.EaseType.linear,"time",2f));
			yield return new WaitForSeconds(2.3f);
			on_b.SetActive(false);
			of_b.SetActive(true);
			iTween.ScaleTo(on[3],iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"looptype",iTween.LoopType.pingPong,"time",0.3f));
			GameObject.Find("belt_snd").GetComponent<AudioSource>().Stop();
			GameObject.Find("Liberate_05 Fairydust").GetComponent<ParticleSystem>().Play();
			GameObject.Find("prticle").GetComponent<AudioSource>().Play();
			on[3].GetComponent<tk2dButton>().enabled = true;
			of_b.GetComponent<tk2dButton>().itemNumber++;
			GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
		}

		// The last step carries the bowl to x = 7 and does not restore the belt button.
		if(bt==4)
		{
			GameObject.Find("belt_snd").GetComponent<AudioSource>().Play();
			iTween.MoveTo(GameObject.Find("bowl1"),iTween.Hash("x",7f,"y",-1.88f,"easetype",iTween.EaseType.linear,"time",2f));
			yield return new WaitForSeconds(2.2f);
			GameObject.Find("belt_snd").GetComponent<AudioSource>().Stop();
			GameObject.Find("Liberate_05 Fairydust").GetComponent<ParticleSystem>().Play();
			GameObject.Find("prticle").GetComponent<AudioSource>().Play();
			// Counts finished rounds across scene reloads, and a missing key reads as 0. Starting
			// from 0, rounds one and two give 1 and 2 and reload the scene, while round three
			// gives 3 and slides "next" in.
			PlayerPrefs.SetInt("itm",PlayerPrefs.GetInt("itm")+1);
			if(PlayerPrefs.GetInt("itm")<=2)
			{
			Application.LoadLevel(Application.loadedLevel);
			}
			else
			{
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",4.08f,"y",-1.1f,"easetype",iTween.EaseType.easeInOutBounce,"time",0.5f));
			}
		}
	}

	/// <summary>
	/// Handles a press of off[f]. It swaps the display back to on[on_int], which is the on_int
	/// stored by the last buttons_work call. It also turns indicator f back to 45 degrees, stops
	/// that station's particles and re-arms the belt button with hint hand1.
	/// </summary>
	IEnumerator off_button(int f)
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		GameManager.Instance.off_int = f;
		GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = false;
		// Same guard against repeat presses as in buttons_work.
		off[GameManager.Instance.off_int].GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(off[GameManager.Instance.off_int],iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.3f));
		yield return new WaitForSeconds(0.3f);
		on[GameManager.Instance.on_int].SetActive(true);
		off[GameManager.Instance.off_int].SetActive(false);

		if(f==1)
		{
			iTween.RotateTo(GameObject.Find("indicator1"),iTween.Hash("z",45,"easetype",iTween.EaseType.linear,"time",0.3f));
			GameObject.Find("salt_prt").GetComponent<ParticleSystem>().Stop();
			iTween.ScaleTo(of_b,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"looptype",iTween.LoopType.pingPong,"time",0.3f));
			of_b.GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
		}

		if(f==2)
		{
			iTween.RotateTo(GameObject.Find("indicator2"),iTween.Hash("z",45,"easetype",iTween.EaseType.linear,"time",0.3f));
			GameObject.Find("corn_prt").GetComponent<ParticleSystem>().Stop();

			iTween.ScaleTo(of_b,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"looptype",iTween.LoopType.pingPong,"time",0.3f));
			of_b.GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
		}

		if(f==3)
		{
			iTween.RotateTo(GameObject.Find("indicator3"),iTween.Hash("z",45,"easetype",iTween.EaseType.linear,"time",0.3f));
			GameObject.Find("crumb_prt").GetComponent<ParticleSystem>().Stop();
			iTween.ScaleTo(of_b,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"looptype",iTween.LoopType.pingPong,"time",0.3f));
			of_b.GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
		}
	}

	/// <summary>
	/// Stores 1 in "petie" so scene8 starts at its first item, and waits 0.2s so the click sound
	/// can start before the level changes.
	/// </summary>
	IEnumerator next_buton()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("petie",1); 
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel ("scene8");
	}
}
