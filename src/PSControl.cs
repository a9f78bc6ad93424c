/*
 * Holds inspector references to a ps_Buttons transform, ten button transforms and a private ray
 * and hit; Start and Main have empty bodies, so nothing here runs.
 */
using UnityEngine;

[System.Serializable]
public class PSControl : MonoBehaviour
{
    public Transform ps_Buttons;
    public Transform buttonUpOn;
    public Transform buttonDownOn;
    public Transform buttonLeftOn;
    public Transform buttonRightOn;
    public Transform buttonXOn;
    public Transform buttonCircleOn;
    public Transform buttonSquareOn;
    public Transform buttonTriangleOn;
    public Transform buttonLOn;
    public Transform buttonROn;
    private Ray ray;
    private RaycastHit rayCastHit;

    public virtual void Start()
    {
    }

    public virtual void Main()
    {
    }
}
