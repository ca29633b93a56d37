/*
 * Runs a fixed sequence of button-driven steps built from iTween and DOTween tweens. Each step
 * starts by disabling its own tk2dButton and ends by enabling and shaking the next one, so the
 * steps can only run in order. belt_buton brings the tray in and drops box-button, car-button and
 * pack-box into place. buton_work runs step 1 (box-button), step 2 (pack-box) or step 3
 * (car-button), and next_buton loads scene12. Named objects are fetched with GameObject.Find on
 * each use, which finds only active objects.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class scene11 : MonoBehaviour {
	
	/// <summary>
	/// b_on and b_off are swapped with SetActive so that only one shows. The tk2dButton on b_off is
	/// the one switched off for the run.
	/// </summary>
	public GameObject b_on;
	public GameObject b_off;	
	
	// Use this for initialization
	void Start () {
		iTween.ScaleTo(b_off,iTween.Hash("scale",new Vector3(1.2f,1.2f,1),"looptype", iTween.LoopType.pingPong,"time",0.3f));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	/// <summary>
	/// When bt is 1, the tray slides to (0, 1.86) over 1.3 s, and the 1.5 s wait outlasts that
	/// slide before the buttons jump in. Any other bt value only swaps the looks and ends with b_on
	/// showing.
	/// </summary>
	IEnumerator belt_buton(int bt)
	{
	    b_off.GetComponent<tk2dButton>().enabled = false;		
		iTween.ScaleTo(b_off,iTween.Hash("scale",new Vector3(1,1,1),"time",0.3f));
		yield return new WaitForSeconds (0.3f);
		b_off.SetActive (false);
		b_on.SetActive (true);		
		yield return new WaitForSeconds (0.3f);
		if (bt == 1) {
			iTween.MoveTo (GameObject.Find ("tray"), iTween.Hash ("x", 0, "y", 1.86f, "easetype", iTween.EaseType.linear, "time",1.3f));
			yield return new WaitForSeconds (1.5f);
			b_off.SetActive (true);
			b_on.SetActive (false);
			// DOJump takes the end point, a jump power of 2, 2 jumps and a duration of 3 s. All
			// three buttons land at x -4.26, stacked at y 1.56, 0.48 and -0.61.
			GameObject.Find ("box-button").transform.DOJump (new Vector3 (-4.26f, 1.56f), 2, 2, 3);
			GameObject.Find ("car-button").transform.DOJump (new Vector3 (-4.26f, -0.61f), 2, 2, 3);
			GameObject.Find ("pack-box").transform.DOJump (new Vector3 (-4.26f, 0.48f), 2, 2, 3);	
			yield return new WaitForSeconds (1.5f);
			// This runs 1.5 s into the 3 s jumps, so box-button becomes pressable while it is
			// still moving. The looping shake marks it as the next step.
			GameObject.Find("box-button").GetComponent<tk2dButton>().enabled = true;
			iTween.ShakeRotation(GameObject.Find("box-button"),iTween.Hash("amount",new Vector3(2,2,2),"looptype", iTween.LoopType.pingPong,"time",0.3f));
			b_off.GetComponent<tk2dButton>().itemNumber += 1;
			
	
		}
	}
	/// <summary>
	/// Each branch first disables its button and calls iTween.Stop on it to end that button's
	/// looping shake, then enables the button for the following step. A btn outside 1 to 3 only
	/// waits 0.2 s.
	/// </summary>
	IEnumerator buton_work(int btn)
	{
		yield return new WaitForSeconds (0.2f);
	if (btn == 1) {
		GameObject.Find("box-button").GetComponent<tk2dButton>().enabled = false;
		iTween.Stop(GameObject.Find("box-button"));
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo (GameObject.Find ("opn-p"), iTween.Hash ("x", -1.52f, "y", -1.48f, "easetype", iTween.EaseType.linear, "time",1.3f));
		yield return new WaitForSeconds (1.3f);
		iTween.RotateTo (GameObject.Find ("tray"), iTween.Hash ("z", 8,"easetype", iTween.EaseType.easeInOutBounce, "time",0.5f));
		yield return new WaitForSeconds (0.7f);
		iTween.MoveTo (GameObject.Find ("n1"), iTween.Hash ("x", -1.45f, "y",-2.43f, "easetype", iTween.EaseType.linear, "time",0.3f,"islocal",true));
		yield return new WaitForSeconds (0.4f);
		iTween.MoveTo (GameObject.Find ("n2"), iTween.Hash ("x", -2.01f, "y",-2.38f, "easetype", iTween.EaseType.linear, "time",0.3f,"islocal",true));
		yield return new WaitForSeconds (0.4f);
		iTween.MoveTo (GameObject.Find ("n3"), iTween.Hash ("x", -1.54f, "y",-2.32f, "easetype", iTween.EaseType.linear, "time",0.3f,"islocal",true));
		yield return new WaitForSeconds (0.4f);
		iTween.MoveTo (GameObject.Find ("n4"), iTween.Hash ("x", -1.53f, "y",-2.23f, "easetype", iTween.EaseType.linear, "time",0.3f,"islocal",true));
		yield return new WaitForSeconds (0.4f);
		iTween.MoveTo (GameObject.Find ("n5"), iTween.Hash ("x", -1.53f, "y",-2.23f, "easetype", iTween.EaseType.linear, "time",0.3f,"islocal",true));
		yield return new WaitForSeconds (0.4f);
		// Reparenting n1 to n5 under opn-p makes them follow opn-p's jump in step 2. They are also
		// hidden with it when opn-p is deactivated.
		for (int i = 1; i<= 5; i++) {
			GameObject.Find("n"+i).transform.parent = GameObject.Find("opn-p").transform;
		}
		yield return new WaitForSeconds (0.5f);
		iTween.RotateTo (GameObject.Find ("tray"), iTween.Hash ("z", 0,"easetype", iTween.EaseType.easeInOutBounce, "time",0.4f));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("tray"), iTween.Hash ("x", 8, "y", 1.86f, "easetype", iTween.EaseType.linear, "time",1.3f));
		yield return new WaitForSeconds (0.3f);
		GameObject.Find("pack-box").GetComponent<tk2dButton>().enabled = true;
		iTween.ShakeRotation(GameObject.Find("pack-box"),iTween.Hash("amount",new Vector3(2,2,2),"looptype", iTween.LoopType.pingPong,"time",0.3f));
		} else if (btn == 2) {
		GameObject.Find("pack-box").GetComponent<tk2dButton>().enabled = false;
		iTween.Stop(GameObject.Find("pack-box"));
        iTween.MoveTo(GameObject.Find("open"),iTween.Hash("x",2.13f,"time",1f,"Easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds (1f);
			GameObject.Find("opn-p").transform.DOJump (new Vector3 (2.1f, -1.57f, 0), 2, 1, 1);
			yield return new WaitForSeconds (1f);
			GameObject.Find("lid").GetComponent<SpriteRenderer>().enabled =true;
			GameObject.Find("opn-p").SetActive (false);
			GameObject.Find("open").transform.DOJump (new Vector3 (-1.3f, -1.3f, 0), 2, 1, 2);
			yield return new WaitForSeconds (2.3f);
			GameObject.Find("car-button").GetComponent<tk2dButton>().enabled = true;		
			iTween.ShakeRotation(GameObject.Find("car-button"),iTween.Hash("amount",new Vector3(2,2,2),"looptype", iTween.LoopType.pingPong,"time",0.3f));			
		} else if (btn == 3) {
			GameObject.Find("car-button").GetComponent<tk2dButton>().enabled = false;
			iTween.Stop(GameObject.Find("car-button"));
			iTween.MoveTo(GameObject.Find("car"),iTween.Hash("x",3.24f,"y",-1.24f,"Time",3,"Easetype" ,iTween.EaseType.linear));
			// The large RotateBy amounts keep the tyres turning past the 3 s drive. The
			// iTween.Stop calls below are what end the spin when the car halts.
			iTween.RotateBy(GameObject.Find("tyre1"),iTween.Hash("z",360,"speed",50,"easetype",iTween.EaseType.linear));
			iTween.RotateBy(GameObject.Find("tyre2"),iTween.Hash("z",360,"speed",50,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds (3f);
			iTween.Stop (GameObject.Find ("tyre1"));
			iTween.Stop (GameObject.Find ("tyre2"));
			iTween.MoveTo (GameObject.Find ("open"), iTween.Hash ("x", 1.69f, "y",-0.93f,"time", 2f, "Easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (2f);	
			// Parenting open to the car makes it ride along on the 4 s drive to x 10. The tyres
			// turn the other way on this drive.
			GameObject.Find ("open").transform.parent = GameObject.Find ("car").transform;
			iTween.MoveTo (GameObject.Find ("car"), iTween.Hash ("x", 10, "y", -1.24f, "Time", 4, "Easetype", iTween.EaseType.linear));
			iTween.RotateBy (GameObject.Find ("tyre1"), iTween.Hash ("z", -360, "speed", 50, "easetype", iTween.EaseType.linear));
			iTween.RotateBy (GameObject.Find ("tyre2"), iTween.Hash ("z", -360, "speed", 50, "easetype", iTween.EaseType.linear));
			Debug.Log ("nexT");
			yield return new WaitForSeconds (4.5f);	
            iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",4.08f,"y",-1.1f,"easetype",iTween.EaseType.easeInOutBounce,"time",0.5f));

		}
	}
	/// <summary>
	/// The 0.2 s wait lets the click sound start before Application.LoadLevel replaces the scene
	/// with scene12.
	/// </summary>
	IEnumerator next_buton()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.2f);
	 	Application.LoadLevel("scene12");		
	}
}
