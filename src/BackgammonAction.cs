using Backgammon.Exceptions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace Backgammon
{
	/// <summary>
	/// Represents an action a user performs during a Backgammon game.
	/// </summary>
	public class BackgammonAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BackgammonAction"/> class.
		/// </summary>
		public BackgammonAction()
		{
			// Uses local time, so the recorded time depends on the host's time zone and is set
			// once here when the action is built; derived constructors run after this, so every
			// action gets a time unless a caller later overwrites it.
			Date = DateTime.Now;
		}

		/// <summary>
		/// Gets or sets the type of this action.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public BackgammonActionType Type { get; set; }

		/// <summary>
		/// Gets or sets the date at which this action has been performed.
		/// </summary>
		public DateTime Date { get; set; }

		/// <summary>
		/// Gets or sets which player performed this action.
		/// </summary>
		public int? PlayerTurn { get; set; }

		/// <summary>
		/// Gets or sets the current rolls.
		/// </summary>
		public IEnumerable<BackgammonRoll> Rolls { get; set; }

		/// <summary>
		/// Gets or sets the move that has been performed.
		/// </summary>
		public BackgammonMove Move { get; set; }

		/// <summary>
		/// Gets or sets whether the move performed hit the opponent's single piece.
		/// </summary>
		public bool? IsHit { get; set; }
	}

	/// <summary>
	/// Represents an action which starts a Backgammon game.
	/// </summary>
	public class BackgammonStartGameAction : BackgammonAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BackgammonStartGameAction"/> class.
		/// </summary>
		/// <param name="rolls">The current rolls.</param>
		public BackgammonStartGameAction(IEnumerable<BackgammonRoll> rolls)
		{
			// A start action has no player turn, which stays null, because the start rolls are
			// recorded before any player owns the turn.
			Type = BackgammonActionType.Start;
			// The sequence is stored as given, without copying, so changes a caller makes to it
			// later are seen through this action.
			Rolls = rolls;
		}
	}

	/// <summary>
	/// Represents an action which rolls the dice.
	/// </summary>
	public class BackgammonRollDiceAction : BackgammonAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BackgammonRollDiceAction"/> class.
		/// </summary>
		/// <param name="playerTurn">Which player is currently rolling the dice.</param>
		/// <param name="roll">The result of the roll.</param>
		public BackgammonRollDiceAction(int playerTurn, BackgammonRoll roll)
		{
			// Move and IsHit stay null on a roll action; readers should pick fields by Type rather
			// than by checking for null.
			Type = BackgammonActionType.Roll;
			PlayerTurn = playerTurn;
			// Wraps the single roll so that roll and start actions both expose their dice through
			// the same Rolls sequence.
			Rolls = new[] { roll };
		}
	}

	/// <summary>
	/// Represents an action which performs a move.
	/// </summary>
	public class BackgammonMoveAction : BackgammonAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BackgammonMoveAction"/> class.
		/// </summary>
		/// <param name="playerTurn">Which player is currently performing the move.</param>
		/// <param name="move">The move which has been performed.</param>
		/// <param name="isHit">Whether the move hit the opponent's piece.</param>
		public BackgammonMoveAction(int playerTurn, BackgammonMove move, bool isHit)
		{
			// Rolls stays null on a move action; the die used is kept on the move itself as its
			// Roll.
			Type = BackgammonActionType.Move;
			PlayerTurn = playerTurn;
			Move = move;
			IsHit = isHit;
		}
	}

	/// <summary>
	/// Represents an action which offers the doubling cube.
	/// </summary>
	public class BackgammonOfferDoublingCubeAction : BackgammonAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BackgammonOfferDoublingCubeAction"/> class.
		/// </summary>
		/// <param name="playerTurn">Which player is currently offering the doubling cube.</param>
		public BackgammonOfferDoublingCubeAction(int playerTurn)
		{
			// The three doubling cube actions carry only the type and the player, so Rolls, Move
			// and IsHit all stay null.
			Type = BackgammonActionType.OfferDoublingCube;
			PlayerTurn = playerTurn;
		}
	}

	/// <summary>
	/// Represents an action which accepts the doubling cube.
	/// </summary>
	public class BackgammonAcceptDoublingCubeAction : BackgammonAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BackgammonAcceptDoublingCubeAction"/> class.
		/// </summary>
		/// <param name="playerTurn">Which player is currently accepting the doubling cube.</param>
		public BackgammonAcceptDoublingCubeAction(int playerTurn)
		{
			Type = BackgammonActionType.AcceptDoublingCube;
			PlayerTurn = playerTurn;
		}
	}

	/// <summary>
	/// Represents an action which refuses the doubling cube.
	/// </summary>
	public class BackgammonRefuseDoublingCubeAction : BackgammonAction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BackgammonRefuseDoublingCubeAction"/> class.
		/// </summary>
		/// <param name="playerTurn">Which player is currently refusing the doubling cube.</param>
		public BackgammonRefuseDoublingCubeAction(int playerTurn)
		{
			Type = BackgammonActionType.RefuseDoublingCube;
			PlayerTurn = playerTurn;
		}
	}
}
