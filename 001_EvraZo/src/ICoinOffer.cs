/// <summary>
/// Coin offer contract: activating an offer after a target is reached or after repeated same coins,
/// and deleting offer rewards by one or more offer types.
/// </summary>
public interface ICoinOffer
{
	void CoinOfferActivationAfterTargetReach(int coinIndex, int coinCount);

	void CoinOfferActivationAfterXSameCoin(int coinIndex, int coinCount);

	void DeleteVirtualCoinOfferReward(params OfferCoinType[] deleteableCoinOfferTypes);
}
