/*
 * Runs a scene that makes up to six items in sequence, counted by the "petie" PlayerPrefs key, and
 * reloads itself once per item. On the first pass the belt brings the tray and bowl into place. On
 * later passes Awake places them there at once and shows the items already finished. Each item
 * then goes through the machine button, which attaches "paitte"+petie to the stand, and the
 * stand-on button, which swaps it for its "Tpaitte" sprite. Then comes the stand-off button, which
 * increments petie and reloads the scene until the count passes 6.
 */
using UnityEngine;
using System.Collections;

public class scene8 : MonoBehaviour {

	public GameObject on_b;
	public GameObject off_b;
	public GameObject m_off;
	public GameObject m_on;
	public GameObject s_on;
	public GameObject s_of;

	
	/// <summary>
	/// Rebuilds the state of earlier passes: the loop runs for k = 2 up to petie and does nothing
	/// when petie is 0 or 1. For example, with petie = 4, children 2, 3 and 4 are shown on the tray
	/// and hidden in the bowl. Every pass also repeats the same setup: pulse and enable m_off,
	/// disable the belt button, and snap the bowl and tray to the end positions of belt_button(1).
	/// </summary>
	void Awake()
	{
		for(int k=2;k<=PlayerPrefs.GetInt("petie");k++)
		{
			iTween.ScaleTo(m_off,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"looptype",iTween.LoopType.pingPong,"time",0.3f));
			m_off.GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("bowl").transform.position = new Vector2(-2.52f,-1.71f);
		GameObject.Find("tray").transform.position = new Vector2(2.81f,-2f);
		off_b.GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("tray").transform.GetChild(k).gameObject.GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("bowl").transform.GetChild(k).gameObject.SetActive(false);
		}
	}
	
	// Use this for initialization
	IEnumerator Start () {

		GameManager.Instance.petie_int = 0;
		yield return new WaitForSeconds(0.2f);
		// The belt button pulses only on the first pass, because later passes begin at the machine
		// button.
		if(PlayerPrefs.GetInt("petie") == 1 || PlayerPrefs.GetInt("petie")==0)
		{
		iTween.ScaleTo(off_b,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"looptype",iTween.LoopType.pingPong,"time",0.3f));
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// bt 1 brings the tray and then the bowl onto the belt and arms the machine button. bt 2
	/// carries both off to x = 10, with the bowl starting 1s later, resets petie to 1 and slides in
	/// "next".
	/// </summary>
	IEnumerator belt_button(int bt)
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		off_b.GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(off_b,iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.3f));
		yield return new WaitForSeconds(0.3f);
		off_b.SetActive(false);
		on_b.SetActive(true);
		yield return new WaitForSeconds(0.3f);

		if(bt==1)
		{
			GameObject.Find("belt_snd").GetComponent<AudioSource>().Play();
			iTween.MoveTo(GameObject.Find("tray"),iTween.Hash("x",2.81f,"y",-2f,"easetype",iTween.EaseType.linear,"time",1.5f));
			// Each wait runs 0.2s past its tween (1.5s then 2s) so the moves happen one after the
			// other.
			yield return new WaitForSeconds(1.7f);
			iTween.MoveTo(GameObject.Find("bowl"),iTween.Hash("x",-2.52f,"y",-1.71f,"easetype",iTween.EaseType.linear,"time",2f));
			yield return new WaitForSeconds(2.2f);
			off_b.SetActive(true);
			on_b.SetActive(false);
			GameObject.Find("belt_snd").GetComponent<AudioSource>().Stop();
			yield return new WaitForSeconds(0.2f);
			iTween.ScaleTo(m_off,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"looptype",iTween.LoopType.pingPong,"time",0.3f));
			m_off.GetComponent<tk2dButton>().enabled = true;
			// Advances the belt button's itemNumber so it holds the next step number.
			off_b.GetComponent<tk2dButton>().itemNumber++;
		}

		if(bt==2)
		{
			GameObject.Find("belt_snd").GetComponent<AudioSource>().Play();
			iTween.MoveTo(GameObject.Find("tray"),iTween.Hash("x",10f,"Time",1f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("bowl"),iTween.Hash("x",10f,"Time",1f,"delay",1f,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(3f);
			GameObject.Find("belt_snd").GetComponent<AudioSource>().Stop();
			PlayerPrefs.SetInt("petie",1);
			yield return new WaitForSeconds(0.3f);
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",4.13f,"y",-0.42f,"easetype",iTween.EaseType.easeInOutBounce,"time",0.4f));
		}
	}

	/// <summary>
	/// Grows the stand to full size, reparents the current item "paitte"+petie onto it (for example
	/// "paitte3" when petie = 3), and centres it horizontally while keeping its local y. It then
	/// shrinks the stand to 0.8 and arms the stand-on button.
	/// </summary>
	IEnumerator mchn_off_btn()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		m_off.GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(m_off,iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.3f));
		yield return new WaitForSeconds(0.3f);
		m_off.SetActive(false);
		m_on.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		iTween.ScaleTo(GameObject.Find("stand"),iTween.Hash("scale",new Vector3(1f,1f,1f),"easetype",iTween.EaseType.linear,"time",2f));
		yield return new WaitForSeconds(2.1f);
		GameObject.Find("click1").GetComponent<AudioSource>().Play();

		GameObject.Find("paitte"+PlayerPrefs.GetInt("petie")).transform.parent = GameObject.Find("stand").transform;
		yield return new WaitForSeconds(0.2f);
		// Runs after the reparent, so the x it zeroes is relative to the stand.
		GameObject.Find("paitte"+PlayerPrefs.GetInt("petie")).transform.localPosition = new Vector2(0,GameObject.Find("paitte"+PlayerPrefs.GetInt("petie")).transform.localPosition.y);
		iTween.ScaleTo(GameObject.Find("stand"),iTween.Hash("scale",new Vector3(0.8f,0.8f,1f),"easetype",iTween.EaseType.linear,"time",1f));
		yield return new WaitForSeconds(0.3f);
		m_on.SetActive(false);
		m_off.SetActive(true);
		s_on.GetComponent<tk2dButton>().enabled = true;
		iTween.ScaleTo(s_on,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"looptype",iTween.LoopType.pingPong,"time",0.3f));

	}

	/// <summary>
	/// Moves the machine to x = 2.34 and enlarges the stand, then replaces the current item with
	/// its "Tpaitte" sprite. It then shrinks the stand to nothing and arms the stand-off button.
	/// </summary>
	IEnumerator stand_on_buton()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		s_on.GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(s_on,iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.3f));
		yield return new WaitForSeconds(0.3f);
		s_of.SetActive(true);
		s_on.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(GameObject.Find("maachine"),iTween.Hash("x",2.34f,"Time",1f,"Easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1.2f);
		iTween.ScaleTo(GameObject.Find("stand"),iTween.Hash("scale",new Vector3(1f,1f,1f),"easetype",iTween.EaseType.linear,"time",1f));
		yield return new WaitForSeconds(1.2f);
		GameObject.Find("paitte"+PlayerPrefs.GetInt("petie")).SetActive(false);
		GameObject.Find("Tpaitte"+PlayerPrefs.GetInt("petie")).GetComponent<SpriteRenderer>().enabled = true;
		yield return new WaitForSeconds(0.2f);
		iTween.ScaleTo(GameObject.Find("stand"),iTween.Hash("scale",new Vector3(0f,0f,1f),"easetype",iTween.EaseType.linear,"time",1f));
		yield return new WaitForSeconds(1f);
		s_of.GetComponent<tk2dButton>().enabled = true;
		iTween.ScaleTo(s_of,iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"looptype",iTween.LoopType.pingPong,"time",0.3f));
	}

	/// <summary>
	/// Returns the machine to x = -2.48 and increments petie. Values up to 6 reload the scene for
	/// the next item, and reaching 7 brings in "next" instead, so with petie starting at 1 there
	/// are six items in all.
	/// </summary>
	IEnumerator stand_off_buton()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		s_of.GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(s_of,iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.3f));
		yield return new WaitForSeconds(0.3f);
		s_on.SetActive(true);
		s_of.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(GameObject.Find("maachine"),iTween.Hash("x",-2.48f,"Time",1f,"Easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1.2f);
		PlayerPrefs.SetInt("petie",PlayerPrefs.GetInt("petie")+1);
		Debug.Log(PlayerPrefs.GetInt("petie"));
		if(PlayerPrefs.GetInt("petie")<=6)
		{
			Application.LoadLevel(Application.loadedLevel);
		GameObject.Find("paitte"+PlayerPrefs.GetInt("petie")).SetActive(false);
		GameObject.Find("Tpaitte"+PlayerPrefs.GetInt("petie")).GetComponent<SpriteRenderer>().enabled = true;
		}
		else if(PlayerPrefs.GetInt("petie")==7)
		{
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",4.08f,"y",-1.1f,"easetype",iTween.EaseType.easeInOutBounce,"time",0.5f));
		}
	}

	/// <summary>
	/// Resets petie to 1 before loading scene9.
	/// </summary>
	IEnumerator next_buton()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("petie",1);
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel ("scene9");
	}
}
