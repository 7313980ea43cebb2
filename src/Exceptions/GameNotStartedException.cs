namespace Backgammon.Exceptions
{
	/// <summary>
	/// An exception thrown when the game has not yet started.
	/// </summary>
	public class GameNotStartedException : BackgammonException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GameNotStartedException"/> class.
		/// </summary>
		public GameNotStartedException()
			: base("The game has not yet started.")
		{
		}
	}
}
