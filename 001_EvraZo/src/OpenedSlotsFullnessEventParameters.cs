using System.Collections.Generic;

public class OpenedSlotsFullnessEventParameters
{
	public float fullnessPercentage;
	public List<int> openedSlotsEmptyPointCountList;
}
