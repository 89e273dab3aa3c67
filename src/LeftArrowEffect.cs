using UnityEngine;

/// <summary>
/// Bobs the arrow left and back from wherever it stands when the effect starts.
/// </summary>
public class LeftArrowEffect : MonoBehaviour
{
	private void Start()
	{
		iTween.MoveTo(base.gameObject, iTween.Hash("x", base.transform.position.x - 0.3f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
}
