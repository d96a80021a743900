using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Same shape as the other ButtonClick classes: the method keeps the name OnButtonClick1, so a
/// button binding must pick this component type to show this entry.
/// </summary>
public class ButtonClick2 : MonoBehaviour
{
    public Text displayText1; // 公共的Text对象
    public void OnButtonClick1()
    {
        // Replaces, not appends, whatever text was shown before.
        displayText1.text = "柴胡 【释名】地熏（《本经》）、芸蒿（《别录》）、山菜（《吴普》）、茹草（《吴普》）。【集解】《别录》曰∶茈胡，叶名芸蒿，辛香可食。生弘农川谷及冤句。二月、八月采根，曝干。弘景曰∶今出近道，状如前胡而强。根【修治】曰∶凡采得银州柴胡，去须及头，用银刀削去赤薄皮少许，以粗布拭净，锉用。勿令犯火，立便无效也。【气味】苦，平，无毒。【主治】心腹、去肠胃中结气，饮食积聚，寒热邪气，推陈致新。久服轻身明目益精（《本经》）。除伤寒心下烦热，诸痰热结实，胸中邪逆，五脏间游气，大肠停积水胀，及湿痹拘挛，亦可作浴汤（《别录》）。治热劳骨节烦疼，热气肩背疼痛，劳乏羸瘦，下气消食，宣畅气血，主时疾内外热不解，单煮服之良（甄权）。补五劳七伤，除烦止惊，益气力，消痰止嗽，润心肺，添精髓，健忘（大明）。苗【主治】猝聋，捣汁频滴之（《千金》）。 ";
    }
}
