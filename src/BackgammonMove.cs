namespace Backgammon
{
	/// <summary>
	/// Represents a Backgammon move.
	/// </summary>
	public class BackgammonMove
	{
		/// <summary>
		/// Gets the starting point of the move.
		/// </summary>
		public int From { get; }

		/// <summary>
		/// Gets the ending point of the move.
		/// </summary>
		public int To { get; }

		/// <summary>
		/// Gets the roll which enabled the move in the first place.
		/// </summary>
		public int Roll { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="BackgammonMove"/> class.
		/// </summary>
		/// <param name="from">The starting point of the move.</param>
		/// <param name="to">The ending point of the move.</param>
		/// <param name="roll">The roll which enabled the move in the first place.</param>
		public BackgammonMove(int from, int to, int roll)
		{
			// No range check is done here; point numbers and the roll are stored exactly as passed
			// in.
			From = from;
			To = to;
			Roll = roll;
		}

		/// <summary>
		/// Creates a new <see cref="BackgammonMove"/> representing a move between two points.
		/// </summary>
		/// <param name="from">The starting point of the move.</param>
		/// <param name="to">The ending point of the move.</param>
		/// <param name="roll">The roll which enabled the move in the first place.</param>
		/// <returns>A new <see cref="BackgammonMove"/> instance.</returns>
		public static BackgammonMove CreatePointMove(int from, int to, int roll)
		{
			return new BackgammonMove(from, to, roll);
		}

		/// <summary>
		/// Creates a new <see cref="BackgammonMove"/> representing a move from a player's bar.
		/// </summary>
		/// <param name="to">The ending point of the move.</param>
		/// <param name="roll">The roll which enabled the move in the first place.</param>
		/// <returns>A new <see cref="BackgammonMove"/> instance.</returns>
		public static BackgammonMove CreateExitBarMove(int to, int roll)
		{
			// Point 0 stands for the bar on the From side, so a move starting at the bar has From
			// equal to 0.
			return new BackgammonMove(0, to, roll);
		}

		/// <summary>
		/// Creates a new <see cref="BackgammonMove"/> representing a move for bearing off.
		/// </summary>
		/// <param name="from">The starting point of the move.</param>
		/// <param name="roll">The roll which enabled the move in the first place.</param>
		/// <returns>A new <see cref="BackgammonMove"/> instance.</returns>
		public static BackgammonMove CreateBearOffMove(int from, int roll)
		{
			// Point 0 on the To side stands for bearing off, so the same value 0 means the bar as
			// From and off the board as To.
			return new BackgammonMove(from, 0, roll);
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this <see cref="BackgammonMove"/>.
		/// </summary>
		/// <returns>A <see cref="string" /> that represents this <see cref="BackgammonMove"/>.</returns>
		public override string ToString()
		{
			// For example, a move from 13 to 8 using a 5 prints as "13 8 : 5", and a bar entry to
			// 20 with a 5 prints as "0 20 : 5".
			return string.Format("{0} {1} : {2}", From, To, Roll);
		}
	}
}
