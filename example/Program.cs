/*
 * Registers one FontAwesome source, then for each command-line argument renders the icon of that
 * name at size 48 in one fixed colour, saves it as a PNG named after the argument and prints its
 * pixel size. A failure for one name is printed, and the loop goes on to the next name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.Graphics;
using WelbeBex.Icons;

IconSource.Register(new FontAwesome());
foreach (string name in args)
{
	try
	{
		Bitmap image = Icon.Image(name, 48, new Color(220, 20, 60));
		using (var file = File.Create(name + ".png"))
			image.Compress(Bitmap.CompressFormat.Png, 100, file);
		Console.WriteLine($"{name}.png: {image.Width}x{image.Height}");
	}
	catch (Exception e)
	{
		Console.WriteLine(e.Message);
	}
}

/// <summary>
/// FontAwesome 4.7, from Debian's package fonts-font-awesome.
/// </summary>
public class FontAwesome : IIconSource
{
	private static readonly Dictionary<string, char> codepoints = new Dictionary<string, char>
	{
		["heart"] = '\uf004',
		["star"] = '\uf005',
		["user"] = '\uf007',
		["home"] = '\uf015',
	};

	/// <inheritdoc/>
	public char CodepointForName(string name)
	{
		char code;
		// A name that is not in the table gives '\0', which the interface uses to mean this source
		// has no such icon.
		return codepoints.TryGetValue(name, out code) ? code : '\0';
	}

	/// <inheritdoc/>
	public Stream FontStream => File.OpenRead("/usr/share/fonts-font-awesome/fonts/fontawesome-webfont.ttf");
}
