/*
 * The bonus background screen's own "+money" counter: while Hit is set, money earned goes to it.
 */
using TMPro;
using UnityEngine;

public class BackgroundImageController : MonoBehaviour
{
    public static bool Hit;
    private static BackgroundImageController instance;
    public static BackgroundImageController Instance { get { return instance; } }

    [SerializeField] private TextMeshProUGUI plusMoneyAmountText;
    private int plusMoneyAmount;

    private void Awake()
    {
        instance = this;
    }

    public void ChangePlusMoneyAmountText(int value)
    {
        plusMoneyAmount += value;
        plusMoneyAmountText.text = "+" + plusMoneyAmount;
    }
}
