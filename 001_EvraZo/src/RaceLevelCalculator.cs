/// <summary>
/// Calculate has an empty body and the class holds no state.
/// </summary>
public class RaceLevelCalculator 
{ 
    public void Calculate()
    {
    }
}
