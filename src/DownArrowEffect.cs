using UnityEngine;

/// <summary>
/// Bobs the arrow down and back from wherever it stands when the effect starts.
/// </summary>
public class DownArrowEffect : MonoBehaviour
{
	private void Start()
	{
		iTween.MoveTo(base.gameObject, iTween.Hash("y", base.transform.position.y - 0.3f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
}
