/*
 * Runs a two-stage drag scene driven by iTween completion callbacks. The dialog drops in and item1
 * slides in as a draggable object; once seven children sit under "new", the dialog leaves and
 * fence1 is brought in the same way. When seven children sit under "collect", the next button,
 * stars and end sound appear, and next loads build index 7.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class S6_Fence : MonoBehaviour
{
	/// <summary>
	/// all and check latch the two Update triggers so each fires only once.
	/// </summary>
	private bool all;

	private bool check;

	private void Start()
	{
		all = false;
		check = false;
		iTween.MoveTo(GameObject.Find("dialog"), iTween.Hash("x", 0f, "y", 0f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", "rod_in", "oncompletetarget", base.gameObject));
	}

	private void rod_in()
	{
		next_obj("item1");
	}

	/// <summary>
	/// Public, so later items can be brought in by name. Each becomes draggable only after its
	/// slide finishes, when drag_rods or drag_fence receives the name from oncompleteparams.
	/// </summary>
	public void next_obj(string obj)
	{
		iTween.MoveTo(GameObject.Find(obj), iTween.Hash("x", -0.21f, "y", 1.46f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "drag_rods", "oncompleteparams", obj, "oncompletetarget", base.gameObject));
	}

	private void drag_rods(string new_obj)
	{
		GameObject.Find(new_obj).AddComponent<s6_drag>();
		GameObject.Find(new_obj).AddComponent<ScaleBtnEffect>();
	}

	/// <summary>
	/// Does the same for fences, at local position (0, -1.44) instead of the item spot.
	/// </summary>
	public void next_fence(string obj)
	{
		iTween.MoveTo(GameObject.Find(obj), iTween.Hash("x", 0f, "y", -1.44f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "drag_fence", "oncompleteparams", obj, "oncompletetarget", base.gameObject));
	}

	private void drag_fence(string new_obj)
	{
		GameObject.Find(new_obj).AddComponent<s6_drag>();
		GameObject.Find(new_obj).AddComponent<ScaleBtnEffect>();
	}

	private void fences()
	{
		next_fence("fence1");
	}

	private void next()
	{
		SceneManager.LoadScene(7);
	}

	private void Update()
	{
		if (GameObject.Find("new").transform.childCount == 7 && !all)
		{
			iTween.MoveTo(GameObject.Find("dialog"), iTween.Hash("x", 0f, "y", 6.75f, "delay", 0.5f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "fences", "oncompletetarget", base.gameObject));
			Debug.Log("sd1");
			all = true;
		}
		if (GameObject.Find("collect").transform.childCount == 7 && !check)
		{
			iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.98f, "y", 0.02f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", string.Empty, "oncompletetarget", base.gameObject));
			GameObject.Find("end_stars").GetComponent<ParticleSystem>().Play();
			GameObject.Find("end_task").GetComponent<AudioSource>().Play();
			Debug.Log("sd2");
			check = true;
		}
	}
}
