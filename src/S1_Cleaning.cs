/*
 * Runs the cleaning step. The dustbin slides in, and when it arrives eight items become draggable.
 * Once the dustbin holds nine children, the next button slides in with particles, a sound and an
 * interstitial ad. drop is the public entry point that animates a named item into place.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class S1_Cleaning : MonoBehaviour
{
/// <summary>
/// Set once the completion effects have run, so Update fires them a single time even though the
/// child count stays at nine on later frames.
/// </summary>
private bool all;
		// Use this for initialization
		void Start ()
		{
				all = false;
				iTween.MoveTo (GameObject.Find ("dustbin"), iTween.Hash ("x", 3.5f, "y", -1.89f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", "drag_items", "oncompletetarget", this.gameObject));
		}

		void drag_items ()
		{
				// Items are found by the names item1 through item8, and they get their drag and
				// scale behaviours only after the dustbin finishes moving in.
				for (int i=1; i<=8; i++) {
						GameObject.Find ("item" + i).AddComponent<s1_drag> ();
						GameObject.Find ("item" + i).AddComponent<ScaleBtnEffect> ();
				}
		}
		
				public void drop (string item_name)
		{
				iTween.ScaleTo (GameObject.Find (item_name), iTween.Hash ("x", 0.9f, "y", 0.9f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
				iTween.RotateTo (GameObject.Find (item_name), iTween.Hash ("z", 1080f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
				// The move waits 0.5 s, the length of the spin, and then settles the item at local
				// position (0.01, -0.02).
				iTween.MoveTo (GameObject.Find (item_name), iTween.Hash ("x", 0.01f, "y", -0.02f, "delay", 0.5f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		}

		void next ()
		{
				SceneManager.LoadScene (2);
		}

		public void showad ()
		{
				TsAdsManager.ShowAdmobInterstitial ();
		}

		// Update is called once per frame
		void Update ()
		{
				// The check repeats every frame until the count reaches exactly nine.
				if (GameObject.Find ("dustbin").transform.childCount == 9) {

						if (all == false) {
								iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 3.92f, "y", 0f, "delay", 0.2f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", "", "oncompletetarget", this.gameObject));

								GameObject.Find ("end_stars").GetComponent<ParticleSystem> ().Play ();
								GameObject.Find ("end_task").GetComponent<AudioSource> ().Play ();

								showad ();

								all = true;
						}

				}
		}
}
