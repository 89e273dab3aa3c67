/*
 * Runs the digging step as a chain of iTween callbacks. The crane drives in with its seven tires
 * spinning, and the dig button slides in and becomes tappable. Each tap runs the bucket animation,
 * the hole growth, the dust growth and the particles, then re-enables the button. After the fourth
 * tap the button is hidden, the crane drives off with its tires resumed, and shw_next reveals the
 * next button. count and increase are the state these steps share.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class S2_Dig : MonoBehaviour
{
		/// <summary>
		/// Number of taps so far. enable2 reads it after each tap's animations finish.
		/// </summary>
		int count;
		/// <summary>
		/// Scale added to the hole and the dust on each tap. It stays 0 until btn sets it to 0.2,
		/// and that happens before the button can be tapped.
		/// </summary>
		float increase;

		// Use this for initialization
		void Start ()
		{
				count = 0;
				GameObject.Find ("dig_btn").GetComponent<tk2dButton> ().enabled = false;
				iTween.MoveTo (GameObject.Find ("crane"), iTween.Hash ("x", 5.08f, "y", -0.23f, "time", 2.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "btn", "oncompletetarget", this.gameObject));
				for (int i=1; i<=7; i++) {
						iTween.RotateTo (GameObject.Find ("tire" + i), iTween.Hash ("z", 1440f, "time", 3f, "islocal", true, "easetype", iTween.EaseType.linear));
				}
				TsAdsManager.InitializeAdmobInterstitial ();
		}

		void btn ()
		{
				iTween.MoveTo (GameObject.Find ("dig_btn"), iTween.Hash ("x", -3.51f, "y", -2.4f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", "enable", "oncompletetarget", this.gameObject));
				increase = 0.2f;		
				for (int i=1; i<=7; i++) {
						// The tires' 3 s spin is paused when the crane stops at 2 s. About a third
						// of the spin is left, and it finishes when enable2 resumes the tires as
						// the crane leaves.
						iTween.Pause (GameObject.Find ("tire" + i));
				}
		}

		void enable ()
		{
				GameObject.Find ("dig_btn").GetComponent<tk2dButton> ().enabled = true;	
				GameObject.Find ("dig_btn").AddComponent<ScaleBtnEffect> ();
		}

		void tap_dig ()
		{
				count++;
				// The button stays disabled for the whole sequence, so a second tap cannot stack
				// another growth step before enable2 turns it back on.
				GameObject.Find ("dig_btn").GetComponent<tk2dButton> ().enabled = false;	
				iTween.Pause (GameObject.Find ("dig_btn"));
				GameObject.Find ("bucket").GetComponent<tk2dSpriteAnimator> ().Play ();

				// The target is read from the current scale, so growth accumulates: a hole at
				// scale 1.0 goes to 1.2, 1.4, 1.6 and 1.8 over four taps. The completion fires
				// about 1.4 s after the tap and calls dust_throw.
				iTween.ScaleTo (GameObject.Find ("hole"), iTween.Hash ("x", GameObject.Find ("hole").transform.localScale.x + increase, "y", GameObject.Find ("hole").transform.localScale.y + increase, "delay", 0.5f, "time", 0.9f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "dust_throw", "oncompletetarget", this.gameObject));
				// The dust particles start at 1 s, partway through the hole's growth.
				Invoke ("play_partc", 1f);

		}	

		void play_partc ()
		{
				GameObject.Find ("dustp").GetComponent<ParticleSystem> ().Play ();
		}

		void dust_throw ()
		{
				iTween.ScaleTo (GameObject.Find ("dust"), iTween.Hash ("x", GameObject.Find ("dust").transform.localScale.x + increase, "y", GameObject.Find ("dust").transform.localScale.y + increase, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "enable2", "oncompletetarget", this.gameObject));
		}

		void enable2 ()
		{
				GameObject.Find ("stars").GetComponent<ParticleSystem> ().Play ();


				// count was incremented at the tap, so taps one to three take the else branch, and
				// the fourth tap, with count 4, finishes the step.
				if (count > 3) {
						Debug.Log ("done");
						Destroy (GameObject.Find ("dig_btn").GetComponent<ScaleBtnEffect> ());

						iTween.Pause (GameObject.Find ("dig_btn"));
						// Setting the alpha to 0 hides the button without deactivating its object.
						GameObject.Find ("dig_btn").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);

						iTween.MoveTo (GameObject.Find ("crane"), iTween.Hash ("x", 13f, "y", -0.23f, "time", 2.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "shw_next", "oncompletetarget", this.gameObject));
						for (int i=1; i<=7; i++) {
								iTween.Resume (GameObject.Find ("tire" + i));
						}
						GameObject.Find ("voice").GetComponent<AudioSource> ().Play ();
						
				} else {
						GameObject.Find ("dig_btn").GetComponent<tk2dButton> ().enabled = true;	
						iTween.Resume (GameObject.Find ("dig_btn"));
				}
				
		}

		void shw_next ()
		{
				iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 3.98f, "y", -2.4f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", "", "oncompletetarget", this.gameObject));
				GameObject.Find ("end_stars").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("end_task").GetComponent<AudioSource> ().Play ();
				
		}

		void next ()
		{
				increase = 0f;
				SceneManager.LoadScene (3);
		}

		// Update is called once per frame
		void Update ()
		{
		
		}
}
