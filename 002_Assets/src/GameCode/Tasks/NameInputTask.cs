/*
 * A coroutine task opens the touch keyboard, seeded with the text of the named UILabel, and copies
 * the typed text back into that label every 0.1 seconds while the label stays active.
 */
using Jalrinor.Tasks;
using UnityEngine;
using System.Collections;
using Jalrinor.Cs;
using Jalrinor;

public class NameInputTask : AbsCoroutineTask
{
    TouchScreenKeyboard nameKeyboard;
    private UILabel nameText;
    string goName;

    public NameInputTask(string goName)
    {
        this.goName = goName;
    }

    public override IEnumerator OnProccess()
    {
        nameText = GameObjectPool.Instance.FindComponent<UILabel>(goName);

        nameKeyboard = TouchScreenKeyboard.Open(nameText.text, TouchScreenKeyboardType.NamePhonePad);

        while (nameText != null && nameText.gameObject.active)
        {
            if (nameKeyboard != null && nameText != null && !string.IsNullOrEmpty(nameKeyboard.text))
            {
                // Typed text is cut to its first 20 characters before StringUtils.Name, and empty
                // keyboard text leaves the label unchanged.
                if (nameKeyboard.text.Length >= 20)
                    nameText.text = StringUtils.Name(nameKeyboard.text.Substring(0, 20));
                else
                    nameText.text = StringUtils.Name(nameKeyboard.text);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
