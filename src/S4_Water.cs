/*
 * Runs the water-filling step in the same sequence as the cement step. A down arrow marks the
 * valve, and tapping the valve spins it. Then water particles start and the water sprite grows to
 * full scale. The finish plays sound and particles, reveals the next button and shows a Unity ad,
 * and next loads scene index 5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class S4_Water : MonoBehaviour
{
		
		public void downArrow (float pX, float pY)
		{
				GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				
				// All iTween motion on the arrow is stopped first, so no earlier tween keeps
				// moving it after the new position is set.
				iTween.Stop (GameObject.Find ("Arrow"));
				if (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> () != null)
						Destroy (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> ());
				if (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> () != null)
						Destroy (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> ());
				GameObject.Find ("Arrow").transform.position = new Vector2 (pX, pY);
				GameObject.Find ("Arrow").AddComponent<DownArrowEffect> ();
				GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		}

		// Use this for initialization
		void Start ()
		{
				downArrow (-4.14f, 0.86f);
		}

		void tap_valve ()
		{
				// The valve button is turned off and the arrow hidden together, so the hint
				// disappears with the first tap and later taps do nothing.
				GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				iTween.RotateTo (GameObject.Find ("valve"), iTween.Hash ("z", -1080f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "water_in", "oncompletetarget", this.gameObject));

		}

		void water_in ()
		{
				GameObject.Find ("waterp").GetComponent<ParticleSystem> ().Play ();
				// The 0.8 s delay lets the particles run before the water starts to grow. The rise
				// takes 6 s, so shw_next fires about 6.8 s after the valve stops.
				iTween.ScaleTo (GameObject.Find ("water"), iTween.Hash ("x", 1f, "y", 1f, "delay", 0.8f, "time", 6f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "shw_next", "oncompletetarget", this.gameObject));
		}

		void shw_next ()
		{
				GameObject.Find ("waterp").GetComponent<ParticleSystem> ().Stop ();
				GameObject.Find ("voice").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("stars").GetComponent<ParticleSystem> ().Play ();
				iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 3.98f, "y", -2.4f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", "", "oncompletetarget", this.gameObject));
				GameObject.Find ("end_stars").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("end_task").GetComponent<AudioSource> ().Play ();
				// The ad is requested last, after all the finish effects have started.
				TsAdsManager.ShowUnityAd ();
		}

		void next ()
		{
				SceneManager.LoadScene (5);
		}

		// Update is called once per frame
		void Update ()
		{
		
		}
}
