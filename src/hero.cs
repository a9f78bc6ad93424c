/*
 * Empty behaviour: Start, Update and Main have no statements.
 */
using UnityEngine;

[System.Serializable]
public class hero : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
