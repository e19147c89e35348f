using UnityEngine.Purchasing;

public class IAPProductContainerData
{
    public ProductType Type;
}
