/*
 * Resizes a chat-bubble panel to fit its child named "Text" and shifts or rotates it to suit the
 * seat it is shown at. Its width is always the text's preferred width plus 80, set in Start and
 * again in each FixWidth call. The two FixWidth variants also move the bubble sideways by half of
 * how far the text width differs from 380. The rotate methods set the same rotation on the panel
 * and its text.
 */
using UnityEngine;
using UnityEngine.UI;

public class MsgShowerFix : MonoBehaviour {
    private int _POS_SEAT;
    /// <summary>
    /// Reference text width; a text exactly this wide causes no sideways shift.
    /// </summary>
    private const float _init_X = 380f;

    void Start () {
        GameObject txt = transform.Find("Text").gameObject;
        // Width follows the text while height is kept; a text 300 wide gives a panel 380 wide.
        GetComponent<RectTransform>().sizeDelta = new Vector2(txt.GetComponent<Text>().preferredWidth + 80, GetComponent<RectTransform>().sizeDelta.y);
      

    }

    public void FixWidth(int seatNo)
    {
        GameObject txt = transform.Find("Text").gameObject;

        GetComponent<RectTransform>().sizeDelta = new Vector2(txt.GetComponent<Text>().preferredWidth + 80, GetComponent<RectTransform>().sizeDelta.y);
        _POS_SEAT = seatNo;
        // Seats 2 and 3 shift left by half the difference and other seats shift right, so a
        // 500-wide text moves the bubble 60 units; a narrower text reverses the direction.
        if ( seatNo == 2 || seatNo == 3 )
        {
            float different = (txt.GetComponent<Text>().preferredWidth - _init_X);
            // The offset is added to the current position, so each call moves the bubble again.
            transform.localPosition = transform.localPosition -  new Vector3(different / 2f , 0, 0);
        }
        else
        {
            float different = (txt.GetComponent<Text>().preferredWidth - _init_X);
            transform.localPosition = transform.localPosition + new Vector3(different / 2f, 0, 0);
        }
    }

    public void FixWidthDDZ3P(int seatNo)
    {
        GameObject txt = transform.Find("Text").gameObject;

        GetComponent<RectTransform>().sizeDelta = new Vector2(txt.GetComponent<Text>().preferredWidth + 80, GetComponent<RectTransform>().sizeDelta.y);
        _POS_SEAT = seatNo;
        // Three-player layout: only seat 2 shifts left, every other seat shifts right.
        if (seatNo == 2 )
        {
            float different = (txt.GetComponent<Text>().preferredWidth - _init_X);
            transform.localPosition = transform.localPosition - new Vector3(different / 2f, 0, 0);
        }
        else
        {
            float different = (txt.GetComponent<Text>().preferredWidth - _init_X);
            transform.localPosition = transform.localPosition + new Vector3(different / 2f, 0, 0);
        }
    }


    public void RotateVerSelf()
    {
        GameObject txt = transform.Find("Text").gameObject;
        transform.localEulerAngles = new Vector3(180f, 180f, 0);
        // The text gets the same local angles as its parent, so its rotation is applied on top of
        // the panel's.
        txt.transform.localEulerAngles = new Vector3(180f, 180f, 0);
    }


    public void RotateHorSelf()
    {
        GameObject txt = transform.Find("Text").gameObject;
        // Both rotations are built directly from raw quaternion components rather than from Euler
        // angles.
        txt.transform.localRotation = new Quaternion(0f, 180f, 0f, 0f);
        transform.localRotation = new Quaternion(0f, 180f, 0f, 0f);
    }

    public void RotateXSelf()
    {
        GameObject txt = transform.Find("Text").gameObject;
        txt.transform.localRotation = new Quaternion(180f, 0, 0, 0);
        transform.localRotation = new Quaternion(180f, 0, 0, 0);
    }



}
