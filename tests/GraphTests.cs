/*
 * Builds a receipt and player data on a first launch, restarts, presses Calculate and checks the
 * graph. The checks cover the curve's line ends, the axis and limit lines, the level points, the
 * detailed info box and navigation. The expected curves are traced by hand from grams of ethanol
 * per hour. AssertCurve checks them at 100 per hour across, with the maximum at 458 up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The Graph screen, reached from the Bar by Calculate. A beer (0.5 l, 5 %: 20 g of ethanol) at
/// 20:00 and a wine at 21:00 (0.2 l, 12 %: 19.2 g; or 24 g in a 0.25 l glass).
/// </summary>
public class GraphTests : AppTest
{
	/// <summary>
	/// Man of 80 kg: 8 g eliminated an hour, 56 g a per mille.
	/// </summary>
	private static readonly float[] ManValues = { 0f, 20f / 56f, 31.2f / 56f, 23.2f / 56f, 15.2f / 56f, 7.2f / 56f, 0f };

	/// <summary>
	/// Woman of 60 kg with the bigger wine: 5.1 g eliminated an hour, 36 g a per mille.
	/// </summary>
	private static readonly float[] WomanValues = { 0f, 20f / 36f, 38.9f / 36f, 33.8f / 36f, 28.7f / 36f, 23.6f / 36f, 18.5f / 36f, 13.4f / 36f, 8.3f / 36f, 3.2f / 36f, 0f };

	private ACGraphScene OpenGraph(ACPlayer.SexType sex, float weight, Action<ACAppData> receipt)
	{
		StartApp();
		ACAppData data = ACApplication.AppData;
		data.ApplicationData.IsPlayerSettingsCompleted = true;
		data.Player.Sex = sex;
		data.Player.WeightKg = weight;
		// The receipt callback runs on the first launch's data, so the quit in RestartApp saves
		// it.
		receipt(data);
		RestartApp();
		Frames(150);
		Press(Scene<ACBarScene>().calculateBt);
		return Scene<ACGraphScene>();
	}

	private ACGraphScene OpenManGraph()
	{
		// Sections are indexed by hour, so this is a beer at 20:00 and a wine at 21:00. Traced for
		// ManValues: 20 g gives 20/56; at 21:00, 20 − 8 + 19.2 = 31.2; then 8 g less each hour
		// gives 23.2, 15.2 and 7.2, and 0 once 7.2 − 8 falls below zero.
		return OpenGraph(ACPlayer.SexType.Male, 80f, data => {
			data.Receipt.GetSections()[20].AddDrink(1);
			data.Receipt.GetSections()[21].AddDrink(2);
		});
	}

	private static T[] InContent<T>(ACGraphScene scene) { return scene.GraphScrollContent.GetComponentsInChildren<T>(); }

	private static void AssertCurve(ACGraphScene scene, float[] expected)
	{
		List<ACGraphLineEnd> ends = new List<ACGraphLineEnd>(InContent<ACGraphLineEnd>(scene));
		ends.Sort((a, b) => a.transform.localPosition.x.CompareTo(b.transform.localPosition.x));
		float max = 0f;
		foreach (float value in expected) max = Math.Max(max, value);
		// The first value sits at x 0 and has no line end, so there is one end fewer than values;
		// end i−1 is at x i × 100.
		Assert.Equal(expected.Length - 1, ends.Count);
		for (int i = 1; i < expected.Length; i++)
		{
			Assert.Equal(i * 100f, ends[i - 1].transform.localPosition.x, 3);
			// The maximum maps to 458. For the man, 31.2/56 at index 2 is drawn at 458, and 20/56
			// at index 1 at 20/31.2 × 458 ≈ 293.6.
			Assert.Equal(expected[i] / max * 458f, ends[i - 1].transform.localPosition.y, 1);
		}
	}

	[Theory]
	[InlineData("")]
	[InlineData("de-DE")]
	public void ManCurveFromTwoHoursRunsPastMidnight(string culture)
	{
		// Runs under the machine's culture and under de-DE, and the time labels must come out the
		// same in both.
		UseCulture(culture);
		ACGraphScene scene = OpenManGraph();

		AssertCurve(scene, ManValues);
		Assert.True(scene.GraphScrollContent.ValuesAxis.Value1DottedLine.gameObject.activeSelf);
		Assert.Equal(6, InContent<ACGraphLine>(scene).Length);
		List<string> times = new List<ACTimePoint>(InContent<ACTimePoint>(scene)).ConvertAll(t => t.ccText.Text);
		// Six lines join seven values, and the labels start at 21:00 and run past midnight.
		Assert.Equal(new List<string> { "21:00", "22:00", "23:00", "00:00", "01:00", "02:00" }, times);
		GameObject midnight = Array.Find(InContent<ACDottedLine>(scene), line => line.transform.parent == scene.GraphScrollContent.transform).gameObject;
		// With 20:00 at x 0 and 100 per hour, midnight is 4 hours on, at x 400. It is found as the
		// dotted line that is a direct child of the content.
		Assert.Equal(new Vector3(400f, 0f, -1f), midnight.transform.localPosition);
	}

	[Fact]
	public void UnitsAreCountedFromTheClockHourOfTheFirstDrink()
	{
		StartApp();
		List<ACDrink> beer = new List<ACDrink> { ACApplication.AppData.Drinks.GetDrink(1) };
		ACBACCalculator calculator = new ACBACCalculator(60, ACSex.Male, 80);
		calculator.AddDrinks(new DateTime(1, 1, 1, 22, 45, 0), beer);
		// The drinks are added out of order, and the first unit is the clock hour of the earliest
		// one, 21:50, so 21.
		calculator.AddDrinks(new DateTime(1, 1, 1, 21, 50, 0), beer);

		calculator.Compute();

		Assert.Equal(21, calculator.StartingUnit);
		// Unit 1 holds the 21:50 beer, 20/56. Unit 2 adds the 22:45 beer after 8 g are eliminated:
		// 20 − 8 + 20 = 32.
		Assert.Equal(20f / 56f, calculator.PermilleValues[1], 4);
		Assert.Equal(32f / 56f, calculator.PermilleValues[2], 4);
	}

	[Fact]
	public void ZeroLevelTimeIsTheClockHourAlsoForUnitsShorterThanAnHour()
	{
		ACGraphScene scene = OpenManGraph();

		scene.GraphScrollContent.DisplayGraph(new List<float> { 0f, 0.5f, 0.3f, 0f }, 20, 63);

		Assert.Equal("Retour à 0‰ dans 1 h, à 22:00.", scene.GraphScrollContent.DetailedInfo.InfoText.GetComponent<CCText>().Text);
	}

	[Fact]
	public void WomanCurveUsesTheEditedGlass()
	{
		ACGraphScene scene = OpenGraph(ACPlayer.SexType.Female, 60f, data => {
			data.Receipt.GetSections()[20].AddDrink(1);
			data.Receipt.GetSections()[21].AddDrink(2);
			// A 0.25 l glass at 12 % gives 24 g, the amount used in WomanValues.
			data.Drinks.GetDrink(2).GlassSize.ValueAct = 0.25f;
		});

		AssertCurve(scene, WomanValues);
		// The maximum, 38.9/36 ≈ 1.08, shows as 1.1‰, with half that figure in mg/l. The zero
		// comes ten hours after 20:00, at 6:00.
		Assert.Equal("1.1‰ = 0.55 mg/l", scene.GraphScrollContent.DetailedInfo.TimeText.Text);
		Assert.Equal("Retour à 0‰ dans 10 h, à 6:00.", scene.GraphScrollContent.DetailedInfo.InfoText.GetComponent<CCText>().Text);
	}

	[Fact]
	public void AxisLevelPointsAndTheLimitLinesUnderTheMaximumAreDrawn()
	{
		ACGraphScene scene = OpenManGraph();
		ACValuesAxis axis = scene.GraphScrollContent.ValuesAxis;

		// Each axis level is shown beside its mg/l value, which is half the per mille figure.
		Assert.Equal("0.6‰\n0.3 mg/l", axis.Value4.Text);
		Assert.Equal("0.3‰\n0.15 mg/l", axis.Value2.Text);
		List<ACGraphPoint> points = new List<ACGraphPoint>(InContent<ACGraphPoint>(scene));
		points.Sort((a, b) => a.Level.CompareTo(b.Level));
		Assert.Equal(new[] { 2, 3 }, points.ConvertAll(p => p.Level).ToArray());
		Assert.Equal(new Color(1f / 255f, 121f / 255f, 67f / 255f), points[0].ColorRenderer.material.color);
		Assert.Equal("20:34", points[0].TimeCaption);
		// The level 3 point sits at 0.5‰ on the curve's scale: 0.5 / (31.2/56) × 458 ≈ 411.
		Assert.Equal(0.5f / ManValues[2] * 458f, points[1].transform.localPosition.y, 1);

		Transform area = scene.GraphScrollContent.transform.parent;
		List<string> limitLines = new List<string>();
		foreach (ACDottedLine line in area.GetComponentsInChildren<ACDottedLine>())
		{
			// Only dotted lines hung directly on the graph area count as limit lines. Each is
			// named by its first child, since index 0 is the line's own transform.
			if (line.transform.parent == area) limitLines.Add(line.transform.GetComponentsInChildren<Transform>()[1].name);
		}
		Assert.Equal(new List<string> { "greenDot(Clone)", "whiteDot(Clone)" }, limitLines);
		Assert.True(axis.Value0DottedLine.gameObject.activeSelf);
		Assert.True(axis.Value1DottedLine.gameObject.activeSelf);
		// Value1's line, at 0.5‰, lies under the maximum of about 0.56‰ and is shown, while
		// Value2's line is hidden.
		Assert.False(axis.Value2DottedLine.gameObject.activeSelf);
		Assert.Equal("0.5‰\n0.25 mg/l", axis.Value1DottedLine.Text);
	}

	[Fact]
	public void DetailedInfoShowsNotMeasurableWhenTheMaximumRoundsToZero()
	{
		ACGraphScene scene = OpenGraph(ACPlayer.SexType.Male, 80f, data => {
			// 0.01 l at 20 % is 2 ml, which is 1.6 g at the beer's rate of 20 g per 25 ml. 1.6/56
			// ≈ 0.03‰ rounds to 0.0 and shows as not measurable.
			data.Drinks.GetDrink(4).GlassSize.ValueAct = 0.01f;
			data.Drinks.GetDrink(4).AlcoholVolume.ValueAct = 20f;
			data.Receipt.GetSections()[10].AddDrink(4);
		});

		Assert.Equal("0.0‰ = 0 mg/l", scene.GraphScrollContent.DetailedInfo.TimeText.Text);
		Assert.Equal("Non mesurable.", scene.GraphScrollContent.DetailedInfo.InfoText.GetComponent<CCText>().Text);
	}

	[Fact]
	public void DetailedInfoCountsDaysWhenZeroIsMoreThanADayAway()
	{
		ACGraphScene scene = OpenGraph(ACPlayer.SexType.Male, 80f, data => {
			data.Drinks.GetDrink(4).GlassSize.ValueAct = 0.2f;
			data.Drinks.GetDrink(4).AlcoholVolume.ValueAct = 80f;
			// Two 0.2 l glasses at 80 % are 2 × 128 = 256 g at 10:00, which takes 32 hours to fall
			// at 8 g an hour. The text counts 33 h as 1 jours 9 h, and 10:00 plus 33 h is 19:00.
			for (int i = 0; i < 2; i++) data.Receipt.GetSections()[10].AddDrink(4);
		});

		Assert.Equal("Retour à 0‰ dans 1 jours 9 h, à 19:00.", scene.GraphScrollContent.DetailedInfo.InfoText.GetComponent<CCText>().Text);
	}

	[Fact]
	public void TappingAPointScrollsToItAndShowsItsLevelThenDraggingTheBoxClosesAndOpensIt()
	{
		ACGraphScene scene = OpenManGraph();
		ACDetailedInfo info = scene.GraphScrollContent.DetailedInfo;
		ACGraphPoint point = Array.Find(InContent<ACGraphPoint>(scene), p => p.Level == 3);
		float pointX = point.transform.localPosition.x;

		Tap(ScreenPos(point));
		Frames(120);

		// The tapped point ends 120 from the content's visible left, so the content x is minus the
		// point's x plus 120.
		Assert.Equal(-(pointX - 120f), scene.GraphScrollContent.transform.localPosition.x, 3);
		Assert.Equal(350f, info.transform.localPosition.x);
		Assert.Equal("Éméché : réactions lentes, ne conduisez pas.", info.InfoText.GetComponent<CCText>().Text);
		Assert.Equal(point.TimeCaption, info.TimeText.Text);
		// The selected point is drawn at twice its size while the box shows its level.
		Assert.Equal(new Vector3(2f, 2f, 2f), point.PointContent.transform.localScale);

		// Dragging the box 200 to the right closes it at x 930. The point returns to normal size,
		// and the time text falls back to the maximum, about 0.56‰, shown as 0.6‰.
		Drag(Line(new Vector2(450f, 160f), new Vector2(650f, 160f), 5).ToArray());
		Frames(120);
		Assert.Equal(930f, info.transform.localPosition.x);
		Assert.Equal(new Vector3(1f, 1f, 1f), point.PointContent.transform.localScale);
		Assert.Equal("0.6‰ = 0.3 mg/l", info.TimeText.Text);

		// Dragging the closed box leftward opens it again at 350.
		Drag(Line(new Vector2(960f, 160f), new Vector2(760f, 160f), 5).ToArray());
		Frames(60);
		Assert.Equal(350f, info.transform.localPosition.x);
	}

	[Fact]
	public void BackReturnsToBarAndTheLogoOpensInfoWhoseCloseReturnsToTheGraph()
	{
		ACGraphScene scene = OpenManGraph();

		Press(scene.logoBt);
		Press(Scene<ACInfoScene>().CloseButton);
		ACGraphScene graph = Scene<ACGraphScene>();
		Assert.NotNull(graph);
		// Info's close builds a new Graph scene rather than returning to the old one.
		Assert.NotSame(scene, graph);

		Press(graph.backBt);
		Assert.NotNull(Scene<ACBarScene>());
	}
}
