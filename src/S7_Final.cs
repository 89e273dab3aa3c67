/*
 * Plays the closing scene: the camera pans to x 4.76 over four seconds, then the home, replay and
 * rate buttons fly in with staggered delays and start pulsing. home and replay load build indices
 * 0 and 1, and rate calls TsAdsManager.RateUs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class S7_Final : MonoBehaviour
{
	private void Start()
	{
		iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 4.76f, "y", 0f, "time", 4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "btns", "oncompletetarget", base.gameObject));
	}

	/// <summary>
	/// rate has the longest delay, 0.5 seconds, so its completion starts btns_in only after all
	/// three buttons have arrived.
	/// </summary>
	private void btns()
	{
		iTween.MoveTo(GameObject.Find("home"), iTween.Hash("x", 6.6f, "y", 0.84f, "delay", 0.1f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutElastic));
		iTween.MoveTo(GameObject.Find("replay"), iTween.Hash("x", 5.2f, "y", 0.04f, "delay", 0.3f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutElastic));
		iTween.MoveTo(GameObject.Find("rate"), iTween.Hash("x", 8.08f, "y", 0.04f, "delay", 0.5f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutElastic, "oncomplete", "btns_in", "oncompletetarget", base.gameObject));
		GameObject.Find("end_stars").GetComponent<ParticleSystem>().Play();
		GameObject.Find("end_task").GetComponent<AudioSource>().Play();
		TsAdsManager.ShowChartboost();
	}

	private void btns_in()
	{
		// pingPong loops scale each button to 1.1 by 0.95 and back without end, offset by delays
		// of 0.1 to 0.3 seconds.
		iTween.ScaleTo(GameObject.Find("home"), iTween.Hash("x", 1.1f, "y", 0.95f, "delay", 0.1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce, "loopType", iTween.LoopType.pingPong));
		iTween.ScaleTo(GameObject.Find("replay"), iTween.Hash("x", 1.1f, "y", 0.95f, "delay", 0.2f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce, "loopType", iTween.LoopType.pingPong));
		iTween.ScaleTo(GameObject.Find("rate"), iTween.Hash("x", 1.1f, "y", 0.95f, "delay", 0.3f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce, "loopType", iTween.LoopType.pingPong));
	}

	private void home()
	{
		SceneManager.LoadScene(0);
	}

	private void replay()
	{
		SceneManager.LoadScene(1);
	}

	private void rate()
	{
		TsAdsManager.RateUs();
	}

	private void Update()
	{
	}
}
