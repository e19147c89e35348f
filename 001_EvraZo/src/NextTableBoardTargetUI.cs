/*
 * Sets the text of the label that shows the next table's target value, and moves that label to one
 * of three preset anchor points chosen by how many slots the table has.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class NextTableBoardTargetUI : MonoBehaviour
{
    [SerializeField] private TextMeshPro nextTableTargetValueText;
    [SerializeField] private Transform bigSizePlacementPosition;
    [SerializeField] private Transform mediumSizePlacementPosition;
    [SerializeField] private Transform smallSizePlacementPosition;
    private static NextTableBoardTargetUI instance;
    public static NextTableBoardTargetUI Instance { get { return instance; } }
    public Transform targetPoint;

    private void Awake()
    {
        instance = this;
    }

    public void ResetTargetPosition()
    {
        transform.position = targetPoint.position;
    }

    public void PlayAnims()
    {
        transform.DOPunchScale(Vector3.one * 0.2f, 0.5f);
    }

    public void SetNextTableTargetValueText(string value)
    {
        nextTableTargetValueText.text = value;
    }

    public void SetPositionByTableSize(int slotCountInTable)
    {
        // 2 slots uses the big anchor, 3 the medium one, and 4 or 5 the small one; any other count
        // matches no case and leaves the label where it is.
        switch (slotCountInTable)
        {
            case 2:
                transform.position = bigSizePlacementPosition.position;
                break;
            case 3:
                transform.position = mediumSizePlacementPosition.position;
                break;
            case 4:
            case 5:
                transform.position = smallSizePlacementPosition.position;
                break;
        }
    }
}
