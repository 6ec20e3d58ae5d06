using System.Collections.Generic;

namespace WelbeBex.Icons
{
	/// <summary>
	/// Class used to store registered Icon Sources.
	/// </summary>
	public static class IconSource
	{
		internal static List<IIconSource> Sources { get; } = new List<IIconSource>();

		/// <summary>
		/// Registers a previously unregistered Icon Source.
		/// </summary>
		/// <param name="source">The source to register.</param>
		public static void Register(IIconSource source)
		{
			// Duplicates are not checked; order here is the lookup order.
			Sources.Add(source);
		}
	}
}
