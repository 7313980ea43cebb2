namespace Backgammon.Exceptions
{
	/// <summary>
	/// An exception thrown when the game has already started.
	/// </summary>
	public class GameAlreadyStartedException : BackgammonException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GameAlreadyStartedException"/> class.
		/// </summary>
		public GameAlreadyStartedException()
			: base("The game has already started.")
		{
		}
	}
}
