namespace Backgammon.Exceptions
{
	/// <summary>
	/// An exception thrown when undoing a move at a wrong time.
	/// </summary>
	public class InvalidUndoException : BackgammonException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="InvalidUndoException"/> class.
		/// </summary>
		public InvalidUndoException()
			: base("You cannot undo the previous action.")
		{
		}
	}
}
