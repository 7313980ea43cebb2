namespace Backgammon.Exceptions
{
	/// <summary>
	/// An exception thrown when the doubling cube has already been offered in the same turn.
	/// </summary>
	public class DoublingCubeAlreadyOfferedException : BackgammonException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DoublingCubeAlreadyOfferedException"/> class.
		/// </summary>
		public DoublingCubeAlreadyOfferedException()
			: base("The doubling cube has already been offered.")
		{
		}
	}
}
