using UnityEngine;

/// <summary>
/// Simple example script of how a label can be used to show a list of languages and change between them.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

	/// <summary>
	/// The list is filled in Awake, so it holds the languages before the change handler is added in
	/// Start.
	/// </summary>
	void Awake () { mList = GetComponent<UIPopupList>(); Refresh(); }
	void Start () { EventDelegate.Add(mList.onChange, delegate() { Localization.language = UIPopupList.current.value; }); }

	/// <summary>
	/// Refresh the list of available languages.
	/// </summary>

	public void Refresh ()
	{
		// The list is left unchanged when no languages are known.
		if (mList != null && Localization.knownLanguages != null)
		{
			mList.Clear();
			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
				mList.items.Add( Localization.knownLanguages[i] );
			// The selection is set after the items so the current language shows.
			mList.value = Localization.language;
		}
	}
}
