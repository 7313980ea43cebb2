namespace Backgammon.Exceptions
{
	/// <summary>
	/// An exception thrown when trying to offer the Doubling Cube when the player does not control it.
	/// </summary>
	public class PlayerDoesNotControlDoublingCubeException : BackgammonException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PlayerDoesNotControlDoublingCubeException"/> class.
		/// </summary>
		public PlayerDoesNotControlDoublingCubeException()
			: base("The player does not currently control the doubling cube.")
		{
		}
	}
}
