namespace Backgammon.Exceptions
{
	/// <summary>
	/// An exception thrown when a move is invalid.
	/// </summary>
	public class InvalidMoveException : BackgammonException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="InvalidMoveException"/> class.
		/// </summary>
		public InvalidMoveException()
			: base("The move is invalid.")
		{
		}
	}
}
