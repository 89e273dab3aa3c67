using UnityEngine;

/// <summary>
/// Drags a cleaning item. Let go within 1 unit of the dustbin, it goes in; elsewhere it stays draggable.
/// s5_drag and s6_drag drag the same way to their own places.
/// </summary>
public class s1_drag : MonoBehaviour
{
	protected void OnMouseDrag()
	{
		Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		base.transform.position = new Vector2(point.x, point.y);
	}

	protected virtual void OnMouseUp()
	{
		if (take("dustbin"))
		{
			GameObject.Find("S1_Cleaning").GetComponent<S1_Cleaning>().drop(base.gameObject.name);
		}
	}

	/// <summary>
	/// Makes the object a child of the place when it lies within 1 unit of it; a taken object is no
	/// longer draggable.
	/// </summary>
	protected bool take(string place)
	{
		if (Vector3.Distance(base.transform.position, GameObject.Find(place).transform.position) >= 1f)
		{
			return false;
		}
		base.transform.parent = GameObject.Find(place).transform;
		Destroy(this);
		return true;
	}
}
