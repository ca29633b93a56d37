/*
 * Plays the main-menu intro: it starts the background music if needed, then brings the chick, the
 * title and the buttons into place one after another with iTween moves and DOTween jumps, spaced
 * by timed waits. Play_buton plays feedback and then loads "scene1", and the other two handlers
 * open a URL. Every object is found by name on each use, so each name must exist in the scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class mainpage : MonoBehaviour
{
	// Use this for initialization
	IEnumerator Start ()
	{
		// The isPlaying check keeps the clip from restarting if it is already playing.
		if (!GameObject.Find ("bg_sound").GetComponent<AudioSource> ().isPlaying)
						GameObject.Find ("bg_sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(.2f);

		iTween.MoveTo (GameObject.Find ("chick"), iTween.Hash ("x",-2.41f,"y",-.61f,"easetype",iTween.EaseType.linear,"time",2.0f));
		// Waiting 2.1 s, a little longer than the chick's 2 s move, lets the title start only
		// after the chick arrives.
		yield return new WaitForSeconds(2.1f);
		iTween.MoveTo (GameObject.Find ("title"), iTween.Hash ("x",.57f,"y",1.04f,"easetype",iTween.EaseType.easeInBounce,"time",1f));
		yield return new WaitForSeconds(.2f);
		GameObject.Find ("title").transform.DOJump (new Vector3 (.57f, 1.04f, 1), 2, 5, 2f);
		yield return new WaitForSeconds(.2f);
		// The pingPong loop makes the title pulse without end, reaching each extreme every 0.3 s.
		iTween.ScaleTo (GameObject.Find ("title"), iTween.Hash ("scale",new Vector3(.8f,.9f,1),"looptype",iTween.LoopType.pingPong,"time",.3f));
		yield return new WaitForSeconds(.5f);
		iTween.MoveTo (GameObject.Find ("Rate"), iTween.Hash ("x",4.31f,"y",-2.75f,"easetype",iTween.EaseType.easeInBounce,"time",1f));
		yield return new WaitForSeconds(.2f);
		GameObject.Find ("Rate").transform.DOJump (new Vector3 (4.31f, -2.75f, 1), 2, 5, 2f);
		iTween.MoveTo (GameObject.Find ("More"), iTween.Hash ("x",3.19f,"y",-2.75f,"easetype",iTween.EaseType.easeInBounce,"time",1f));
		// These two targets use islocal, so they are relative to the parent, while the other moves
		// use world coordinates.
		iTween.MoveTo (GameObject.Find ("privacy policy"), iTween.Hash ("x",2.67f,"y",.79f,"islocal",true,"easetype",iTween.EaseType.easeInBounce,"time",1f));
		iTween.MoveTo (GameObject.Find ("ad free"), iTween.Hash ("x",3.68f,"y",.79f,"islocal",true,"easetype",iTween.EaseType.easeInBounce,"time",1f));
		yield return new WaitForSeconds(.2f);
		GameObject.Find ("More").transform.DOJump (new Vector3 (3.19f, -2.75f, 1), 2, 5, 2f);
		yield return new WaitForSeconds(1.2f);
		iTween.MoveTo (GameObject.Find ("Play"), iTween.Hash ("x",2.68f,"y",-1.25f,"easetype",iTween.EaseType.easeInOutBounce,"time",1f));
		yield return new WaitForSeconds(.2f);
		GameObject.Find ("Play").transform.DOJump (new Vector3 (2.68f, -1.25f, 1), 2, 5, 2f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	/// <summary>
	/// The body runs only when started as a coroutine, and the 0.3 s wait lets the click and
	/// particles begin before the scene changes.
	/// </summary>
	IEnumerator Play_buton()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Hit_01").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds(.3f);
		Application.LoadLevel ("scene1");
	}
	void Rate_buton()
	{
		Application.OpenURL ("");
	}
	void more_buton()
	{
		Application.OpenURL ("");
	}
}
