// Stand-in for Android's Mono.Android assembly: only the members that WelbeBex.Icons, its example and its tests call.
// The drawing is handed on to SkiaSharp, as Android's own renderer is Skia.
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
	public enum PaintFlags { AntiAlias = 1 }

	public struct Color
	{
		private readonly int argb;

		public Color(int r, int g, int b, int a = 255)
		{
			argb = a << 24 | r << 16 | g << 8 | b;
		}

		public int ToArgb() => argb;
	}

	public class Rect
	{
		public int Left, Top, Right, Bottom;

		public int Width() => Right - Left;

		public int Height() => Bottom - Top;
	}

	public class Typeface
	{
		internal SKTypeface Face;

		public static Typeface CreateFromFile(string path) => new Typeface { Face = SKTypeface.FromFile(path) };
	}

	public class Bitmap
	{
		internal readonly SKBitmap Pixels;

		private Bitmap(SKBitmap pixels)
		{
			Pixels = pixels;
		}

		public enum Config { Argb8888 }

		public enum CompressFormat { Png }

		public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(new SKBitmap(width, height, SKColorType.Bgra8888, SKAlphaType.Premul));

		public int Density { get; set; }

		public int Width => Pixels.Width;

		public int Height => Pixels.Height;

		public int GetPixel(int x, int y) => (int)(uint)Pixels.GetPixel(x, y);

		public bool Compress(CompressFormat format, int quality, Stream stream) => Pixels.Encode(stream, SKEncodedImageFormat.Png, quality);
	}

	public class Paint
	{
		internal readonly SKFont Font = new SKFont();
		internal readonly SKPaint Fill = new SKPaint();

		public Paint(PaintFlags flags)
		{
			Fill.IsAntialias = flags.HasFlag(PaintFlags.AntiAlias);
			Font.Edging = Fill.IsAntialias ? SKFontEdging.Antialias : SKFontEdging.Alias;
		}

		public enum Align { Left }

		public enum Style { Fill }

		public float TextSize { get => Font.Size; set => Font.Size = value; }

		public Color Color { set => Fill.Color = (uint)value.ToArgb(); }

		public Align TextAlign { get; set; }

		public void SetTypeface(Typeface typeface) => Font.Typeface = typeface.Face;

		public void SetStyle(Style style) => Fill.Style = (SKPaintStyle)style;

		public void GetTextBounds(string text, int start, int end, Rect bounds)
		{
			Font.MeasureText(text.Substring(start, end - start), out SKRect measured);
			SKRectI rounded = SKRectI.Ceiling(measured, true);
			(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom) = (rounded.Left, rounded.Top, rounded.Right, rounded.Bottom);
		}
	}

	public class Canvas
	{
		private readonly Bitmap bitmap;

		public Canvas(Bitmap bitmap)
		{
			this.bitmap = bitmap;
		}

		public void DrawText(string text, float x, float y, Paint paint)
		{
			using (var canvas = new SKCanvas(bitmap.Pixels))
				canvas.DrawText(text, x, y, (SKTextAlign)paint.TextAlign, paint.Font, paint.Fill);
		}
	}
}

namespace Android.App
{
	public class Application
	{
		public static Application Context { get; } = new Application();

		/// <summary>
		/// Each run gets a new temporary directory here, whereas on Android the cache directory is
		/// a fixed directory belonging to the app.
		/// </summary>
		public Java.IO.File CacheDir { get; } = new Java.IO.File(Directory.CreateTempSubdirectory().FullName);

		public Resources Resources { get; } = new Resources();
	}

	public class Resources
	{
		public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();
	}

	public class DisplayMetrics
	{
		/// <summary>
		/// Density starts at 1 in this stub and can be set, whereas Android fills it in from the
		/// device's screen.
		/// </summary>
		public float Density = 1;
	}
}

namespace Java.IO
{
	public class File
	{
		public File(string path)
		{
			// Path.GetFullPath does not resolve symbolic links, unlike Java's getCanonicalPath, so
			// the result can differ where links are involved.
			CanonicalPath = System.IO.Path.GetFullPath(path);
		}

		public string CanonicalPath { get; }
	}
}
