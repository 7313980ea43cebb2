namespace Backgammon
{
	/// <summary>
	/// All possible reasons to end a Backgammon match.
	/// </summary>
	public enum BackgammonMatchEndedReason
	{
		/// <summary>
		/// Not ended.
		/// </summary>
		None,

		/// <summary>
		/// Player 1 won.
		/// </summary>
		Player1Win,

		/// <summary>
		/// Player 2 won.
		/// </summary>
		Player2Win
	}
}
