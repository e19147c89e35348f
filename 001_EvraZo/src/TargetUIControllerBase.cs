/*
 * A target UI on the HUD: shows the coin the player must make now (the level's current target).
 */
using TMPro;
using UnityEngine;

public class TargetUIControllerBase : MonoBehaviour
{
    [SerializeField] private TMP_Text currentTargetValueText;

    public void ChangeCurrentTargetValue()
    {
        var targets = GlobalVariables.CurrentLevelData.GetTargetList();
        int index = Mathf.Min(GlobalVariables.CurrentLevelData.GetCurrentTargetIndex(), targets.Count - 1);
        currentTargetValueText.text = (targets[index].TargetCoinIndex + 1).ToString();
    }
}
