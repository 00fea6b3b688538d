/*
 * Drives five filter buttons over the hand: by list position they request bombs, planes, double
 * runs, runs and triples from the PlayControl on the same GameObject. Clicking one marks only that
 * button's "chosen" child and calls the matching PlayControl show method. Each Check method result
 * enables or disables its button. Button order in _ListTitleButton must match these positions, and
 * the index-based methods need at least five entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TitleButton : MonoBehaviour
{
 
    public List<Button> _ListTitleButton;
    /// <summary>
    /// Fetched in Start, so no click or refresh may happen before Start has run.
    /// </summary>
    PlayControl _scriptPlay;
    // Use this for initialization
    void Start()
    {
        _scriptPlay = transform.GetComponent<PlayControl>();

    }

    /// <summary>
    /// One counter is shared by all five buttons and post-incremented on every click. Consecutive
    /// clicks of any buttons pass 0, 1, 2 and so on, and it is never reset here.
    /// </summary>
    int List_index = 0;
    public void OnTitleClick(GameObject go)
    {
        // All markers are cleared first, so only the clicked button ends up marked. Every button
        // needs a child named "chosen", or Find returns null and gameObject throws.
        SetAllTitleGruy();
        GameObject pitchImage = go.transform.Find("chosen").gameObject;
        pitchImage.SetActive(true);
        // The button is matched by GameObject name, so renaming a button in the scene silently
        // stops its action.
        if (go.name == "Button_1")
        {
            _scriptPlay.ShowHandCardBomb(List_index++);
        }
        if (go.name == "Button_2")
        {
            _scriptPlay.ShowHandCardPlane(List_index++);
          
        }
        if (go.name == "Button_3")
        {
            _scriptPlay.ShowHandCardTowShunZi(List_index++);       
        }
        if (go.name == "Button_4")
        {
            _scriptPlay.ShowHandCardShunZi(List_index++);
          
        }
        if (go.name == "Button_5")
        {
            _scriptPlay.ShowHandCardThree(List_index++);
        
        }

    }

    public void SetAllTitleGruy()
    {
        foreach (Button button in _ListTitleButton)
        {
            GameObject pitchImage = button.transform.Find("chosen").gameObject;
            pitchImage.SetActive(false);
        }

    }
    /// <summary>
    /// Unlike SetBtnForbiten, this makes all five buttons usable again regardless of what the hand
    /// holds. SetButtonActive can then narrow them down.
    /// </summary>
    public void ResetAllTitleButton()
    {
        foreach (Button button in _ListTitleButton)
        {
            GameObject pitchImage = button.transform.Find("chosen").gameObject;
            pitchImage.SetActive(false);
        }
        _ListTitleButton[0].interactable = true;
        _ListTitleButton[1].interactable = true;
        _ListTitleButton[2].interactable = true;
        _ListTitleButton[3].interactable = true;
        _ListTitleButton[4].interactable = true;
    }

    public void SetBtnForbiten()
    {
        foreach (Button button in _ListTitleButton)
        {
            GameObject pitchImage = button.transform.Find("chosen").gameObject;
            pitchImage.SetActive(false);
        }
        _ListTitleButton[0].interactable = false;
        _ListTitleButton[1].interactable = false;
        _ListTitleButton[2].interactable = false;
        _ListTitleButton[3].interactable = false;
        _ListTitleButton[4].interactable = false;
    }

    /// <summary>
    /// Each PlayControl check decides its button: 0 bomb, 1 plane, 2 double run, 3 run, 4 triple.
    /// </summary>
    public void SetButtonActive()
    {
        if (!_scriptPlay.CheckHandCardBomb())
        {
            _ListTitleButton[0].interactable = false;
        }
        else
        {
            _ListTitleButton[0].interactable = true;
        }
        if (!_scriptPlay.CheckHandCardPlane())
        {
            _ListTitleButton[1].interactable = false;
        }
        else
        {
            _ListTitleButton[1].interactable = true;
        }
        if (!_scriptPlay.CheckHandCardDoubleShunZi())
        {
            _ListTitleButton[2].interactable = false;
           
        }
        else
        {
            _ListTitleButton[2].interactable = true;
        }
        if (!_scriptPlay.CheckHandCardShunZi())
        {
            _ListTitleButton[3].interactable = false;
        }
        else
        {
            _ListTitleButton[3].interactable = true;
        }
        if (!_scriptPlay.CheckHandCardThree())
        {
            _ListTitleButton[4].interactable = false;
        }
        else
        {
            _ListTitleButton[4].interactable = true;
        }

    }

    public void SortHandCard()
    {
        _scriptPlay.SortHandCardType();
    }
}
