/*
 * Runs one scene as a chain of steps, each started when an iTween tween finishes and sends the
 * next method name to this object. A valve tap pours cement, clears the pipe and wood, and brings
 * in rods to drag. Ten children under "new" bring in the fences and a four-button controller. The
 * player steers pillars one to four onto their marked spots, then raises pillar five with only up
 * and down. pillar_count picks the pillar by name, check1 gates the placement test in Update, and
 * stp decides whether releasing a button pauses the pillar.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class S5_Cage : MonoBehaviour
{
	/// <summary>
	/// Latches once the ten-rod condition in Update has fired, so the dialog is sent away only
	/// once.
	/// </summary>
	private bool all;

	/// <summary>
	/// Number of the pillar being placed, 1 to 5; object names such as "pillar2" and "pillar2a" are
	/// built from it.
	/// </summary>
	private int pillar_count;

	/// <summary>
	/// While true, Update tests each frame whether the current pillar has reached its target; it is
	/// cleared on a hit so the hit handling runs once per pillar.
	/// </summary>
	public bool check1;

	public bool check2;

	/// <summary>
	/// When true, releasing a direction button no longer pauses the pillar's tween; set after a
	/// pillar is placed and cleared when the buttons come back.
	/// </summary>
	public bool stp;

	/// <summary>
	/// Moves the shared "Arrow" hint to (pX, pY) with a fresh DownArrowEffect; it is hidden and its
	/// tween stopped first, and any existing arrow effect is removed so two effects never drive it
	/// at once.
	/// </summary>
	public void downArrow(float pX, float pY)
	{
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		iTween.Stop(GameObject.Find("Arrow"));
		if (GameObject.Find("Arrow").GetComponent<DownArrowEffect>() != null)
		{
			Destroy(GameObject.Find("Arrow").GetComponent<DownArrowEffect>());
		}
		if (GameObject.Find("Arrow").GetComponent<LeftArrowEffect>() != null)
		{
			Destroy(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("Arrow").transform.position = new Vector2(pX, pY);
		GameObject.Find("Arrow").AddComponent<DownArrowEffect>();
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
	}

	/// <summary>
	/// Direction buttons stay off until a pillar has slid in, and the GameManager flags are cleared
	/// because they steer up, down and the ending later in this scene.
	/// </summary>
	private void Start()
	{
		stp = false;
		downArrow(-4.02f, 1.07f);
		for (int i = 0; i <= 3; i++)
		{
			GameObject.Find("controller").transform.GetChild(i).GetComponent<tk2dButton>().enabled = false;
		}
		pillar_count = 1;
		check1 = true;
		GameManager.Instance.pillar_check = false;
		GameManager.Instance.counter_check = false;
	}

	/// <summary>
	/// Not called within this class; the valve's button is disabled first so a second tap cannot
	/// restart the three full turns (-1080 degrees) before cement_in runs.
	/// </summary>
	private void tap_valve()
	{
		GameObject.Find("valve").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		iTween.RotateTo(GameObject.Find("valve"), iTween.Hash("z", -1080f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "cement_in", "oncompletetarget", base.gameObject));
	}

	/// <summary>
	/// stop is hooked to the animation's completion, so the rest of the chain waits for the cement
	/// clip to finish.
	/// </summary>
	private void cement_in()
	{
		GameObject.Find("cement").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		GameObject.Find("cementp").GetComponent<ParticleSystem>().Play();
		GameObject.Find("cement").GetComponent<tk2dSpriteAnimator>().Play();
		GameObject.Find("cement").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = stop;
	}

	/// <summary>
	/// Its signature matches the animator's completion delegate; it ends the cement effects and
	/// starts pipe out, then wood_out, dialog_in and rod_in, each through oncomplete.
	/// </summary>
	private void stop(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
	{
		GameObject.Find("voice").GetComponent<AudioSource>().Play();
		GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
		GameObject.Find("cementp").GetComponent<ParticleSystem>().Stop();
		iTween.MoveTo(GameObject.Find("pipe"), iTween.Hash("x", -7.24f, "y", -0.35f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "wood_out", "oncompletetarget", base.gameObject));
	}

	private void wood_out()
	{
		iTween.MoveTo(GameObject.Find("wood"), iTween.Hash("x", 0f, "y", -5.18f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "dialog_in", "oncompletetarget", base.gameObject));
	}

	private void dialog_in()
	{
		iTween.MoveTo(GameObject.Find("dialog"), iTween.Hash("x", 0f, "y", 0f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", "rod_in", "oncompletetarget", base.gameObject));
	}

	private void rod_in()
	{
		next_obj("rod1");
	}

	/// <summary>
	/// Public, so other objects can bring in a rod by name; the rod tweens to world position
	/// (-1.73, 0.75), since islocal is not set, and becomes draggable only after arriving.
	/// </summary>
	public void next_obj(string obj)
	{
		iTween.MoveTo(GameObject.Find(obj), iTween.Hash("x", -1.73f, "y", 0.75f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "drag_rods", "oncompleteparams", obj, "oncompletetarget", base.gameObject));
	}

	/// <summary>
	/// The parameter is the object name passed through oncompleteparams.
	/// </summary>
	private void drag_rods(string next_obj)
	{
		GameObject.Find(next_obj).AddComponent<s5_drag>();
		GameObject.Find(next_obj).AddComponent<ScaleBtnEffect>();
	}

	/// <summary>
	/// Entered after the dialog leaves and again after each placed pillar, so every pillar pass
	/// slides the controller back in before chain_in.
	/// </summary>
	private void fences()
	{
		GameObject.Find("fence1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		GameObject.Find("fence2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		iTween.MoveTo(GameObject.Find("controller"), iTween.Hash("x", -2.97f, "y", -1.84f, "delay", 0.2f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", "chain_in", "oncompletetarget", base.gameObject));
	}

	/// <summary>
	/// Shows the hint arrow for the current pillar, then starts its slide-in. Arrow1 and Arrow2
	/// keep the LeftArrowEffect added on passes 1 and 2, because Update only hides arrows by alpha,
	/// so passes 3 and 4 just show them again.
	/// </summary>
	private void chain_in()
	{
		if (pillar_count == 1)
		{
			GameObject.Find("Arrow1").AddComponent<LeftArrowEffect>();
			GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		}
		else if (pillar_count == 2)
		{
			GameObject.Find("Arrow2").AddComponent<LeftArrowEffect>();
			GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		}
		else if (pillar_count == 3)
		{
			GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		}
		else if (pillar_count == 4)
		{
			GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		}
		else if (pillar_count == 5)
		{
			GameObject.Find("Arrow3").AddComponent<DownArrowEffect>();
			GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		}
		// Pillar five is brought in automatically instead of steered; the buttons stay off until
		// roof_top, and check1 stays false so Update ignores it while it moves.
		if (pillar_count > 4)
		{
			check1 = false;
			iTween.MoveTo(GameObject.Find("pillar5"), iTween.Hash("x", 0f, "y", -1.11f, "delay", 0.2f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "roof_top", "oncompletetarget", base.gameObject));
			for (int i = 0; i <= 3; i++)
			{
				GameObject.Find("controller").transform.GetChild(i).GetComponent<tk2dButton>()
					.enabled = false;
			}
			GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
			// pillar_check switches up and down to the taller range used for pillar five;
			// counter_check makes the next placement end the scene.
			GameManager.Instance.pillar_check = true;
			if (pillar_count == 5)
			{
				check1 = false;
				GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
				GameManager.Instance.counter_check = true;
			}
			return;
		}
		// Resume clears a pause left by an earlier button release before the new move starts.
		iTween.Resume(GameObject.Find("pillar" + pillar_count));
		iTween.MoveTo(GameObject.Find("pillar" + pillar_count), iTween.Hash("x", -0.24f, "y", -0.46f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "enable_btns", "oncompletetarget", base.gameObject));
		// Parenting the chain to the pillar makes it follow the pillar as the player steers;
		// Update returns it to S5_Cage on placement.
		GameObject.Find("chain").transform.parent = GameObject.Find("pillar" + pillar_count).transform;
		check1 = true;
	}

	/// <summary>
	/// Reached when the pillar finishes sliding in; enabling all four buttons and clearing stp lets
	/// button releases pause the pillar again.
	/// </summary>
	private void enable_btns()
	{
		stp = false;
		for (int i = 0; i <= 3; i++)
		{
			GameObject.Find("controller").transform.GetChild(i).GetComponent<tk2dButton>().enabled = true;
		}
	}

	/// <summary>
	/// right, left, up and down each resume the current pillar and start a fixed-duration tween
	/// toward a limit, so holding a button moves it. The matching release method pauses it unless
	/// stp is set. None of these is called within this class.
	/// </summary>
	private void right()
	{
		iTween.Resume(GameObject.Find("pillar" + pillar_count));
		iTween.MoveTo(GameObject.Find("pillar" + pillar_count), iTween.Hash("x", 3.23f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", base.gameObject));
	}

	private void right_up()
	{
		if (!stp)
		{
			iTween.Pause(GameObject.Find("pillar" + pillar_count));
		}
	}

	private void left()
	{
		iTween.Resume(GameObject.Find("pillar" + pillar_count));
		iTween.MoveTo(GameObject.Find("pillar" + pillar_count), iTween.Hash("x", -3.23f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", base.gameObject));
	}

	private void left_up()
	{
		if (!stp)
		{
			iTween.Pause(GameObject.Find("pillar" + pillar_count));
		}
	}

	/// <summary>
	/// With pillar_check set for pillar five, the top limit is 1.69 instead of 0.05, letting the
	/// final pillar rise higher.
	/// </summary>
	private void up()
	{
		if (GameManager.Instance.pillar_check)
		{
			iTween.Resume(GameObject.Find("pillar" + pillar_count));
			iTween.MoveTo(GameObject.Find("pillar" + pillar_count), iTween.Hash("y", 1.69f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", base.gameObject));
		}
		else
		{
			iTween.Resume(GameObject.Find("pillar" + pillar_count));
			iTween.MoveTo(GameObject.Find("pillar" + pillar_count), iTween.Hash("y", 0.05f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", base.gameObject));
		}
	}

	private void up_up()
	{
		if (!stp)
		{
			iTween.Pause(GameObject.Find("pillar" + pillar_count));
		}
	}

	/// <summary>
	/// Both branches stop at y -0.46; only the speed differs, 1 second for pillar five and 2
	/// otherwise.
	/// </summary>
	private void down()
	{
		if (GameManager.Instance.pillar_check)
		{
			iTween.Resume(GameObject.Find("pillar" + pillar_count));
			iTween.MoveTo(GameObject.Find("pillar" + pillar_count), iTween.Hash("y", -0.46f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", base.gameObject));
		}
		else
		{
			iTween.Resume(GameObject.Find("pillar" + pillar_count));
			iTween.MoveTo(GameObject.Find("pillar" + pillar_count), iTween.Hash("y", -0.46f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", base.gameObject));
		}
	}

	private void down_up()
	{
		if (!stp)
		{
			iTween.Pause(GameObject.Find("pillar" + pillar_count));
		}
	}

	/// <summary>
	/// Runs after pillar five lands. Only children 2 and 3 are enabled and the right and left
	/// sprites are dimmed to half alpha, so the player can move only up or down; check1 resumes the
	/// placement test.
	/// </summary>
	private void roof_top()
	{
		for (int i = 2; i <= 3; i++)
		{
			GameObject.Find("controller").transform.GetChild(i).GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("right").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
			GameObject.Find("left").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
		}
		for (int j = 0; j <= 1; j++)
		{
			GameObject.Find("controller").transform.GetChild(j).GetComponent<tk2dButton>().enabled = false;
		}
		check1 = true;
		stp = false;
	}

	/// <summary>
	/// Follows the chains falling away; the controller slides off to x -6.7, and then shw_next
	/// shows the next button.
	/// </summary>
	private void contr_out()
	{
		iTween.MoveTo(GameObject.Find("controller"), iTween.Hash("x", -6.7f, "y", -1.84f, "time", 0.8f, "islocal", true, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "shw_next", "oncompletetarget", base.gameObject));
	}

	private void shw_next()
	{
		iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.98f, "y", -2.4f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", string.Empty, "oncompletetarget", base.gameObject));
		GameObject.Find("end_stars").GetComponent<ParticleSystem>().Play();
		GameObject.Find("end_task").GetComponent<AudioSource>().Play();
		GameObject.Find("voice1").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Loads build index 6; pillar_count is reset first.
	/// </summary>
	private void next()
	{
		pillar_count = 1;
		SceneManager.LoadScene(6);
	}

	/// <summary>
	/// Polls every frame; the all latch keeps the dialog exit from starting again while the child
	/// count stays at ten.
	/// </summary>
	private void Update()
	{
		if (GameObject.Find("new").transform.childCount == 10 && !all)
		{
			iTween.MoveTo(GameObject.Find("dialog"), iTween.Hash("x", 0f, "y", 6.75f, "delay", 0.2f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "fences", "oncompletetarget", base.gameObject));
			all = true;
		}
		// The pillar counts as placed when its world position lies strictly within 0.5 of its "a"
		// target on both axes. For example, pillar2 at (1.0, 0.3) and pillar2a at (1.2, 0.1)
		// differ by 0.2 on each axis, so it snaps.
		if (check1 && GameObject.Find("pillar" + pillar_count).transform.position.x > GameObject.Find("pillar" + pillar_count + "a").transform.position.x - 0.5f && GameObject.Find("pillar" + pillar_count).transform.position.y > GameObject.Find("pillar" + pillar_count + "a").transform.position.y - 0.5f && GameObject.Find("pillar" + pillar_count).transform.position.x < GameObject.Find("pillar" + pillar_count + "a").transform.position.x + 0.5f && GameObject.Find("pillar" + pillar_count).transform.position.y < GameObject.Find("pillar" + pillar_count + "a").transform.position.y + 0.5f)
		{
			// Placement swaps sprites: the moving pillar is hidden and the fixed target copy is
			// shown.
			GameObject.Find("pillar" + pillar_count).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
			GameObject.Find("pillar" + pillar_count + "a").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
			// Random.Range with ints excludes the upper bound, so one of random1 to random7 plays.
			GameObject.Find("random" + Random.Range(1, 8)).GetComponent<AudioSource>().Play();
			// Detaching the chain before it is tweened keeps the hidden pillar from moving with
			// it.
			GameObject.Find("chain").transform.parent = GameObject.Find("S5_Cage").transform;
			for (int i = 0; i <= 3; i++)
			{
				GameObject.Find("controller").transform.GetChild(i).GetComponent<tk2dButton>()
					.enabled = false;
			}
			for (int j = 1; j <= 3; j++)
			{
				GameObject.Find("Arrow" + j).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
			}
			// counter_check is set only on pillar five, so this branch ends the task; both chains
			// drop off and contr_out follows.
			if (GameManager.Instance.counter_check)
			{
				Debug.Log("finally_done");
				iTween.MoveTo(GameObject.Find("chain1"), iTween.Hash("x", -4.83f, "y", -6f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo(GameObject.Find("chain2"), iTween.Hash("x", 4.83f, "y", -6f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "contr_out", "oncompletetarget", base.gameObject));
				for (int k = 2; k <= 3; k++)
				{
					GameObject.Find("controller").transform.GetChild(k).GetComponent<tk2dButton>()
						.enabled = false;
					GameObject.Find("up").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
					GameObject.Find("down").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
				}
			}
			else
			{
				// Otherwise the chain lifts away and fences starts the next pillar's pass, with
				// pillar_count already raised.
				iTween.MoveTo(GameObject.Find("chain"), iTween.Hash("x", -0.27f, "y", 8f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "fences", "oncompletetarget", base.gameObject));
				pillar_count++;
				Debug.Log(pillar_count);
			}
			// Setting check1 to false stops this block from repeating next frame. Setting stp to
			// true keeps button releases from pausing the pillar until enable_btns or roof_top
			// clears it.
			check1 = false;
			stp = true;
		}
	}
}
