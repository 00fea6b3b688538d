/*
 * Spins the object about the -Z axis at smooth degrees per second, and pauses the rotation while
 * the component is disabled.
 */
using UnityEngine;

public class LoadingRotate : MonoBehaviour
{
    bool pause = false; //是否暂停
    public float smooth = 100.0f;

    void Start()
    {
        pause = false;
    }

    void Update()
    {
        if (pause) { return; }
        //围绕Z轴按照smooth的速度旋转.
        transform.Rotate(Vector3.back, Time.deltaTime * smooth);
    }

    void OnEnable()
    {
        pause = false;
    }

    void OnDisable()
    {
        pause = true;
    }
}
