/*
 * xUnit tests of Icon.Image, run against the FontAwesome source and the Android stubs. Before any
 * test runs, the static constructor sets the display density to 2 and registers one FontAwesome
 * source. As a result, pixel sizes come out at twice the requested size, and Unregistered is a
 * source type with no registered instance.
 */
using System;
using System.Linq;
using Android.App;
using Android.Graphics;
using WelbeBex.Icons;
using Xunit;

public class IconTests
{
	private class Unregistered : FontAwesome
	{
	}

	static IconTests()
	{
		Application.Context.Resources.DisplayMetrics.Density = 2;
		IconSource.Register(new FontAwesome());
	}

	private static int Centre(Bitmap image) => image.GetPixel(image.Width / 2, image.Height / 2);

	[Fact]
	public void ImageDrawsTheGlyphAtSizeTimesDensityInTheColour()
	{
		var red = new Color(255, 0, 0);
		Bitmap large = Icon.Image("heart", 24, red);
		// Density 2 times Android's baseline of 160 dpi gives 320.
		Assert.Equal(320, large.Density);
		// At size 24 and density 2, neither side may be larger than 48 pixels.
		Assert.InRange(large.Width, 1, 48);
		Assert.InRange(large.Height, 1, 48);
		Assert.Equal(red.ToArgb(), Centre(large));

		var blue = new Color(0, 0, 255);
		Bitmap small = Icon.Image("heart", 12, blue);
		Assert.True(small.Width < large.Width);
		Assert.Equal(blue.ToArgb(), Centre(small));

		Bitmap user = Icon.Image("user", 24, red);
		// Non-zero pixels on the bottom row and on the left column show that the glyph reaches
		// those edges and is not surrounded by an empty margin.
		Assert.Contains(Enumerable.Range(0, user.Width), x => user.GetPixel(x, user.Height - 1) != 0);
		Assert.Contains(Enumerable.Range(0, user.Height), y => user.GetPixel(0, y) != 0);
	}

	[Fact]
	public void ImageOfSourceTypeSearchesOnlySourcesOfThatType()
	{
		Assert.True(Icon.Image<FontAwesome>("star", 24, new Color(0, 0, 0)).Width > 0);
		Assert.Throws<Exception>(() => Icon.Image<Unregistered>("star", 24, new Color(0, 0, 0)));
	}

	[Fact]
	public void ImageOfAnUnknownNameThrows()
	{
		var error = Assert.Throws<Exception>(() => Icon.Image("nope", 24, new Color(0, 0, 0)));
		Assert.Equal("No icon named 'nope' could be found.", error.Message);
	}
}
