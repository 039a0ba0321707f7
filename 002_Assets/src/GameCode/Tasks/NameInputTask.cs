using Jalrinor.Tasks;
using UnityEngine;
using System.Collections;
using Jalrinor.Cs;
using Jalrinor;

public class NameInputTask : AbsCoroutineTask
{
    TouchScreenKeyboard nameKey;
    private UILabel nameText;
    string goName;

    public NameInputTask(string goName)
    {
        this.goName = goName;
    }

    public override IEnumerator OnProccess()
    {
        nameText = GameObjectPool.Instance.FindComponent<UILabel>(goName);

        nameKey = TouchScreenKeyboard.Open(nameText.text, TouchScreenKeyboardType.NamePhonePad);

        while (nameText != null && nameText.gameObject.active)
        {
            if (nameKey != null && nameText != null && !string.IsNullOrEmpty(nameKey.text))
            {
                if (nameKey.text.Length >= 20)
                    nameText.text = StringUtils.Name(nameKey.text.Substring(0, 20));
                else
                    nameText.text = StringUtils.Name(nameKey.text);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
