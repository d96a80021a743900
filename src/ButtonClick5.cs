using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Another single-entry text button: invoking OnButtonClick1 swaps displayText1's content for this
/// fixed Chinese herb description.
/// </summary>
public class ButtonClick5 : MonoBehaviour
{
    public Text displayText1; // 公共的Text对象
    public void OnButtonClick1()
    {
        // Overwrites the previous text.
        displayText1.text = "术 【释名】山蓟（《本经》）、杨桴（音孚）、桴蓟（《尔雅》）、马蓟（《纲目》）、山姜（《别录》）、山连（《别录》）、吃力伽（《日华》）。时珍曰∶按《六书本义》，术字篆文，象其根干枝叶之形。《吴普本草》一名山芥，一名天蓟。因其叶似蓟，而味似姜、芥也。西域谓之吃力伽，故《外台秘要》有吃力伽散。扬州之域多种白术，其状如桴，故有杨桴及桴蓟之名，今人谓之吴术是也。桴乃鼓槌之名。古方二术通用。后人始有苍、白之分，详见下。术（白术也）【气味】甘，温，无毒。【主治】风寒湿痹，死肌痉疸，止汗除热消食。作煎饵，久服，轻身延年不饥（《本经》）。主大风在身面，风眩头痛，目泪出，消痰水，逐皮间风水结肿，除心下急满，霍乱吐下不止，利腰脐间血，益津液，暖胃消谷嗜食（《别录》）。 ";
    }
}
