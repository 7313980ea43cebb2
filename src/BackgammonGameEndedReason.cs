namespace Backgammon
{
	/// <summary>
	/// All possible reasons to end a Backgammon game.
	/// </summary>
	public enum BackgammonGameEndedReason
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
		Player2Win,

		/// <summary>
		/// Player 1 won in gammon.
		/// </summary>
		Player1Gammon,

		/// <summary>
		/// Player 2 won in gammon.
		/// </summary>
		Player2Gammon,

		/// <summary>
		/// Player 1 won in backgammon.
		/// </summary>
		Player1Backgammon,

		/// <summary>
		/// Player 2 won in backgammon.
		/// </summary>
		Player2Backgammon,

		/// <summary>
		/// Player 1 refused the doubling cube.
		/// </summary>
		Player1RefuseDoublingCube,

		/// <summary>
		/// Player 2 refused the doubling cube.
		/// </summary>
		Player2RefuseDoublingCube
	}
}
