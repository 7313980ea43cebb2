namespace Backgammon.Exceptions
{
	/// <summary>
	/// An exception thrown when the match has ended.
	/// </summary>
	public class MatchHasEndedException : BackgammonException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MatchHasEndedException"/> class.
		/// </summary>
		public MatchHasEndedException()
			: base("The match had already ended.")
		{
		}
	}
}
