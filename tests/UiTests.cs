/*
 * Checks two layout components on objects built in code: arrangegrid stacks rows by sibling index,
 * and textSizeadjust gives a group of fifteen best-fit texts one shared size.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiTests : SceneTest
{
	[Fact]
	public void GridRowsStackBySiblingIndex ()
	{
		var grid = new GameObject ("grid").transform;
		var rows = new RectTransform [3];
		for (int i = 0; i < 3; i++) {
			var row = new GameObject ("row" + i);
			rows [i] = row.AddComponent<RectTransform> ();
			rows [i].parent = grid;
			rows [i].anchoredPosition = new Vector2 (12, 0);
			row.AddComponent<arrangegrid> ();
		}

		Engine.Frame (0.02f);

		// The y position is -31 minus 60 per sibling index: 0 gives -31, 1 gives -91 and 2 gives
		// -151, while x keeps its 12.
		Assert.Equal (new[] { -31f, -91f, -151f }, rows.Select (r => r.anchoredPosition.y));
		Assert.All (rows, r => Assert.Equal (12, r.anchoredPosition.x));
	}

	/// <summary>
	/// Texts of seven characters in boxes 100, 120, 140 ... wide; the second is named "obj".
	/// </summary>
	static Text[] TextGroup (int members)
	{
		var texts = new Text [members];
		for (int i = 0; i < members; i++) {
			var o = new GameObject (i == 1 ? "obj" : "text" + i);
			o.AddComponent<RectTransform> ().sizeDelta = new Vector2 (100 + 20 * i, 30);
			texts [i] = o.AddComponent<Text> ();
			texts [i].text = "Mission";
			texts [i].resizeTextForBestFit = true;
			o.AddComponent<textSizeadjust> ();
		}
		return texts;
	}

	[Fact]
	public void FifteenTextsTakeTheSmallestBestFitSize ()
	{
		TextGroup (15);
		Engine.Frame (0.02f);
		// The first group and the unload check that the static counters start over, since the
		// count is 15 and not 30.
		Engine.UnloadScene ();
		var texts = TextGroup (15);

		Engine.Frame (0.02f);
		Assert.Equal (15, textSizeadjust.count);
		Assert.Equal (28, textSizeadjust.leastSize);
		// After one frame leastSize is already 28, but texts[0] still shows 14, so applying the
		// size takes a second frame.
		Assert.Equal (14, texts [0].fontSize);

		Engine.Frame (0.02f);
		foreach (var text in texts.Where (t => t.name != "obj")) {
			Assert.False (text.resizeTextForBestFit);
			Assert.Equal (new[] { 28, 28, 28 }, new[] { text.fontSize, text.resizeTextMinSize, text.resizeTextMaxSize });
		}
		// "obj" alone keeps best fit, with a minimum of 10 and a maximum of the shared 28.
		Assert.True (texts [1].resizeTextForBestFit);
		Assert.Equal (new[] { 28, 10, 28 }, new[] { texts [1].fontSize, texts [1].resizeTextMinSize, texts [1].resizeTextMaxSize });
	}

	[Fact]
	public void FewerThanFifteenTextsKeepTheirSizes ()
	{
		var texts = TextGroup (14);

		// With fourteen texts, several frames change nothing: best fit, size 14 and maximum 40 all
		// stay.
		Engine.Play (0.1f);

		Assert.All (texts, t => Assert.True (t.resizeTextForBestFit && t.fontSize == 14 && t.resizeTextMaxSize == 40));
	}
}
