/*
 * AppendToScene attaches this checker to the main UI camera. From Start it checks PigUtil.IsPig at
 * 0.1, 1.1 and 4.1 seconds, calling checkPigAni(true) each time it holds, and removes the
 * component 10 seconds after the last check. Start also grays the UI at once when HuUtil.hasHu is
 * set.
 */
using System.Collections;
using UnityEngine;

public class PigForceCheck : MonoBehaviour
{
    public PigForceCheck()
    {
    }

    public static void AppendToScene()
    {
        UICamera.mainCamera.gameObject.AddComponent<PigForceCheck>();
    }

    // Use this for initialization
    private void Start()
    {
        StartCoroutine(DoCheckPig());
        if (HuUtil.hasHu)
        {
            MJPUIOp.Gray(null, true);
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private IEnumerator DoCheckPig()
    {

        yield return new WaitForSeconds(0.1f);
        CheckPig();

        yield return new WaitForSeconds(1.0f);
        CheckPig();

        yield return new WaitForSeconds(3.0f);
        CheckPig();

        yield return new WaitForSeconds(10f);
        Destroy(this);
    }

    void CheckPig()
    {
        if (PigUtil.IsPig())
        {
            PigUtil.checkPigAni(true);
        }
    }
}
