// Stand-in for 2D Toolkit: the sprite's colour, a button that sends its messages to a target on press and
// on release, and a sprite animator that plays a clip and reports its end.
using System;
using UnityEngine;

public class tk2dSprite : Component
{
	public Color color = new Color(1f, 1f, 1f, 1f);
}

/// <summary>
/// The player's touches arrive as OnMouseDown and OnMouseUp. A disabled button ignores both.
/// </summary>
public class tk2dButton : MonoBehaviour
{
	public GameObject target;

	public string press = "";

	public string release = "";

	private void OnMouseDown()
	{
		if (enabled)
			target.SendMessage(press);
	}

	private void OnMouseUp()
	{
		if (enabled)
			target.SendMessage(release);
	}
}

public class tk2dSpriteAnimationClip
{
	public float length = 1f;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip();

	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

	private bool playing;

	private float elapsed;

	public void Play()
	{
		playing = true;
		elapsed = 0f;
	}

	private void Update()
	{
		if (playing && (elapsed += Time.deltaTime) >= clip.length)
		{
			playing = false;
			AnimationCompleted?.Invoke(this, clip);
		}
	}
}
