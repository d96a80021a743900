using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Click handler that sets displayText1 to one fixed Chinese herb entry, replacing any previous
/// text.
/// </summary>
public class ButtonClick3 : MonoBehaviour
{
    public Text displayText1; // 公共的Text对象
    public void OnButtonClick1()
    {
        // Needs displayText1 assigned, or this line throws.
        displayText1.text = "防风 【释名】铜芸（《本经》）、茴芸（《吴普》）、茴草（《别录》）、屏风（《别录》）、根（《别录》）、百枝（《别录》）、百蜚（《吴普》）。时珍曰∶防者，御也。其功疗风最要，故名【集解】《别录》曰∶防风，生沙苑川泽及邯郸、琅琊、上蔡。二月、十月采根，曝干。【气味】甘，温，无毒。【主治】大风，头眩痛恶风，风邪目盲无所见，风行周身，骨节疼痹，烦满。叶【主治】中风热汗出（《别录》）。颂曰∶江东一种防风，茹其嫩苗，云动风，与此文相反，岂别是一物耶？花【主治】四肢拘急，行履不得，经脉虚羸，骨节间痛，心腹痛（甄权）。子【主治】疗风更优，调食之（苏恭）。";
    }
}
