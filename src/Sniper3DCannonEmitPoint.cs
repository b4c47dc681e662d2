/*
 * Moves the BulletShell transform to this object's position at start and whenever
 * SetCannonEmitPoint is called, and draws a red sphere in the editor to mark the point.
 */
using UnityEngine;

public class Sniper3DCannonEmitPoint : MonoBehaviour
{
    public Transform BulletShell;
    public float GizmoSize = 0.1f;
    void Start()
    {
        BulletShell.position = transform.position;
    }
    void Update()
    {
        
    }
    public void SetCannonEmitPoint()
    {
        BulletShell.position = transform.position;
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(transform.position, GizmoSize);
    }
}
