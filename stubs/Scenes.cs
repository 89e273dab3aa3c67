// Stand-in for the game's eight Unity scenes, part of the stand-in engine: for each build index, the
// objects its script finds by name, with the components it asks of them, placed so that the step can be
// played. A plain table, no scene format. Buttons target their scene's script holder.
using System;
using UnityEngine;

public static class Scenes
{
	private static readonly Action[] builders = { Menu, Cleaning, Dig, () => Valve<S3_Filling>("cement"), () => Valve<S4_Water>("water"), Cage, Fence, Final };

	public static void Build(int index)
	{
		builders[index]();
	}

	private static void Menu()
	{
		GameObject menu = Holder<MainMenu>();
		Sounds("bg_sound");
		Obj("title", 0f, 1f).transform.localScale = new Vector3(0.1f, 0.1f, 1f);
		Button("play", menu, "play", "", 1.91f, -6f);
		Button("rate", menu, "rate", "", 3.32f, -6f);
	}

	private static void Cleaning()
	{
		GameObject cleaning = Holder<S1_Cleaning>();
		Obj("lid", 8f, -1.5f).transform.parent = Obj("dustbin", 8f, -1.89f).transform;
		for (int i = 1; i <= 8; i++)
		{
			Obj("item" + i, i - 5f, 1f);
		}
		End(cleaning);
	}

	private static void Dig()
	{
		GameObject dig = Holder<S2_Dig>();
		Button("dig_btn", dig, "tap_dig", "", -3.51f, -6f);
		Obj("crane", -8f, -0.23f);
		for (int i = 1; i <= 7; i++)
		{
			Obj("tire" + i, i - 9f, -1f);
		}
		Obj("bucket", 0f, 1f).AddComponent<tk2dSpriteAnimator>();
		Obj("hole", 0f, -2f);
		Obj("dust", 2f, -2f);
		Particles("dustp", "stars");
		Sounds("voice");
		End(dig);
	}

	// The cement (3) and water (4) steps: a valve that fills the liquid.
	private static void Valve<T>(string liquid) where T : MonoBehaviour, new()
	{
		GameObject holder = Holder<T>();
		Sprite("Arrow", 0f, 0f, 1f);
		Button("valve", holder, "tap_valve", "", -3f, 0f);
		Particles(liquid + "p", "stars");
		Sounds("voice");
		Obj(liquid, 0f, -2f).transform.localScale = new Vector3(0.1f, 0.1f, 1f);
		End(holder);
	}

	private static void Cage()
	{
		GameObject cage = Holder<S5_Cage>();
		Sprite("Arrow", 0f, 0f, 1f);
		Button("valve", cage, "tap_valve", "", -4f, 0.5f);
		GameObject controller = Obj("controller", -6.7f, -1.84f);
		foreach (string move in new[] { "right", "left", "up", "down" })
		{
			Button(move, cage, move, move + "_up", -6.7f, -1.84f).transform.parent = controller.transform;
		}
		Sprite("cement", 0f, -2f, 0f).AddComponent<tk2dSpriteAnimator>();
		Particles("cementp", "stars");
		Sounds("voice", "voice1");
		Obj("pipe", -4f, -0.35f);
		Obj("wood", 0f, -2f);
		Obj("dialog", 0f, 8f);
		for (int i = 1; i <= 10; i++)
		{
			Obj("rod" + i, -8f, 0.75f);
		}
		Obj("new", 2f, 0f);
		Sprite("fence1", -4f, 0f, 0f);
		Sprite("fence2", 4f, 0f, 0f);
		Obj("chain", 0f, 8f);
		Obj("chain1", -4.83f, 0f);
		Obj("chain2", 4.83f, 0f);
		for (int i = 1; i <= 3; i++)
		{
			Sprite("Arrow" + i, i - 2f, 2f, 0f);
		}
		// Pillars 1 to 4 come up along x = -0.24 and lock on the left or right; pillar 5 locks above.
		float[] lock_x = { -2.5f, 2.5f, -1.5f, 1.5f, 0f };
		for (int i = 1; i <= 5; i++)
		{
			Sprite("pillar" + i, i < 5 ? -0.24f : 0f, -6f, 1f);
			Sprite("pillar" + i + "a", lock_x[i - 1], i < 5 ? -0.2f : 1f, 0f);
		}
		for (int i = 1; i <= 7; i++)
		{
			Sounds("random" + i);
		}
		End(cage);
	}

	private static void Fence()
	{
		GameObject fence = Holder<S6_Fence>();
		Obj("dialog", 0f, 8f);
		for (int i = 1; i <= 7; i++)
		{
			Obj("item" + i, -8f, 1.46f);
			Obj("fence" + i, 0f, -6f);
		}
		Obj("new", 3f, 1.5f);
		Obj("collect", 3f, -1.5f);
		End(fence);
	}

	private static void Final()
	{
		GameObject final = Holder<S7_Final>();
		Obj("tk2dCamera", 0f, 0f);
		Button("home", final, "home", "", 6.6f, 6f);
		Button("replay", final, "replay", "", 5.2f, 6f);
		Button("rate", final, "rate", "", 8.08f, 6f);
		Particles("end_stars");
		Sounds("end_task");
	}

	private static GameObject Obj(string name, float x, float y)
	{
		GameObject obj = new GameObject(name);
		obj.transform.localPosition = new Vector2(x, y);
		return obj;
	}

	// The object that carries the scene's script is named after it.
	private static GameObject Holder<T>() where T : MonoBehaviour, new()
	{
		GameObject holder = Obj(typeof(T).Name, 0f, 0f);
		holder.AddComponent<T>();
		return holder;
	}

	private static GameObject Sprite(string name, float x, float y, float alpha)
	{
		GameObject obj = Obj(name, x, y);
		obj.AddComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, alpha);
		return obj;
	}

	private static GameObject Button(string name, GameObject target, string press, string release, float x, float y)
	{
		GameObject obj = Sprite(name, x, y, 1f);
		tk2dButton button = obj.AddComponent<tk2dButton>();
		button.target = target;
		button.press = press;
		button.release = release;
		return obj;
	}

	private static void Sounds(params string[] names)
	{
		foreach (string name in names)
		{
			Obj(name, 0f, 0f).AddComponent<AudioSource>();
		}
	}

	private static void Particles(params string[] names)
	{
		foreach (string name in names)
		{
			Obj(name, 0f, 0f).AddComponent<ParticleSystem>();
		}
	}

	// The next button, off screen until the step is done, and the end stars and sound.
	private static void End(GameObject holder)
	{
		Button("next", holder, "next", "", 10f, 0f);
		Particles("end_stars");
		Sounds("end_task");
	}
}
