/*
 * Runs the cement-filling step. Start places a bouncing arrow as a hint, and tapping the valve
 * spins it. Then cement particles play and the cement sprite grows over six seconds. The finish
 * reveals the next button with sound and particles, and next loads scene index 4. downArrow is the
 * reusable way to move the hint arrow.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class S3_Filling : MonoBehaviour
{

		
		public void downArrow (float pX, float pY)
		{
				// The arrow is hidden while it is reset, so it never shows at the old spot or
				// partway through an animation.
				GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				
				iTween.Stop (GameObject.Find ("Arrow"));
				// Both effect kinds are removed, so exactly one DownArrowEffect is on the arrow
				// after the call, whichever effect was there before.
				if (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> () != null)
						Destroy (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> ());
				if (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> () != null)
						Destroy (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> ());
				// This sets a world position, and the Vector2 converts with z set to 0.
				GameObject.Find ("Arrow").transform.position = new Vector2 (pX, pY);
				GameObject.Find ("Arrow").AddComponent<DownArrowEffect> ();
				GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		}

		// Use this for initialization
		void Start ()
		{
				downArrow (-2.93f, 0.88f);
		}

		void tap_valve ()
		{
				// Disabling the valve keeps a second tap from restarting the spin and the fill.
				GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				// -1080 degrees is three full turns, and the fill starts only when the spin ends.
				iTween.RotateTo (GameObject.Find ("valve"), iTween.Hash ("z", -1080f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "cement_in", "oncompletetarget", this.gameObject));

		}

		void cement_in ()
		{
				GameObject.Find ("cementp").GetComponent<ParticleSystem> ().Play ();
				iTween.ScaleTo (GameObject.Find ("cement"), iTween.Hash ("x", 1f, "y", 1f, "time", 6f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "shw_next", "oncompletetarget", this.gameObject));
		}

		void shw_next ()
		{
				// The particles stop at the moment the cement reaches full scale.
				GameObject.Find ("cementp").GetComponent<ParticleSystem> ().Stop ();
				GameObject.Find ("voice").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("stars").GetComponent<ParticleSystem> ().Play ();
				iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 3.98f, "y", -2.4f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", "", "oncompletetarget", this.gameObject));
				GameObject.Find ("end_stars").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("end_task").GetComponent<AudioSource> ().Play ();
				
		}

		void next ()
		{
				SceneManager.LoadScene (4);
		}

		// Update is called once per frame
		void Update ()
		{
		
		}
}
