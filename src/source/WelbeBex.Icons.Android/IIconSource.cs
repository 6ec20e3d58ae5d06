using System.IO;

namespace WelbeBex.Icons
{
	/// <summary>
	/// An icon font, with the names of its icons.
	/// </summary>
	public interface IIconSource
	{
		/// <summary>
		/// Gives the character of the icon with the given <paramref name="name"/>.
		/// </summary>
		/// <param name="name">The name of the icon.</param>
		/// <returns>The icon's character, or '\0' when this source has no icon of that name.</returns>
		char CodepointForName(string name);

		/// <summary>
		/// Opens the icon font's file. The caller disposes it.
		/// </summary>
		Stream FontStream { get; }
	}
}
