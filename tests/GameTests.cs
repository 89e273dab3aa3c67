/*
 * Plays whole scenes through Program.Play with scripted input and checks what was printed: sounds,
 * particles, ad and store lines, show lines, and the "scene N" line that Engine.Load prints after
 * building a scene. Each helper and the two shared strings build repeated command runs. The waits
 * are counted in fixed 1/60 s frames, so "wait 5" runs Math.Round(5 / (1/60)) = 300 frames. Since
 * the output ends with "scene N\n", the new scene's first frame printed nothing.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// The engine's state is static, so every test stays in this one class and they run one at a time.
public class GameTests
{
	// Loads the scene, types the lines as the player would, and returns what was printed.
	private static string Play(int scene, string lines)
	{
		// Restored in finally, so a scene that throws (for example after a Find returns null) does
		// not leave Console writing into this test's buffer for the tests that follow.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			// Reading stops when the StringReader returns null after the last line.
			Program.Play(scene, new StringReader(lines));
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	private static string Each(int count, Func<int, string> line)
	{
		// Numbers from 1, so Each(3, f) is f(1) + f(2) + f(3), matching names such as item1.
		return string.Concat(Enumerable.Range(1, count).Select(line));
	}

	/// <summary>
	/// With rod1 taken, "new" has 1 child, so s5_drag sends in rod2; after rod10 the count is 10
	/// and no further rod is asked for.
	/// </summary>
	private static readonly string rods = "tap valve\nwait 4.5\n" + Each(10, i => "wait 0.6\ndrag rod" + i + " new\n") + "wait 3.5\n";

	private static readonly string pillars_2_to_4 = "wait 3.5\nhold right 1.5\nwait 3.5\nhold left 0.8\nwait 3.5\nhold right 1\nwait 3.5\n";

	[Fact]
	public void Menu_ButtonsSlideIn_RateAndPlay()
	{
		string output = Play(0, "wait 5\nshow play\ntap rate\ntap play\n");
		Assert.Contains("sound bg_sound", output);
		// The button is built at y = -6; the x of 1.91 is unchanged.
		Assert.Contains("play at (1.91, -1.68)", output);
		Assert.Contains("store rate us", output);
		Assert.EndsWith("scene 1\n", output);
	}

	[Fact]
	public void Cleaning_EightItemsInTheBin_BringNext()
	{
		string output = Play(1, "wait 1.5\n" + Each(8, i => "drag item" + i + " dustbin\n") + "wait 2\ntap next\n");
		Assert.Contains("particles end_stars\nsound end_task\nad AdMob interstitial\n", output);
		Assert.EndsWith("scene 2\nad AdMob interstitial loaded\n", output);
	}

	[Fact]
	public void Dig_FourTaps_GrowTheHoleAndEndTheDig()
	{
		string output = Play(2, "wait 2.6\n" + Each(4, i => "tap dig_btn\nwait 2\n") + "wait 3.5\nshow hole\nshow dig_btn\ntap next\n");
		Assert.Contains("done\nsound voice\n", output);
		// The hole starts at scale 1; one accepted tap gives 1.20 (see the test below), and four
		// give 1 + 4 × 0.2 = 1.80.
		Assert.Contains("hole at (0.00, -2.00) scale (1.80, 1.80)", output);
		Assert.Contains("alpha 0.00", output);
		Assert.Contains("particles end_stars\nsound end_task\n", output);
		Assert.EndsWith("scene 3\n", output);
	}

	[Fact]
	public void Cement_ValveFillsTheCement()
	{
		string output = Play(3, "tap valve\nwait 7\nshow cement\ntap next\n");
		Assert.Contains("particles cementp\nsound voice\nparticles stars\nparticles end_stars\nsound end_task\n", output);
		Assert.Contains("cement at (0.00, -2.00) scale (1.00, 1.00)", output);
		Assert.EndsWith("scene 4\n", output);
	}

	[Fact]
	public void Water_ValveFillsTheWater_ThenTheAd()
	{
		string output = Play(4, "tap valve\nwait 8\nshow water\ntap next\n");
		Assert.Contains("particles waterp\nsound voice\nparticles stars\nparticles end_stars\nsound end_task\nad Unity ad\n", output);
		Assert.Contains("water at (0.00, -2.00) scale (1.00, 1.00)", output);
		Assert.EndsWith("scene 5\n", output);
	}

	[Fact]
	public void Cage_RodsThenFivePillars()
	{
		string output = Play(5, rods + "show new\nhold left 1.5\n" + pillars_2_to_4 + "hold up 1.5\nwait 3\ntap next\n");
		Assert.Contains("new at (2.00, 0.00) scale (1.00, 1.00) children 10", output);
		Assert.Matches("2\n(.|\n)*3\n(.|\n)*4\n(.|\n)*5\n", output);
		Assert.Equal(5, output.Split('\n').Count(l => l.StartsWith("sound random")));
		Assert.Contains("finally_done\nparticles end_stars\nsound end_task\nsound voice1\n", output);
		Assert.EndsWith("scene 6\n", output);
	}

	[Fact]
	public void Fence_SevenItemsThenSevenFences()
	{
		string output = Play(6, "wait 1.6\n" + Each(7, i => "drag item" + i + " new\nwait 0.6\n") + "wait 2\n" + Each(7, i => "drag fence" + i + " collect\nwait 0.6\n") + "wait 1\ntap next\n");
		Assert.Contains("sd1\n", output);
		Assert.Contains("particles end_stars\nsound end_task\nsd2\n", output);
		Assert.EndsWith("scene 7\n", output);
	}

	[Fact]
	public void Final_ButtonsComeIn_HomeLoadsTheMenu()
	{
		string output = Play(7, "wait 6\nshow home\ntap home\n");
		Assert.Contains("particles end_stars\nsound end_task\nad Chartboost\n", output);
		Assert.Contains("home at (6.60, 0.84) scale (1.08, 0.96)", output);
		Assert.EndsWith("scene 0\nsound bg_sound\n", output);
	}

	[Fact]
	public void Dig_TapWhileADigRuns_IsIgnored()
	{
		string output = Play(2, "wait 2.6\ntap dig_btn\ntap dig_btn\nwait 2\nshow hole\n");
		// The second tap comes while the first dig runs, so only one step of 0.2 shows and dustp
		// plays once.
		Assert.Contains("hole at (0.00, -2.00) scale (1.20, 1.20)", output);
		Assert.Single(output.Split('\n'), l => l == "particles dustp");
	}

	[Fact]
	public void Cleaning_ItemLetGoAwayFromTheBin_StaysOutAndDraggable()
	{
		// item1 is dropped on item2 at (-3, 1). Its distance from the dustbin is at least 1, so
		// take fails and item1 stays there with its drag script.
		string output = Play(1, "wait 1.5\ndrag item1 item2\n" + Each(7, i => "drag item" + (i + 1) + " dustbin\n") + "wait 2\nshow item1\nshow dustbin\n");
		Assert.Contains("item1 at (-3.00, 1.00)", output);
		// 8 children: the 7 items plus the lid, which Scenes made a child of the dustbin.
		Assert.Contains("dustbin at (3.50, -1.89) scale (1.00, 1.00) children 8", output);
		Assert.DoesNotContain("end_stars", output);
		// Same misdrop, then all eight into the bin. item1 can still be taken, so the step ends.
		output = Play(1, "wait 1.5\ndrag item1 item2\n" + Each(8, i => "drag item" + i + " dustbin\n") + "wait 2\n");
		Assert.Contains("particles end_stars", output);
	}

	[Fact]
	public void Cage_PillarLocksOnlyWithinHalfAUnit_AndPillar5MovesOnlyUpAndDown()
	{
		// Pillar 1 stops 0.62 short of pillar1a, then goes on to within 0.5.
		string output = Play(5, rods + "hold left 1.1\nshow pillar1a\nhold left 0.2\nshow pillar1a\n" + pillars_2_to_4 + "hold right 1\nhold left 1\nshow pillar5\n");
		Assert.Contains("pillar1a at (-2.50, -0.20) scale (1.00, 1.00) children 0 alpha 0.00\nsound random", output);
		Assert.Contains("pillar1a at (-2.50, -0.20) scale (1.00, 1.00) children 0 alpha 1.00", output);
		// x stays at 0 after a right hold and then a left hold.
		Assert.Contains("pillar5 at (0.00, -1.11)", output);
		Assert.DoesNotContain("finally_done", output);
	}

	[Fact]
	public void Final_ReplayLoadsCleaning_RateOpensTheStore()
	{
		// Replay gives build index 1, the cleaning step, not the menu.
		string output = Play(7, "wait 6\ntap rate\ntap replay\n");
		Assert.Contains("store rate us", output);
		Assert.EndsWith("scene 1\n", output);
	}
}
