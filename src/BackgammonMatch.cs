using System;
using System.Collections.Generic;

namespace Backgammon
{
	/// <summary>
	/// Represents a Backgammon match involving multiple <see cref="BackgammonGame"/>s.
	/// </summary>
	public class BackgammonMatch
	{
		/// <summary>
		/// Gets or sets the identifier of this match.
		/// </summary>
		public String Id { get; set; }

		/// <summary>
		/// Gets or sets the username of Player 1.
		/// </summary>
		public String Player1 { get; set; }

		/// <summary>
		/// Gets or sets the username of Player 2.
		/// </summary>
		public String Player2 { get; set; }

		/// <summary>
		/// Gets or sets the match score.
		/// </summary>
		public int MatchScore { get; set; }

		/// <summary>
		/// Gets or sets the score of Player 1.
		/// </summary>
		public int Player1Score { get; set; }

		/// <summary>
		/// Gets or sets the score of Player 2.
		/// </summary>
		public int Player2Score { get; set; }

		/// <summary>
		/// Gets or sets the date at which the match took place.
		/// </summary>
		public DateTime MatchDate { get; set; }

		/// <summary>
		/// Gets or sets the reason why this match has ended.
		/// </summary>
		public BackgammonMatchEndedReason MatchEndedReason { get; set; }

		/// <summary>
		/// Gets or sets the list of games part of this match.
		/// </summary>
		public IEnumerable<BackgammonGame> Games { get; set; }

		/// <summary>
		/// Gets whether this match has ended.
		/// </summary>
		public bool HasEnded => MatchEndedReason != BackgammonMatchEndedReason.None;
	}
}
