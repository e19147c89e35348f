/*
 * Data holder for a coin offer. Its getters hand out the coin type and the stored coin list
 * itself, not a copy.
 */
using System.Collections.Generic;

public class CoinOfferWithRewardedAd
{
    private List<CoinScript> coinList;
    private OfferCoinType offerCoinType;

    public CoinOfferWithRewardedAd(OfferCoinType offerCoinType, List<CoinScript> coinList)
    {
        this.offerCoinType = offerCoinType;
        this.coinList = coinList;
    }

    public OfferCoinType GetOfferCoinType()
    {
        return offerCoinType;
    }

    public List<CoinScript> GetCoinList()
    {
        return coinList;
    }
}
