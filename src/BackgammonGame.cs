using Backgammon.Exceptions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Backgammon
{
	/// <summary>
	/// Represents a Backgammon game between Player 1 and Player 2.
	/// </summary>
	public class BackgammonGame
	{
		private static readonly Random random = new Random();

		/// <summary>
		/// Initializes a new instance of the <see cref="BackgammonGame"/> class with both players' checkers in the start position.
		/// </summary>
		public BackgammonGame()
		{
			Player1Board = StartPosition();
			Player2Board = StartPosition();
			Dice = new List<int>();
			Actions = new List<BackgammonAction>();
			DoublingCubeValue = 1;
		}

		/// <summary>
		/// Gets or sets Player 1's checkers per point, counted from his own side: index 0 is his bar, 1 to 24 his points.
		/// </summary>
		public int[] Player1Board { get; set; }

		/// <summary>
		/// Gets or sets Player 2's checkers per point, counted from his own side: index 0 is his bar, 1 to 24 his points.
		/// </summary>
		public int[] Player2Board { get; set; }

		/// <summary>
		/// Gets or sets which player's turn it is: 1 or 2, or 0 before the game has started.
		/// </summary>
		public int PlayerTurn { get; set; }

		/// <summary>
		/// Gets or sets the dice of this turn that are not used yet.
		/// </summary>
		public List<int> Dice { get; set; }

		/// <summary>
		/// Gets or sets every action performed in this game, in order.
		/// </summary>
		public List<BackgammonAction> Actions { get; set; }

		/// <summary>
		/// Gets or sets the reason why this game has ended.
		/// </summary>
		public BackgammonGameEndedReason GameEndedReason { get; set; }

		/// <summary>
		/// Gets or sets the value of the doubling cube: 1, 2, 4, ...
		/// </summary>
		public int DoublingCubeValue { get; set; }

		/// <summary>
		/// Gets or sets which player holds the doubling cube: 1 or 2, or 0 while it is in the middle.
		/// </summary>
		public int DoublingCubeOwner { get; set; }

		/// <summary>
		/// Gets or sets whether the player whose turn it is has offered the doubling cube and the other player has not answered yet.
		/// </summary>
		public bool IsDoublingCubeOffered { get; set; }

		/// <summary>
		/// Gets whether this game has started.
		/// </summary>
		public bool HasStarted => PlayerTurn != 0;

		/// <summary>
		/// Gets whether this game has ended.
		/// </summary>
		public bool HasEnded => GameEndedReason != BackgammonGameEndedReason.None;

		private int Opponent => 3 - PlayerTurn;

		/// <summary>
		/// Starts the game: each player rolls one die until they differ, and the player with the higher die plays both.
		/// </summary>
		/// <returns>A <see cref="BackgammonStartGameAction"/> holding every start roll.</returns>
		public BackgammonStartGameAction Start()
		{
			if (HasEnded)
				throw new GameHasEndedException();
			if (HasStarted)
				throw new GameAlreadyStartedException();
			var rolls = new List<BackgammonRoll>();
			BackgammonRoll roll;
			do
			{
				roll = new BackgammonRoll(RollDie(), RollDie());
				rolls.Add(roll);
			}
			while (roll.Dice1 == roll.Dice2);
			PlayerTurn = roll.Dice1 > roll.Dice2 ? 1 : 2;
			Dice = new List<int> { roll.Dice1, roll.Dice2 };
			return Record(new BackgammonStartGameAction(rolls));
		}

		/// <summary>
		/// Rolls the dice for the player whose turn it is; a double gives four moves of its number.
		/// </summary>
		/// <returns>A <see cref="BackgammonRollDiceAction"/> holding the roll.</returns>
		public BackgammonRollDiceAction Roll()
		{
			CheckInPlay();
			if (IsDoublingCubeOffered)
				throw new DoublingCubeAlreadyOfferedException();
			if (Dice.Count > 0)
				throw new DiceAlreadyRolledException();
			var roll = new BackgammonRoll(RollDie(), RollDie());
			Dice = roll.Dice1 == roll.Dice2 ? Enumerable.Repeat(roll.Dice1, 4).ToList() : new List<int> { roll.Dice1, roll.Dice2 };
			var action = Record(new BackgammonRollDiceAction(PlayerTurn, roll));
			PassTurnIfBlocked();
			return action;
		}

		/// <summary>
		/// Moves a checker of the player whose turn it is, hitting a single checker of the other player where it lands.
		/// </summary>
		/// <param name="move">The move, using one of the dice not used yet.</param>
		/// <returns>A <see cref="BackgammonMoveAction"/> holding the move.</returns>
		public BackgammonMoveAction Move(BackgammonMove move)
		{
			CheckInPlay();
			if (IsDoublingCubeOffered)
				throw new DoublingCubeAlreadyOfferedException();
			if (Dice.Count == 0)
				throw new DiceNotRolledException();
			if (!IsLegal(move))
				throw new InvalidMoveException();
			var own = Board(PlayerTurn);
			var other = Board(Opponent);
			var isHit = move.To != 0 && other[25 - move.To] == 1;
			own[move.From]--;
			if (move.To != 0)
				own[move.To]++;
			if (isHit)
			{
				other[25 - move.To] = 0;
				other[0]++;
			}
			Dice.Remove(move.Roll);
			var action = Record(new BackgammonMoveAction(PlayerTurn, move, isHit));
			if (own.Sum() > 0)
				PassTurnIfBlocked();
			else
			{
				// 0 for a win, 1 for a gammon, 2 for a backgammon: the reasons list Player 1's and Player 2's of each in turn.
				var kind = other.Sum() < 15 ? 0 : other[0] + other.Skip(19).Sum() > 0 ? 2 : 1;
				GameEndedReason = (BackgammonGameEndedReason)(PlayerTurn + 2 * kind);
			}
			return action;
		}

		/// <summary>
		/// Takes back the last move of the current turn, with the checker it hit and the die it used.
		/// </summary>
		/// <returns>The <see cref="BackgammonAction"/> of the move taken back.</returns>
		public BackgammonAction Undo()
		{
			CheckInPlay();
			var last = Actions.LastOrDefault();
			if (last?.Type != BackgammonActionType.Move || last.PlayerTurn != PlayerTurn)
				throw new InvalidUndoException();
			var move = last.Move;
			var own = Board(PlayerTurn);
			var other = Board(Opponent);
			own[move.From]++;
			if (move.To != 0)
				own[move.To]--;
			if (last.IsHit == true)
			{
				other[25 - move.To]++;
				other[0]--;
			}
			Dice.Add(move.Roll);
			Actions.RemoveAt(Actions.Count - 1);
			return last;
		}

		/// <summary>
		/// Offers the doubling cube to the other player, before the player whose turn it is rolls.
		/// </summary>
		/// <returns>A <see cref="BackgammonOfferDoublingCubeAction"/>.</returns>
		public BackgammonOfferDoublingCubeAction OfferDoublingCube()
		{
			CheckInPlay();
			if (DoublingCubeOwner != 0 && DoublingCubeOwner != PlayerTurn)
				throw new PlayerDoesNotControlDoublingCubeException();
			if (Dice.Count > 0)
				throw new DiceAlreadyRolledException();
			if (IsDoublingCubeOffered)
				throw new DoublingCubeAlreadyOfferedException();
			IsDoublingCubeOffered = true;
			return Record(new BackgammonOfferDoublingCubeAction(PlayerTurn));
		}

		/// <summary>
		/// Accepts the offered doubling cube for the other player: its value doubles and he holds it, and the player who offered it goes on with his turn.
		/// </summary>
		/// <returns>A <see cref="BackgammonAcceptDoublingCubeAction"/>.</returns>
		public BackgammonAcceptDoublingCubeAction AcceptDoublingCube()
		{
			TakeOffer();
			DoublingCubeValue *= 2;
			DoublingCubeOwner = Opponent;
			return Record(new BackgammonAcceptDoublingCubeAction(Opponent));
		}

		/// <summary>
		/// Refuses the offered doubling cube for the other player, which ends the game.
		/// </summary>
		/// <returns>A <see cref="BackgammonRefuseDoublingCubeAction"/>.</returns>
		public BackgammonRefuseDoublingCubeAction RefuseDoublingCube()
		{
			TakeOffer();
			GameEndedReason = Opponent == 1 ? BackgammonGameEndedReason.Player1RefuseDoublingCube : BackgammonGameEndedReason.Player2RefuseDoublingCube;
			return Record(new BackgammonRefuseDoublingCubeAction(Opponent));
		}

		/// <summary>
		/// Returns a deep copy of this game, which shares no state with it.
		/// </summary>
		/// <returns>A new <see cref="BackgammonGame"/> in the same state.</returns>
		public BackgammonGame Copy()
		{
			var copy = (BackgammonGame)MemberwiseClone();
			copy.Player1Board = (int[])Player1Board.Clone();
			copy.Player2Board = (int[])Player2Board.Clone();
			copy.Dice = new List<int>(Dice);
			// Each action goes through JSON as its own type, which keeps its type and shares none of its rolls.
			copy.Actions = Actions.Select(action => (BackgammonAction)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(action), action.GetType())).ToList();
			return copy;
		}

		private static int[] StartPosition()
		{
			var board = new int[25];
			board[24] = 2;
			board[13] = 5;
			board[8] = 3;
			board[6] = 5;
			return board;
		}

		private static int RollDie()
		{
			lock (random)
				return random.Next(1, 7);
		}

		private int[] Board(int player) => player == 1 ? Player1Board : Player2Board;

		private T Record<T>(T action) where T : BackgammonAction
		{
			Actions.Add(action);
			return action;
		}

		private void CheckInPlay()
		{
			if (!HasStarted)
				throw new GameNotStartedException();
			if (HasEnded)
				throw new GameHasEndedException();
		}

		// Checks that an offer of the doubling cube stands, and closes it for its answer.
		private void TakeOffer()
		{
			CheckInPlay();
			if (!IsDoublingCubeOffered)
				throw new DoublingCubeNotOfferedException();
			IsDoublingCubeOffered = false;
		}

		// Whether the player whose turn it is may make this move with the dice left.
		private bool IsLegal(BackgammonMove move)
		{
			var own = Board(PlayerTurn);
			if (!Dice.Contains(move.Roll) || move.From < 0 || move.From > 24 || own[move.From] == 0 || move.From != 0 && own[0] > 0)
				return false;
			// Bearing off once every checker is home: with the exact die, or a higher one from the highest occupied point.
			if (move.To == 0)
				return move.From != 0 && own.Skip(7).Sum() == 0 && (move.Roll == move.From || move.Roll > move.From && own.Skip(move.From + 1).Sum() == 0);
			return move.To > 0 && move.To == (move.From == 0 ? 25 : move.From) - move.Roll && Board(Opponent)[25 - move.To] < 2;
		}

		// Hands the turn to the other player once none of the dice left gives a legal move, which is also the case when none is left.
		private void PassTurnIfBlocked()
		{
			if (Dice.Any(die => Enumerable.Range(0, 25).Any(from => IsLegal(new BackgammonMove(from, from == 0 ? 25 - die : Math.Max(from - die, 0), die)))))
				return;
			Dice.Clear();
			PlayerTurn = Opponent;
		}
	}
}
