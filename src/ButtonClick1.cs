using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Button handler that overwrites the linked Text with one fixed Chinese description of a medicinal
/// herb; the public no-argument method can be bound to a UI Button's onClick.
/// </summary>
public class ButtonClick1 : MonoBehaviour
{
    public Text displayText1; // 公共的Text对象
    public void OnButtonClick1()
    {
        // Throws if displayText1 was left unassigned in the Inspector.
        displayText1.text = "黄耆  释名〔时珍曰〕耆，长也。黄耆色黄，为补药之长，故名。今俗通作黄芪。集解 〔时珍曰〕黄耆叶似槐叶而微尖小，又似蒺藜叶而微阔大，青白色。开黄紫花，大如槐花。结小尖角，长寸许。根长二三尺，以紧实如箭杆者为良。嫩苗亦可煤淘茹食。【气味】甘，微温，无毒（《本经》）。【主治】痈痈久败疮，排脓止痛，大风癞疾，五痔鼠，补虚，小儿百病（《本经》）。妇人子脏风邪气，逐五脏间恶血，补丈夫虚损，五劳羸瘦，止渴，腹痛泄痢，益气，利阴气（《别录》）。主虚喘，肾衰耳聋，疗寒热，治发背，内补（甄权）。助气壮筋骨，长肉补血，破症癖，瘰瘿赘，肠风血崩，带下赤白痢，产前后一切病，月候不匀，痰嗽，头风热毒赤目（《日华》）。治虚劳自汗，补肺气，泻肺火、心火，实皮毛，益胃气，去肌热及诸经之痛（元素）。主太阴疟疾，阳维为病，苦寒热；督脉为病，逆气里急（好古）。";
    }
}
