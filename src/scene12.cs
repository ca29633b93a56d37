/*
 * Plays a timed drive from a coroutine Start with no input: the car rolls in over 4 s, the
 * background scrolls for 4 s, and windo appears. The next object then bounces in while the car
 * leaves toward x 10. next_buton plays a click and loads mainpage.
 */
using UnityEngine;
using System.Collections;

public class scene12 : MonoBehaviour {
	
	public GameObject bg;
	public GameObject car;
	public GameObject windo;
	public GameObject home;
	
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds (0.2f);		
		iTween.MoveTo(car,iTween.Hash("x", -1.79f,"y",-1.04f,"time",4,"easetype",iTween.EaseType.linear));
		// Large RotateBy amounts keep tire1 and tire2 spinning until the iTween.Stop calls after
		// the background scroll.
		iTween.RotateBy(GameObject.Find("tire1"),iTween.Hash("z",-360,"speed",100,"easetype",iTween.EaseType.linear));
		iTween.RotateBy(GameObject.Find("tire2"),iTween.Hash("z",-360,"speed",100,"easetype",iTween.EaseType.linear));						
		yield return new WaitForSeconds (4f);		
		iTween.MoveTo(bg,iTween.Hash("x",-4.67f,"Time",4f,"Easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (4f);	
		Debug.Log ("home");
		iTween.Stop (GameObject.Find("tire1"));
		iTween.Stop (GameObject.Find("tire2"));
        windo.SetActive(true);
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (GameObject.Find("next"),iTween.Hash("x",4.08f,"y",-1.1f,"easetype",iTween.EaseType.easeInOutBounce,"time",0.5f));
       // The tires were stopped above, so they are restarted here to turn during the car's 2 s
       // exit.
       iTween.RotateBy(GameObject.Find("tire1"),iTween.Hash("z",-360,"speed",100,"easetype",iTween.EaseType.linear));
		iTween.RotateBy(GameObject.Find("tire2"),iTween.Hash("z",-360,"speed",100,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(car,iTween.Hash("x",10,"y",-1.04f,"easetype",iTween.EaseType.linear,"time",2));
	}
	IEnumerator next_buton()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.2f);
		Application.LoadLevel("mainpage");       
	}
}
