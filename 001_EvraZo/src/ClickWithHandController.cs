/*
 * Swaps two objects every frame by mouse state: while the left button is held, Hand is shown and
 * HandPoint hidden; otherwise HandPoint is shown and Hand hidden.
 */
using UnityEngine;

public class ClickWithHandController : MonoBehaviour
{
    private Camera cam;
    public GameObject HandPoint, Hand;
    void Start()
    {

    }

    void Update()
    {
        if(!Input.GetMouseButton(0))
        {
            SetHandPointGameobject();
        }
        else
        {
            SetHandGameobject();
        }
    }

    void SetHandPointGameobject()
    {
        HandPoint.SetActive(true);
        Hand.SetActive(false);
    }
    void SetHandGameobject()
    {
        HandPoint.SetActive(false);
        Hand.SetActive(true);
    }
}
