/*
 * Runs one scene as a cycle of three button pairs: machine (m_of/m_on), stand (s_on/s_of) and belt
 * (b_of/b_on). Each coroutine disables the pressed button, scales it back to 1 and swaps it for
 * its partner. It then animates the scene and finally enables and pulses the button to press next.
 * mchn_of_btn grows "stand" and drops a nugget on it, stand_on_btn moves "maachine" to a positive
 * x and hands the nugget to "rail_obj", and stand_of_buton moves "maachine" back. After the third
 * nugget, belt_btn sends the rail away, and a PlayerPrefs counter decides whether the scene
 * reloads or "next" appears.
 */
using UnityEngine;
using System.Collections;

public class scene10 : MonoBehaviour {
	public GameObject m_on;
	public GameObject m_of;
	public GameObject s_on;
	public GameObject s_of;
	public GameObject b_on;
	public GameObject b_of;


	// Use this for initialization
	void Start () {
		// Only m_of is set pulsing here; the other buttons start pulsing only when a coroutine
		// enables them.
		iTween.ScaleTo(m_of ,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f)
			,"looptype",iTween.LoopType.pingPong,"time",0.3f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// bt picks which nugget, 1 to 3, is placed; the branches differ only in nugget name and drop
	/// point. Any other value runs just the shared opening, leaving m_of inactive and disabled with
	/// m_on shown. The 1.1 s wait lets the 1 s stand growth finish before the nugget lands, and
	/// reparenting after placing makes the nugget follow "stand".
	/// </summary>
	IEnumerator mchn_of_btn(int bt)
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play();
		m_of.GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(m_of,iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.3f));
		yield return new WaitForSeconds(0.3f);
		m_of.SetActive(false);m_on.SetActive(true);
		if(bt == 1)
		{  iTween.ScaleTo(GameObject.Find ("stand"),iTween.Hash("scale",new Vector3(1f,1f,1f),
			                    "easetype",iTween.EaseType.linear,"time",1f));
			yield return new WaitForSeconds(1.1f);
			GameObject.Find ("nuget1").transform.position = new Vector2(-0.26f,-1.76f);
			yield return new WaitForSeconds(0.3f);
			GameObject.Find ("nuget1").transform.parent = GameObject.Find ("stand").transform;

			yield return new WaitForSeconds(0.3f);
			s_on.GetComponent<tk2dButton>().enabled = true;
			iTween.ScaleTo(s_on ,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f)
				,"looptype",iTween.LoopType.pingPong,"time",0.3f));

			m_of.GetComponent<tk2dButton>().itemNumber += 1;
		}
		if(bt == 2)
		{ iTween.ScaleTo(GameObject.Find ("stand"),iTween.Hash("scale",new Vector3(1f,1f,1f),
			                    "easetype",iTween.EaseType.linear,"time",1f));
			yield return new WaitForSeconds(1.1f);
			GameObject.Find ("nuget2").transform.position = new Vector2(-1.75f,-1.78f);
			yield return new WaitForSeconds(0.3f);
			GameObject.Find ("nuget2").transform.parent = GameObject.Find ("stand").transform;
			
			yield return new WaitForSeconds(0.3f);
			s_on.GetComponent<tk2dButton>().enabled = true;
			iTween.ScaleTo(s_on ,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f)
				,"looptype",iTween.LoopType.pingPong,"time",0.3f));
			
			m_of.GetComponent<tk2dButton>().itemNumber += 1;
		}
		if(bt == 3)
		{ iTween.ScaleTo(GameObject.Find ("stand"),iTween.Hash("scale",new Vector3(1f,1f,1f),
			                    "easetype",iTween.EaseType.linear,"time",1f));
			yield return new WaitForSeconds(1.1f);
			GameObject.Find ("nuget3").transform.position = new Vector2(-3.3f,-1.76f);
			yield return new WaitForSeconds(0.3f);
			GameObject.Find ("nuget3").transform.parent = GameObject.Find ("stand").transform;
			
			yield return new WaitForSeconds(0.3f);
			s_on.GetComponent<tk2dButton>().enabled = true;
			iTween.ScaleTo(s_on ,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f)
				,"looptype",iTween.LoopType.pingPong,"time",0.3f));
			
			m_of.GetComponent<tk2dButton>().itemNumber += 1;
		}
	}
	/// <summary>
	/// std selects the nugget and the x that "maachine" moves to: 3.71, 2.83 or 1.73, all at y
	/// 0.99. The 1.7 s wait covers the 1.5 s move. The nugget is then reparented to "rail_obj" so
	/// the later belt move carries it, and "stand" shrinks to zero over 1 s before s_of is enabled
	/// 1.2 s later.
	/// </summary>
	IEnumerator stand_on_btn(int std)
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play();
		s_on.GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(s_on,iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.3f));
		yield return new WaitForSeconds(0.3f);
		s_on.SetActive(false);s_of.SetActive(true);
		if(std == 1)
		{ yield return new WaitForSeconds(0.2f);
			iTween.MoveTo(GameObject.Find ("maachine"),iTween.Hash("x",3.71f,
				"y",0.99f,"easetype",iTween.EaseType.linear,"time",1.5f));
			GameObject.Find ("belt_snd").GetComponent<AudioSource> ().Play();
			yield return new WaitForSeconds(1.7f);
			// nuget1 is set by localPosition, relative to its parent at this point ("stand"),
			// whereas nuget2 and nuget3 below are placed in world coordinates.
			GameObject.Find ("nuget1").transform.localPosition = new Vector2(0.08f,-2.83f);
			yield return new WaitForSeconds(0.3f);
			GameObject.Find ("nuget1").transform.parent = GameObject.Find ("rail_obj").transform;
			m_of.SetActive(true);m_on.SetActive(false);
			yield return new WaitForSeconds(1f);
			iTween.ScaleTo(GameObject.Find ("stand"),iTween.Hash("scale",new Vector3(0f,0f,1f),
			               "easetype",iTween.EaseType.linear,"time",1f));
			yield return new WaitForSeconds(1.2f);
			s_of.GetComponent<tk2dButton>().enabled = true;
			iTween.ScaleTo(s_of ,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f)
				,"looptype",iTween.LoopType.pingPong,"time",0.3f));

			s_on.GetComponent<tk2dButton>().itemNumber += 1;
		}
		if(std == 2)
		{ yield return new WaitForSeconds(0.2f);
			iTween.MoveTo(GameObject.Find ("maachine"),iTween.Hash("x",2.83f,
				"y",0.99f,"easetype",iTween.EaseType.linear,"time",1.5f));
			yield return new WaitForSeconds(1.7f);
			GameObject.Find ("nuget2").transform.position = new Vector2(2.88f,-2.28f);
			yield return new WaitForSeconds(0.3f);
			GameObject.Find ("nuget2").transform.parent = GameObject.Find ("rail_obj").transform;
			m_of.SetActive(true);m_on.SetActive(false);
			yield return new WaitForSeconds(1f);
			iTween.ScaleTo(GameObject.Find ("stand"),iTween.Hash("scale",new Vector3(0f,0f,1f),
			               "easetype",iTween.EaseType.linear,"time",1f));
			yield return new WaitForSeconds(1.2f);
			s_of.GetComponent<tk2dButton>().enabled = true;
			iTween.ScaleTo(s_of ,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f)
				,"looptype",iTween.LoopType.pingPong,"time",0.3f));
			
			s_on.GetComponent<tk2dButton>().itemNumber += 1;
		}
		if(std == 3)
		{  yield return new WaitForSeconds(0.2f);
			iTween.MoveTo(GameObject.Find ("maachine"),iTween.Hash("x",1.73f,
				"y",0.99f,"easetype",iTween.EaseType.linear,"time",1.5f));
			yield return new WaitForSeconds(1.7f);
			GameObject.Find ("nuget3").transform.position = new Vector2(2f,-2.28f);
			yield return new WaitForSeconds(0.3f);
			GameObject.Find ("nuget3").transform.parent = GameObject.Find ("rail_obj").transform;
			m_of.SetActive(true);m_on.SetActive(false);
			yield return new WaitForSeconds(1f);
			iTween.ScaleTo(GameObject.Find ("stand"),iTween.Hash("scale",new Vector3(0f,0f,1f),
			               "easetype",iTween.EaseType.linear,"time",1f));
			yield return new WaitForSeconds(1.2f);
			s_of.GetComponent<tk2dButton>().enabled = true;
			iTween.ScaleTo(s_of ,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f)
				,"looptype",iTween.LoopType.pingPong,"time",0.3f));
		}
	
	}
	/// <summary>
	/// For btn 1 and 2, "maachine" returns to x -1.74 or -3.38 and m_of is re-enabled for the next
	/// nugget. For btn 3, it moves to x -1.98 and b_of is enabled instead, so the belt is reached
	/// only after the third nugget. Unlike the other handlers, this one plays no click.
	/// </summary>
	IEnumerator stand_of_buton(int btn)
	{
		s_of.GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(s_of,iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.3f));
		yield return new WaitForSeconds(0.3f);
		s_of.SetActive(false);s_on.SetActive(true);
		if(btn == 1)
		{  iTween.MoveTo(GameObject.Find ("maachine"),iTween.Hash("x",-1.74f,
				"y",0.99f,"easetype",iTween.EaseType.linear,"time",1.5f));
			yield return new WaitForSeconds(1.2f);
			m_of.GetComponent<tk2dButton>().enabled = true;
			iTween.ScaleTo(m_of ,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f)
				,"looptype",iTween.LoopType.pingPong,"time",0.3f));

			s_of.GetComponent<tk2dButton>().itemNumber += 1;
		}
		else if(btn == 2)
		{ iTween.MoveTo(GameObject.Find ("maachine"),iTween.Hash("x",-3.38f,
				"y",0.99f,"easetype",iTween.EaseType.linear,"time",1.5f));
			yield return new WaitForSeconds(1.2f);
			m_of.GetComponent<tk2dButton>().enabled = true;
			iTween.ScaleTo(m_of ,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f)
				,"looptype",iTween.LoopType.pingPong,"time",0.3f));
			
			s_of.GetComponent<tk2dButton>().itemNumber += 1;
		}
		else if(btn == 3)
		{ iTween.MoveTo(GameObject.Find ("maachine"),iTween.Hash("x",-1.98f,
				"y",0.99f,"easetype",iTween.EaseType.linear,"time",1.5f));
			yield return new WaitForSeconds(1.2f);
			b_of.GetComponent<tk2dButton>().enabled = true;
			iTween.ScaleTo(b_of ,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f)
				,"looptype",iTween.LoopType.pingPong,"time",0.3f));
		}
	}
	IEnumerator belt_btn()
	{
		b_of.GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(b_of,iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.3f));
		// The 0.2 s wait is shorter than the 0.3 s shrink started above, so b_of is deactivated
		// before that tween ends. The later 1.6 s wait covers the 1.5 s rail move before the
		// counter changes.
		yield return new WaitForSeconds(0.2f);
		b_of.SetActive(false);b_on.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(GameObject.Find ("rail_obj")
		              ,iTween.Hash("x",8f,
			"easetype",iTween.EaseType.linear,"time",1.5f));
		yield return new WaitForSeconds(1.6f);
		// itm persists in PlayerPrefs across scene loads, and GetInt yields 0 when the key is
		// missing. Starting from a missing key, the first belt run stores 1 and reloads, the
		// second stores 2 and reloads, and the third stores 3 and shows "next", so the scene plays
		// three times.
		PlayerPrefs.SetInt("itm",PlayerPrefs.GetInt("itm")+1);
		Debug.Log(PlayerPrefs.GetInt("itm"));
		if(PlayerPrefs.GetInt("itm")<=2)
		{
			// Reloading the current level by index restarts this scene from Start while the stored
			// count is kept.
			Application.LoadLevel(Application.loadedLevel);
		}
		else{
			iTween.MoveTo(GameObject.Find ("next"),iTween.Hash("x",4.08f,"y",-1.1f,
				"easetype",iTween.EaseType.easeInOutBounce,"time",0.5f));}
	}
	IEnumerator next_buton()
	{
		GameObject.Find ("click").GetComponent<AudioSource>().Play();
		// The 0.2 s wait gives the click time to play before scene11 replaces this scene.
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel("scene11");
	}
}
