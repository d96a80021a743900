using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Click handler that writes one fixed Chinese entry about a medicinal snake into displayText1,
/// replacing its content.
/// </summary>
public class ButtonClick8 : MonoBehaviour
{
    public Text displayText1; // 公共的Text对象
    public void OnButtonClick1()
    {
        // Fails with an exception if displayText1 is unassigned.
        displayText1.text = "五步蛇  主治风湿瘫痪，骨节疼痛，麻风，疥癞，小儿惊风搐搦，破伤风，杨梅疮，瘰疬恶疮。经脉归肝经。 主治 祛风湿，透筋骨，定惊搐。治风湿瘫痪，骨节疼痛，麻风，疥癞，小儿惊风搐搦，破伤风，杨梅疮，瘰疬恶疮。 ①《雷公炮炙论》：治风。 ②《药性论》：主治肺风鼻塞，身生白癜风、疬疡、斑点及浮风瘾疹。 ③《开宝本草》：主中风湿痹不仁，筋脉拘急，口面歪斜，半身不遂，骨节疼痛，大风疥癞及暴风瘙痒，脚弱不能久立。 ④《纲目》：通治诸风，破伤风，小儿风热，急慢惊风，搐搦，瘰疬漏疾，杨梅疮，痘疮倒陷。 ⑤《本草汇》：治癞麻风，白癜风，髭眉脱落、鼻柱塌坏者；鹤膝风，鸡距风，筋爪拘挛，肌肉消蚀者。 ⑥《玉楸药解》：通关透节，泄湿驱风。";
    }
}
