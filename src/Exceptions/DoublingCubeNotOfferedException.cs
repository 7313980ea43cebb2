namespace Backgammon.Exceptions
{
	/// <summary>
	/// An exception thrown when the doubling cube is currently not being offered.
	/// </summary>
	public class DoublingCubeNotOfferedException : BackgammonException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DoublingCubeNotOfferedException"/> class.
		/// </summary>
		public DoublingCubeNotOfferedException()
			: base("The doubling cube is currently not being offered.")
		{
		}
	}
}
