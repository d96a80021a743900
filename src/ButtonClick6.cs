using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Click handler that shows one fixed Chinese medicinal-plant entry in displayText1, replacing its
/// current content.
/// </summary>
public class ButtonClick6 : MonoBehaviour
{
    public Text displayText1; // 公共的Text对象
    public void OnButtonClick1()
    {
        // Throws if displayText1 is unassigned.
        displayText1.text = "白茅 【释名】根名茹根（《本经》）、兰根（《本经》）、地筋（《别录》）。时珍曰∶茅叶如矛，故谓之茅。其根牵连，故谓之茹。茅根【气味】甘，寒，无毒。【主治】劳伤虚羸，补中益气，除瘀血、血闭寒热，利小便（《本经》）。下五淋，除客热在肠胃，止渴坚筋，妇人崩中。久服利人（《别录》）。主妇人月经不匀，通血脉淋沥（大明）。止吐衄诸血，伤寒哕逆，肺热喘急，水肿黄胆，解酒毒（时珍）。花【气味】甘，温，无毒。【主治】煎饮，止吐血衄血，并塞鼻。又敷灸疮不合，刀箭金疮，止血并痛（大明）。屋上败茅【气味】苦，平，无毒。【主治】猝吐血，锉三升，酒浸煮一升服。和酱汁研，敷斑疮及蚕啮疮（藏器）。";
    }
}
