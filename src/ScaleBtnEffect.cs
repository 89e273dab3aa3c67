using UnityEngine;

/// <summary>
/// Pulses its object. It is an iTween tween, so iTween.Pause and iTween.Resume hold and free it.
/// </summary>
public class ScaleBtnEffect : MonoBehaviour
{
	private void Start()
	{
		iTween.ScaleTo(base.gameObject, iTween.Hash("x", base.transform.localScale.x * 1.1f, "y", base.transform.localScale.y * 1.1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutSine, "looptype", iTween.LoopType.pingPong));
	}
}
