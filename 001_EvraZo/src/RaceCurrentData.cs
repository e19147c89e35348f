public class RaceCurrentData
{
	public int PlayerId;
	public float SliderValue;
	public int Order;
	public int CurrentTarget;
}
