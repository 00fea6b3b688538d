/*
 * Adds editor context-menu actions to a UI object. Three actions pass the object to API.SetFont,
 * each with a different font type. The fourth clears the font of every Text component on the
 * object and beneath it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Lunity
{
    internal class FontUtils : MonoBehaviour
    {
        [ContextMenu("AddFont_ZZGF")]
        void AddFont_ZZGF()
        {
            API.SetFont(gameObject, API.EM_FontType.ZZGF);
        }

        [ContextMenu("AddFont_MINISIMPLE")]
        void AddFont_Light()
        {
            API.SetFont(gameObject, API.EM_FontType.MINISIMPLE_LIGHT);
        }

        [ContextMenu("AddFont_MINISIMPLE_BOLD")]
        void AddFont_Bold()
        {
            API.SetFont(gameObject, API.EM_FontType.MINISIMPLE_BOLD);
        }

        [ContextMenu("RemoveFont")]
        void RemoveFont()
        {
            var textArray = gameObject.GetComponentsInChildren<Text>(true);
            foreach (var text in textArray)
            {
                text.font = null;
                // Turning an active object off and on disables and re-enables its components, so
                // the cleared Text is rebuilt. Inactive objects keep their state and are not
                // toggled.
                if (text.gameObject.activeSelf)
                {
                    text.gameObject.SetActive(false);
                    text.gameObject.SetActive(true);
                }
            }
            var gameObjText = gameObject.GetComponent<Text>();
            if (gameObjText != null)
            {
                gameObjText.font = null;
            }
        }

    }
}
