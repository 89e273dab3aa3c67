using UnityEngine;

/// <summary>
/// Drags a rod into "new". While it holds fewer than 10, the next rod is sent in.
/// </summary>
public class s5_drag : s1_drag
{
	protected override void OnMouseUp()
	{
		if (take("new") && GameObject.Find("new").transform.childCount < 10)
		{
			GameObject.Find("S5_Cage").GetComponent<S5_Cage>().next_obj("rod" + (GameObject.Find("new").transform.childCount + 1));
		}
	}
}
