// The player: loads a scene and turns each typed line into touches, then runs a frame.
//   tap NAME             press and release the button on NAME
//   hold NAME SECONDS    press, run SECONDS, release
//   drag NAME TARGET     take NAME, move the pointer onto TARGET, let go
//   wait SECONDS         run
//   show NAME            print its position, scale, child count and, with a sprite, its alpha
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Play(args.Length > 0 ? int.Parse(args[0]) : 0, Console.In);
	}

	public static void Play(int scene, TextReader input)
	{
		Engine.Load(scene);
		// Start runs before the first touch, as in Unity.
		Engine.Frame();
		string line;
		while ((line = input.ReadLine()) != null)
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length < 2)
			{
				continue;
			}
			GameObject obj = GameObject.Find(word[1]);
			switch (word[0])
			{
				case "tap":
					obj.SendMessage("OnMouseDown");
					Engine.Frame();
					obj.SendMessage("OnMouseUp");
					break;
				case "hold":
					obj.SendMessage("OnMouseDown");
					Engine.Run(Seconds(word[2]));
					obj.SendMessage("OnMouseUp");
					break;
				case "drag":
					Input.mousePosition = GameObject.Find(word[2]).transform.position;
					obj.SendMessage("OnMouseDrag");
					obj.SendMessage("OnMouseUp");
					break;
				case "wait":
					Engine.Run(Seconds(word[1]));
					break;
				case "show":
					Show(obj);
					break;
			}
			Engine.Frame();
		}
	}

	private static float Seconds(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	private static void Show(GameObject obj)
	{
		Vector3 position = obj.transform.position;
		Vector3 scale = obj.transform.localScale;
		string text = string.Format(CultureInfo.InvariantCulture, "{0} at ({1:0.00}, {2:0.00}) scale ({3:0.00}, {4:0.00}) children {5}", obj.name, position.x, position.y, scale.x, scale.y, obj.transform.childCount);
		tk2dSprite sprite = obj.GetComponent<tk2dSprite>();
		if (sprite != null)
		{
			text += " alpha " + sprite.color.a.ToString("0.00", CultureInfo.InvariantCulture);
		}
		Console.WriteLine(text);
	}
}
