/*
 * Animates the main menu through a chain of iTween callbacks. Start spins the title and
 * bounce-scales it, and its completion calls shw_btns to slide in the play and rate buttons. The
 * rate button's arrival then calls btns, which sets the title wobbling in endless ping-pong loops.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

		void Start () {
		
		Screen.fullScreen = false;

				// Play is called only when the background audio is not already playing, so audio
				// that is running is not restarted from the beginning.
				if (GameObject.Find ("bg_sound").GetComponent<AudioSource> ().isPlaying == false) {
						GameObject.Find ("bg_sound").GetComponent<AudioSource> ().Play ();
				}
		// The title makes three full turns about y (1080 degrees) while it bounces to scale 1.
		// Both tweens last 2 s, but only the scale tween carries the callback.
		iTween.RotateTo(GameObject.Find ("title"),iTween.Hash("y",1080f,"time",2.0f,"islocal",true,"easetype",iTween.EaseType.easeOutSine));
		iTween.ScaleTo(GameObject.Find ("title"),iTween.Hash("x",1f,"y",1f,"time",2.0f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","shw_btns","oncompletetarget",this.gameObject));
	}

	void shw_btns(){
		iTween.MoveTo (GameObject.Find ("play"), iTween.Hash ("x", 1.91f, "y", -1.68f, "delay", 0.1f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeInOutBounce));
		// Only the later rate move triggers btns, so the wobble starts after both buttons have
		// landed: 0.3 s delay plus 1 s of travel.
		iTween.MoveTo (GameObject.Find ("rate"), iTween.Hash ("x", 3.32f, "y", -2.31f, "delay", 0.3f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", "btns", "oncompletetarget", this.gameObject));
	}

	void btns(){
		GameObject.Find ("title").transform.Rotate (new Vector3(0,0,2));
		// Tilting the title to +2 first makes the ping-pong swing between +2 and -2 degrees around
		// upright.
		iTween.RotateTo (GameObject.Find ("title"), iTween.Hash ("z", -2f, "loopType", iTween.LoopType.pingPong,"speed", 5f ,  "easeType",iTween.EaseType.linear));
		iTween.ScaleTo (GameObject.Find ("title"), iTween.Hash ("x", 1.1f, "y", 1.1f, "time", 2.0f, "islocal", true, "easetype", iTween.EaseType.easeOutSine,"loopType",iTween.LoopType.pingPong));
	}

		void play(){
				Application.LoadLevel (1);
		}
		
		void rate(){
				TsAdsManager.RateUs ();
		}

void Update(){
				// This runs every frame, so any other orientation is overridden on the next frame.
				Screen.orientation =ScreenOrientation.LandscapeLeft;
		}
}
