using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.App;
using System.IO;

namespace WelbeBex.Icons
{
	/// <summary>
	/// Class to produce <see cref="Bitmap"/>-backed glyphs on Android.
	/// </summary>
	public static class Icon
	{
		private static readonly Dictionary<IIconSource, Paint> paintCache = new Dictionary<IIconSource, Paint>();
		private static readonly Lazy<float> scale = new Lazy<float>(GetScale);

		/// <summary>
		/// Create a <see cref="Bitmap"/> containing a single character glyph of the specified <paramref name="size"/> and <paramref name="colour"/>.
		/// </summary>
		/// <param name="name">The name of the icon to return from any registered icon source.</param>
		/// <param name="size">The size in density-independent pixels of width and height of the returned <see cref="Bitmap"/>.</param>
		/// <param name="colour">The colour of the icon.</param>
		/// <returns>A <see cref="Bitmap"/> containing a single character glyph of the specified <paramref name="size"/>.</returns>
		/// <exception cref="Exception">The create <paramref name="name"/> could not be found in an icon source.</exception>
		public static Bitmap Image(string name, int size, Color colour)
		{
			return Image(null, name, size, colour);
		}

		/// <summary>
		/// Create a <see cref="Bitmap"/> containing a single character glyph of the specified <paramref name="size"/> and <paramref name="colour"/>.
		/// </summary>
		/// <typeparam name="TSource">The type of icon source to return the icon from. This must implement <see cref="IIconSource"/>.</typeparam>
		/// <param name="name">The name of the icon to return inside the source of type <typeparamref name="TSource"/>.</param>
		/// <param name="size">The size in density-independent pixels of width and height of the returned <see cref="Bitmap"/>.</param>
		/// <param name="colour">The colour of the icon.</param>
		/// <returns>A <see cref="Bitmap"/> containing a single character glyph of the specified <paramref name="size"/>.</returns>
		/// <exception cref="Exception">The create <paramref name="name"/> could not be found in an icon source.</exception>
		public static Bitmap Image<TSource>(string name, int size, Color colour)
			where TSource : IIconSource
		{
			return Image(typeof(TSource), name, size, colour);
		}

		private static Bitmap Image(Type sourceType, string name, int size, Color colour)
		{
			foreach (var source in IconSource.Sources)
			{
				// Type match is exact; subclasses of TSource are skipped.
				if (sourceType == null || sourceType == source.GetType())
				{
					char code = source.CodepointForName(name);
					// '\0' means this source lacks the name; sources are tried in registration
					// order.
					if (code != '\0')
						return ImageNative(source, code, size, colour);
				}
			}
			throw new Exception("No icon named '" + name + "' could be found.");
		}

		private static Bitmap ImageNative(IIconSource source, char codepoint, int size, Color colour)
		{
			// Size is in dp: 24 at density 2.0 gives 48 px.
			float widthHeight = size * scale.Value;
			string codepointString = codepoint.ToString();
			Rect bounds = new Rect();
			// Drawing stays under the lock because the shared Paint's size and colour change on
			// every call.
			lock (paintCache)
			{
				var paint = GetPaint(source, widthHeight, colour);
				paint.GetTextBounds(codepointString, 0, 1, bounds);
				// The bitmap is cropped to the glyph's ink bounds, so its sides may differ from
				// widthHeight.
				Bitmap image = Bitmap.CreateBitmap(bounds.Width(), bounds.Height(), Bitmap.Config.Argb8888);
				// 160 is Android's baseline density; at 2.0 this gives 320, so the bitmap is drawn
				// unscaled.
				image.Density = (int)(160.0f * scale.Value);
				Canvas canvas = new Canvas(image);
				// Offsetting by -Left and -Top moves the ink bounds to the bitmap origin.
				canvas.DrawText(codepointString, -bounds.Left, -bounds.Top, paint);
				return image;
			}
		}

		private static Paint GetPaint(IIconSource source, float size, Color colour)
		{
			// Locks are reentrant, so the nested lock from ImageNative is allowed.
			lock (paintCache)
			{
				Paint paint;
				if (paintCache.TryGetValue(source, out paint))
				{
					paint.TextSize = size;
					paint.Color = colour;
					return paint;
				}
				// The font is written once per source type; an existing file is reused as is.
				string cachePath = System.IO.Path.Combine(Application.Context.CacheDir.CanonicalPath, source.GetType().FullName + ".typeface");
				if (!File.Exists(cachePath))
				{
					using (var file = File.OpenWrite(cachePath))
					using (var resource = source.FontStream)
						resource.CopyTo(file);
				}
				paint = new Paint(PaintFlags.AntiAlias);
				paint.SetTypeface(Typeface.CreateFromFile(cachePath));
				paint.SetStyle(Paint.Style.Fill);
				paint.TextSize = size;
				paint.TextAlign = Paint.Align.Left;
				paint.Color = colour;
				paintCache[source] = paint;
				return paint;
			}
		}

		private static float GetScale()
		{
			return Application.Context.Resources.DisplayMetrics.Density;
		}
	}
}
