using UnityEngine;

/// <summary>
/// Drags an item into "new" or a fence into "collect". While the place holds fewer than 7, the next one
/// is sent in.
/// </summary>
public class s6_drag : s1_drag
{
	protected override void OnMouseUp()
	{
		if (base.gameObject.name.StartsWith("item"))
		{
			if (take("new") && GameObject.Find("new").transform.childCount < 7)
			{
				GameObject.Find("S6_Fence").GetComponent<S6_Fence>().next_obj("item" + (GameObject.Find("new").transform.childCount + 1));
			}
		}
		else if (take("collect") && GameObject.Find("collect").transform.childCount < 7)
		{
			GameObject.Find("S6_Fence").GetComponent<S6_Fence>().next_fence("fence" + (GameObject.Find("collect").transform.childCount + 1));
		}
	}
}
